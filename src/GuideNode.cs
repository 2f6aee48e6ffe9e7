/*
 * Help panel that adds nothing to Node; each override only forwards to the base class.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class GuideNode : Node
{
    public override void Init()
    {
        base.Init();
    }
    public override void Open()
    {
        base.Open();
    }
    public override void Close(bool isOpenLast = false)
    {
        base.Close(isOpenLast);
    }
}
