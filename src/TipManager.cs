using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示管理: a tip with a text from the prefab Tip/&lt;type&gt;; a tap on it, or its time when above 0,
/// closes it and calls back.
/// </summary>
public class TipManager : MonoSingleton<TipManager>
{
    public void OpenTip(TipType type, string text, float time, CallBack callBack)
    {
        GameObject tip = ResourcesManager.Instance.GetGameObject("Tip/" + type, type.ToString(), FrameManager.Instance.canvas.transform);
        GameTool.GetCom<Text>(tip).text = text;
        CallBack close = null;
        close = () =>
        {
            SetTimeout.remove(close);
            Destroy(tip);
            if (callBack != null)
            {
                callBack();
            }
        };
        UIEventListener.Get(tip).onClick = close;
        if (time > 0)
        {
            SetTimeout.add(time, close);
        }
    }
}
