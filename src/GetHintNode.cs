/*
 * Builds the hint panel for the current level. Init sets the icon sprites for the game language,
 * wires the three buttons and writes the level's hint text. Open registers SetBtnState for level
 * updates and applies the current level's record once; Close removes it again. SetBtnState shows
 * either the hint text or the button that unlocks it, and either the written-answer button or the
 * button that unlocks the answer. Both unlock buttons go through ClickTishi's ad path; ClickDaAn
 * first sets a one-shot result handler that opens HintNode.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class GetHintNode : Node
{
    public Text text_ts;
    public Image icon_hint;
    public Image icon_xts, icon_hdts, icon_hdda, icon_wzda;
    public Button btn_hdts, btn_hdda, btn_wzda;
    public List<GameObject> btnList;

    public override void Init()
    {
        base.Init();

        var t = GameController.Instance.gameLanguage;
        GameTool.SetImageSprite(icon_wzda, UtilPath.lang + t + "_ckwzda");
        GameTool.SetImageSprite(icon_hdts, UtilPath.lang + t + "_hdts");
        GameTool.SetImageSprite(icon_hdda, UtilPath.lang + t + "_hdda");
        GameTool.SetImageSprite(icon_hint, UtilPath.lang + t + "_hint");
        GameTool.SetImageSprite(icon_xts, UtilPath.lang + t + "_xts");

        btn_hdts.onClick.AddListener(ClickTishi);
        btn_hdda.onClick.AddListener(ClickDaAn);
        btn_wzda.onClick.AddListener(ClickHint);


        // Only the first hint entry of the current level is shown here; HintNode lists all of
        // them.
        var data = DataManage.Instance.hintList.Find(p => p.Level == GameController.Instance.CurLevel);
        text_ts.text = LTLocalization.GetText("t" + data.Id);

        foreach (var item in btnList)
        {
            // Assigning replaces any earlier handler, so every call to Init leaves one click
            // handler on each button.
            UIEventListener.Get(item).onClickGo = GameController.Instance.OtherGame;
        }
    }
    public override void Open()
    {
        base.Open();

        // Added on each Open and removed in Close, so the panel follows level updates only while
        // it is open.
        DataManage.Instance.onUpdataLevel.Add(SetBtnState);
        SetBtnState(DataManage.Instance.levelList.Find(p => p.id == GameController.Instance.CurLevel));
    }

    void ClickHint()
    {
        NodeManager.OpenNode<HintNode>(true);
    }
    void ClickDaAn()
    {
        // The handler clears itself after opening HintNode, so one ad result opens the answer only
        // once.
        UnityAdsMgr.Instance.showResultEvent = delegate
        {
            NodeManager.OpenNode<HintNode>(true);
            UnityAdsMgr.Instance.showResultEvent = null;
        };
        ClickTishi();
    }
    void ClickTishi()
    {
        if (GameController.Instance.isAds)
            UnityAdsMgr.Instance.OnClick();
        else
            UnityAdsMgr.Instance.FinishedUnityAds();
    }
    void FavoApp()
    {
        GameController.Instance.DianZan();
    }
    void SetBtnState(LevelData data)
    {
        text_ts.gameObject.SetActive(data.hint);
        btn_hdts.gameObject.SetActive(!data.hint);

        btn_wzda.gameObject.SetActive(data.answer);
        btn_hdda.gameObject.SetActive(!data.answer);
        // The answer-unlock button stays visible but disabled until the hint has been unlocked.
        btn_hdda.interactable = data.hint;
    }
    public override void Close(bool isOpenLast = true)
    {
        DataManage.Instance.onUpdataLevel.Rmv(SetBtnState);
        // Always passes false, whatever isOpenLast the caller gives.
        base.Close(false);
    }
}
