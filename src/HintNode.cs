/*
 * Shows every hint of the current level as horizontal pages. Open fills and activates one pooled
 * HintItem per hint, resets the scroll content to x 0 and sets the arrows. MoveTo slides the
 * content between x 0 and x -560 with CommonAnimation and rechecks the arrows when the slide ends.
 * Close hides all items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HintNode : Node
{
    public List<HintItem> hintItems = new List<HintItem>();

    public Transform grid;
    public Image icon_hint;

    public ScrollRect scrollRect;
    public GameObject leftBtn, rightBtn;
    public override void Open()
    {
        base.Open();

        var datas = DataManage.Instance.hintList.FindAll(p => p.Level == GameController.Instance.CurLevel);
        for (int i = 0; i < datas.Count; i++)
        {
            // If there are fewer pooled items than hints, no item is filled at all.
            if (hintItems.Count >= datas.Count)
            {
                hintItems[i].gameObject.SetActive(true);
                hintItems[i].Init(datas[i]);
            }
        }
        GameTool.SetImageSprite(icon_hint, UtilPath.lang + GameController.Instance.gameLanguage + "_hint");

        UIEventListener.Get(leftBtn).onClick = () =>
        {
            MoveTo(true);
        };
        UIEventListener.Get(rightBtn).onClick = () =>
        {
            MoveTo(false);
        };
        scrollRect.content.localPosition = Vector3.zero;
        // The content was just set to x 0, so the left arrow starts hidden and the right arrow
        // shows whenever there are at least two hints.
        leftBtn.SetActive(datas.Count > 1 && scrollRect.content.localPosition.x != 0);
        rightBtn.SetActive(datas.Count > 1 && scrollRect.content.localPosition.x != -560);

    }
    void MoveTo(bool isOn)
    {
        CommonAnimation com = GameTool.GetCom<CommonAnimation>(scrollRect.content.gameObject);
        com.time = 0.1f;
        com.point = true;
        com.pointList.Clear();
        com.pointList.Add(scrollRect.content.localPosition);
        // Left targets x 0 and right targets x -560, reached over 0.1 seconds.
        com.pointList.Add(new Vector3(560 * (isOn ? 0 : -1), 0));
        com.pointEndAction = delegate
        {
            // The arrows are judged from the final position, after the slide has finished.
            leftBtn.SetActive(scrollRect.content.localPosition.x != 0);
            rightBtn.SetActive(scrollRect.content.localPosition.x != -560);
        };
        com.Play();
    }

    public override void Close(bool isOpenLast = false)
    {
        base.Close(isOpenLast);
        foreach (var i in hintItems)
            i.gameObject.SetActive(false);
    }
}
