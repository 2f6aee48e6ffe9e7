using UnityEngine;

/// <summary>
/// 弹窗基类: a panel over the current frame, opened through NodeManager.
/// </summary>
public class Node : MonoBehaviour
{
    public GameObject closeBtn;
    public GameObject mask;
    /// <summary>
    /// The node this one replaced, reopened when it closes with isOpenLast.
    /// </summary>
    [System.NonSerialized]
    public Node lastNode;

    public virtual void Init()
    {
        UIEventListener.Get(closeBtn).onClick = () =>
        {
            Close(true);
        };
    }

    public virtual void Open()
    {
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
    }

    public virtual void Close(bool isOpenLast = false)
    {
        gameObject.SetActive(false);
        if (isOpenLast && lastNode != null)
        {
            lastNode.Open();
        }
    }
}
