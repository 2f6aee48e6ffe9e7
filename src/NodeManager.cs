using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 弹窗管理: the current frame's nodes, made once from their prefabs under the canvas.
/// </summary>
public static class NodeManager
{
    private static List<Node> nodeList = new List<Node>();

    /// <summary>
    /// Opens the node T over the others; isCloseLast first closes the node on top, which this one
    /// then reopens when it closes with isOpenLast.
    /// </summary>
    public static T OpenNode<T>(bool isCloseLast = false, bool isMask = false) where T : Node
    {
        nodeList.RemoveAll(p => p == null);
        Node last = nodeList.FindLast(p => p.gameObject.activeSelf);
        T node = nodeList.Find(p => p is T) as T;
        if (node == null)
        {
            string name = typeof(T).Name;
            node = GameTool.GetCom<T>(ResourcesManager.Instance.GetGameObject("Node/" + name, name, FrameManager.Instance.canvas.transform));
            node.Init();
        }
        nodeList.Remove(node);
        nodeList.Add(node);
        node.lastNode = null;
        if (isCloseLast && last != null && last != node)
        {
            last.Close();
            node.lastNode = last;
        }
        node.mask.SetActive(isMask);
        node.Open();
        return node;
    }

    /// <summary>
    /// A frame's nodes die with it.
    /// </summary>
    public static void DestroyAll()
    {
        foreach (var node in nodeList)
        {
            if (node != null)
            {
                Object.Destroy(node.gameObject);
            }
        }
        nodeList.Clear();
    }
}
