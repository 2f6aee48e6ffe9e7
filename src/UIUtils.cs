using UnityEngine;

public static class UIUtils
{
    /// <summary>
    /// Puts go under parent with its local position, scale and rotation reset.
    /// </summary>
    public static void AttachAndReset(GameObject go, Transform parent)
    {
        go.transform.SetParent(parent, false);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.transform.localEulerAngles = Vector3.zero;
    }
}
