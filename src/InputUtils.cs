using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public static class InputUtils
{
    private static List<RaycastResult> results = new List<RaycastResult>();

    /// <summary>
    /// The tag of the UI object under the pointer, or null over none.
    /// </summary>
    public static string PointerUITag()
    {
        PointerEventData data = new PointerEventData(EventSystem.current);
        data.position = Input.mousePosition;
        EventSystem.current.RaycastAll(data, results);
        return results.Count > 0 ? results[0].gameObject.tag : null;
    }
}
