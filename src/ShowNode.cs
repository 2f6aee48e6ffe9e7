/*
 * Shows a goods image: SetIcon loads the named sprite and, only if found, applies it at native
 * size.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowNode : Node
{
    public Image icon;
    public void SetIcon(string goodsName)
    {
        var sprite = ResourcesManager.Instance.GetSprite(UtilPath.goods + goodsName);
        if (sprite != null)
        {
            icon.sprite = sprite;
            icon.SetNativeSize();
        }
    }
}
