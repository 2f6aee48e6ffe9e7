/*
 * Result screen shown after a level. Open hides the buttons, shows the cube ad and hides the
 * banner, wires reset, home and next, and sets anim's size-end callback to reveal the buttons and
 * re-enable input. SetLevel records a pass by unlocking the next level and marking this one
 * passed, picks the clear or game-over sprite, swaps in the result icon object and plays anim.
 * NextLevel opens the following level frame, or shows an end tip after the last level.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class OverNode : Node
{
    public Image icon;
    public GameObject resetBtn, homeBtn, nextBtn;
    public CommonAnimation anim;

    bool isPass;
    GameObject iconAnim;
    /// <summary>
    /// The setter hides the previous icon object and shows the new one; null is allowed on both
    /// sides.
    /// </summary>
    GameObject IconAnim
    {
        get
        {
            return iconAnim;
        }
        set
        {
            if (iconAnim != null) iconAnim.SetActive(false);
            iconAnim = value;
            if (iconAnim != null) iconAnim.SetActive(true);
        }
    }
    public override void Open()
    {
        base.Open();
        // The buttons stay hidden until anim's size animation ends.
        ShowBtn(false);

        GameController.Instance.AdsSHowHide(AdsType.cube);
        GameController.Instance.AdsSHowHide(AdsType.banner, false);

        UIEventListener.Get(resetBtn).onClick = () =>
          {
              FrameManager.Instance.ResetFrame();
          };
        UIEventListener.Get(homeBtn).onClick = () =>
          {
              FrameManager.Instance.OpenFrame<MainFrame>(false);
          };
        UIEventListener.Get(nextBtn).onClick = NextLevel;

        anim.sizeEndAction = delegate
        {
            ShowBtn(true);
            GameController.Instance.isInput = true;
        };
    }
    /// <summary>
    /// Hides the cube ad that Open showed.
    /// </summary>
    private void OnDestroy()
    {
        GameController.Instance.AdsSHowHide(AdsType.cube, false);
    }
    public void SetLevel(bool pass, string iconStr)
    {
        isPass = pass;
        if (isPass)
        {
            var data = DataManage.Instance.GetBarrierData();
            // Passing level 3, for example, unlocks level 4.
            data.UpUnlockLevel(GameController.Instance.CurLevel + 1);
            DataManage.Instance.SetBarrierData(data);

            var level = DataManage.Instance.levelList.Find(p => p.id == GameController.Instance.CurLevel);
            level.isPass = true;
            DataManage.Instance.SetLevelData(level);
        }
        GameTool.SetImageSprite(anim.GetComponent<Image>(), UtilPath.com + (isPass ? "btn_clear" : "btn_gameover"), false);
        IconAnim = ResourcesManager.Instance.GetGameObject(UtilPath.over + iconStr, iconStr, icon.transform);
        IconAnim.transform.SetParent(icon.transform);
        IconAnim.transform.localPosition = Vector3.zero;
        // Clicking the "sb1" icon swaps in "cg1", then after 1 second calls SetLevel again as a
        // pass with the "cg" icon.
        if (iconStr == "sb1")
        {
            UIEventListener.Get(iconAnim).onClick = delegate
            {
                IconAnim = ResourcesManager.Instance.GetGameObject(UtilPath.over + "cg1", "cg1", icon.transform);
                SetTimeout.add(1, delegate
                 {
                     SetLevel(true, "cg");
                 }, true);
            };
        }
        anim.Play();
    }
    void ShowBtn(bool bo)
    {
        resetBtn.gameObject.SetActive(bo);
        homeBtn.gameObject.SetActive(bo);
        // The next-level button appears only after a pass.
        nextBtn.gameObject.SetActive(bo && isPass);
    }
    void NextLevel()
    {
        var next = GameController.Instance.CurLevel + 1;
        // The level count is the last reachable level: with 10 levels, level 10 gives next 11,
        // which is past the count, so "The End" shows and then the main frame.
        if (next > DataManage.Instance.levelList.Count)
        {
            TipManager.Instance.OpenTip(TipType.HintTip, "The End", 0, delegate
             {
                 FrameManager.Instance.OpenFrame<MainFrame>(false);
             });
        }
        else
        {
            FrameManager.Instance.OpenFrame(UtilPath.frameLv + next, true, delegate
            {
                FrameManager.Instance.CurrentFrame.ksAnim.Play();
            });
        }
    }
    public override void Close(bool isOpenLast = false)
    {
        base.Close(isOpenLast);

        // Sets the field, not the property, so the old icon object is not deactivated here.
        iconAnim = null;

    }
}
