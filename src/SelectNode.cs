/*
 * Level-select screen. Init hides the node, wires the arrows, shows the first page marker and
 * initializes one SelectItem per level, up to the number of items. CurLevelItem works by two taps:
 * the first tap highlights an item, a second tap on the same item opens its level frame and plays
 * its intro animation, and null clears the highlight. MoveTo pages the content among the x
 * positions in levelPanelList, sets the arrows at once and moves the page marker when the slide
 * ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SelectNode : Node
{
    public GameObject rightBtn, leftBtn;
    public ScrollRect levelPanel;
    public List<float> levelPanelList;
    public List<SelectItem> levelItemList;
    public List<GameObject> selectIconList;

    GameObject curIcon;
    /// <summary>
    /// The new value must not be null, since it is activated unconditionally.
    /// </summary>
    GameObject CurIcon
    {
        set
        {
            if (curIcon != null) curIcon.SetActive(false);
            curIcon = value;
            curIcon.SetActive(true);
        }
    }

    SelectItem curLevelItem;
    public SelectItem CurLevelItem
    {
        get { return curLevelItem; }
        set
        {
            if (value != null)
            {
                // Selecting the already highlighted item opens its level instead of reselecting
                // it.
                if (curLevelItem == value)
                {
                    FrameManager.Instance.OpenFrame(UtilPath.frameLv + curLevelItem.LevelData.id, true, delegate
                    {
                        FrameManager.Instance.CurrentFrame.ksAnim.Play();
                    });
                }
                else
                {
                    if (curLevelItem != null) curLevelItem.SelectEffect(false);
                    curLevelItem = value;
                    curLevelItem.SelectEffect(true);
                }
            }
            else
            {
                if (curLevelItem != null) curLevelItem.SelectEffect(false);
                curLevelItem = null;
            }
        }
    }
    public override void Init()
    {
        base.Init();
        gameObject.SetActive(false);
        UIEventListener.Get(leftBtn).onClick = () =>
         {
             MoveTo(false);
         };
        UIEventListener.Get(rightBtn).onClick = () =>
         {
             MoveTo(true);
         };
        CurIcon = selectIconList[0];
        var datas = DataManage.Instance.levelList;
        for (int i = 0; i < datas.Count; i++)
        {
            // Levels beyond the item count get no item; items beyond the level count stay
            // uninitialized.
            if (i < levelItemList.Count)
            {
                var item = levelItemList[i];
                item.Init(datas[i], this);
            }
        }
    }
    public override void Open()
    {
        base.Open();
        levelPanel.content.localPosition = Vector3.zero;
        CurIcon = selectIconList[0];
        // With the content at x 0, the left arrow shows and the right arrow is hidden, matching
        // page 0 in MoveTo.
        leftBtn.SetActive(levelPanel.content.localPosition.x >= 0);
        rightBtn.SetActive(levelPanel.content.localPosition.x < 0);
    }
    public override void Close(bool isOpenLast = false)
    {
        base.Close(isOpenLast);
        CurLevelItem = null;
    }
    void MoveTo(bool isOn)
    {
        // IndexOf needs an exact float match; if x is not in the list it gives -1, and both
        // directions then clamp to page 0 (-2 or 0 becomes 0).
        var curIndex = levelPanelList.IndexOf(levelPanel.content.localPosition.x);
        // The right arrow passes true and moves to a lower index; the left arrow moves to a higher
        // one.
        if (isOn) curIndex--; else curIndex++;
        // Clamps to the list: with 3 positions, index 2 moved up becomes 3 and is set back to 2.
        if (curIndex <= 0)
        {
            curIndex = 0;
        }
        else if (curIndex >= levelPanelList.Count - 1)
        {
            curIndex = levelPanelList.Count - 1;
        }
        // The arrow toward a page is hidden at that end of the list.
        leftBtn.SetActive(curIndex != levelPanelList.Count - 1);
        rightBtn.SetActive(curIndex != 0);

        CommonAnimation com = GameTool.GetCom<CommonAnimation>(levelPanel.content.gameObject);
        com.time = 0.1f;
        com.point = true;
        com.pointList.Clear();
        com.pointList.Add(levelPanel.content.localPosition);
        com.pointList.Add(new Vector3(levelPanelList[curIndex], levelPanel.content.localPosition.y));
        com.pointEndAction = delegate
        {
            // The closure keeps curIndex, so selectIconList needs at least as many entries as
            // levelPanelList.
            CurIcon = selectIconList[curIndex];
        };
        com.Play();
    }
}
