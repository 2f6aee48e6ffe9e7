using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 工具类
/// </summary>
public static class GameTool
{
    /// <summary>
    /// Gets the component, adding it when the object has none.
    /// </summary>
    public static T GetCom<T>(this GameObject go) where T : Component
    {
        T com = go.GetComponent<T>();
        if (com == null)
        {
            com = go.AddComponent<T>();
        }
        return com;
    }

    /// <summary>
    /// 设置图片, loaded through ResourcesManager.
    /// </summary>
    public static void SetImageSprite(Image image, string spritePath, bool isNativeSize = false)
    {
        image.sprite = ResourcesManager.Instance.GetSprite(spritePath);
        if (isNativeSize)
        {
            image.SetNativeSize();
        }
    }

    public static T StrToEnum<T>(string str)
    {
        return (T)Enum.Parse(typeof(T), str);
    }
}
