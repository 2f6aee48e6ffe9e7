/*
 * Left and right buttons call the current frame's MoveBack with true and false. ShowHide shows the
 * panel only when asked and the current frame's isMove is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuMovePanel : MonoBehaviour
{
    public GameObject leftBtn;
    public GameObject rightBtn;
    public void Open()
    {
        UIEventListener.Get(leftBtn).onClick = () =>
        {
            FrameManager.Instance.CurrentFrame.MoveBack(true);
        };
        UIEventListener.Get(rightBtn).onClick = () =>
        {
            FrameManager.Instance.CurrentFrame.MoveBack(false);
        };

    }

    public void ShowHide(bool isOn = true)
    {
        gameObject.SetActive(isOn ? FrameManager.Instance.CurrentFrame.isMove : false);

    }

}
