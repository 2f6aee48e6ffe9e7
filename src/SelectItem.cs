/*
 * Level-select entry. Init links it to a LevelData and its SelectNode, sets up a looping pulse to
 * 1.05 times its scale and back, and greys it out when its id is above the saved unlockLevel.
 * Clicking an unlocked entry makes it the panel's CurLevelItem. SelectEffect shows or hides the
 * Select child and starts or stops the pulse.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 选关子项
/// </summary>
public class SelectItem : MonoBehaviour, IPointerClickHandler
{
    public GameObject select;
    CommonAnimation anim;

    LevelData levelData;
    public LevelData LevelData
    {
        get
        {
            return levelData;
        }
    }
    SelectNode grid;
    bool isOn = true;

    public void Init(LevelData level, SelectNode panel)
    {

        select = transform.Find("Select").gameObject;
        anim = GameTool.GetCom<CommonAnimation>(gameObject);
        anim.time = 1;
        anim.isLoop = true;
        anim.scale = true;
        // The scale list is filled only while empty, so calling Init again on the same item adds
        // no extra frames.
        if (anim.scaleList.Count < 1)
        {
            anim.scaleList.Add(transform.localScale);
            anim.scaleList.Add(transform.localScale * 1.05f);
            anim.scaleList.Add(transform.localScale);
        }

        grid = panel;
        levelData = level;
        SetState();
        SelectEffect(false);
        gameObject.name = levelData.id.ToString();
        gameObject.SetActive(true);

    }

    void SetState()
    {
        BarrierData barrier = DataManage.Instance.GetBarrierData();
        if (levelData.id > barrier.unlockLevel)
        {
            isOn = false;
            gameObject.GetComponent<Image>().color = Color.grey;

        }
    }

    /// <summary>
    /// 选中效果
    /// </summary>
    public void SelectEffect(bool isOn)
    {

        select.SetActive(isOn);
        if (isOn)
        {
            anim.Play();
        }
        else
        {
            anim.Stop();
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // isOn is set to false only in SetState and never set back, so a locked entry stays
        // unclickable.
        if (isOn)
        {
            grid.CurLevelItem = this;
        }

    }
}
