using UnityEngine;

/// <summary>
/// 界面基类: a full screen, opened by FrameManager one at a time.
/// </summary>
public class Frame : MonoBehaviour
{
    public virtual void Open()
    {
        gameObject.SetActive(true);
    }
}
