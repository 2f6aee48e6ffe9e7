using UnityEngine;

/// <summary>
/// 关卡界面基类: the opening animation, the background that scrolls between its two sides, and the
/// end of the level.
/// </summary>
public class LevelFrame : Frame
{
    public MyAnimEvent ksAnim;//开场动画
    public GameObject Masks;
    public Transform Back;//背景
    public bool isMove;//背景是否可以左右移动
    /// <summary>
    /// 背景移动结束后的回调
    /// </summary>
    public CallBack moveAction;

    public virtual void UseGoods(string goodsName, GameObject zoneGo)
    {
        Debug.Log("使用物品:" + goodsName + " " + zoneGo.name);
    }

    /// <summary>
    /// Ends the level on the end screen; input stays off until the screen shows its buttons.
    /// </summary>
    public void OverFrame(bool isPass, string iconName)
    {
        GameController.Instance.isInput = false;
        NodeManager.OpenNode<OverNode>(true, true).SetLevel(isPass, iconName);
    }

    /// <summary>
    /// 跳过开场动画
    /// </summary>
    public void SikpAnim()
    {
        ksAnim.Hide();
    }

    /// <summary>
    /// Scrolls the background to that side, then runs moveAction.
    /// </summary>
    public void MoveBack(bool isLeft)
    {
        CommonAnimation com = GameTool.GetCom<CommonAnimation>(Back.gameObject);
        com.time = 0.5f;
        com.point = true;
        com.pointList.Clear();
        com.pointList.Add(Back.localPosition);
        com.pointList.Add(SidePos(isLeft));
        com.pointEndAction = delegate
        {
            if (moveAction != null)
            {
                moveAction();
            }
        };
        com.Play();
    }

    /// <summary>
    /// The same change of side at once, without moveAction.
    /// </summary>
    public void MoveBack2(bool isLeft)
    {
        Back.localPosition = SidePos(isLeft);
    }

    /// <summary>
    /// The background is wider than the screen; a side shows when its edge meets the screen's edge.
    /// </summary>
    Vector3 SidePos(bool isLeft)
    {
        RectTransform canvas = FrameManager.Instance.canvas.transform as RectTransform;
        float x = ((Back as RectTransform).sizeDelta.x - canvas.sizeDelta.x) / 2;
        return new Vector3(isLeft ? x : -x, Back.localPosition.y);
    }
}
