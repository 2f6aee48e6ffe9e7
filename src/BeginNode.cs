/*
 * Opens through the base Node behaviour and adds a private CloseNode that closes the node.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 开头
/// </summary>
public class BeginNode: Node
{
    public Animator anim;
    public override void Open()
    {
        base.Open();
    }

    //播放完毕
    public void FanRen()
    {
    }

    void CloseNode()
    {
        Close();
    }
}
