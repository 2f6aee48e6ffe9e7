using System.Collections.Generic;

/// <summary>
/// 回调列表: each listener is added once, and Call calls them all.
/// </summary>
public class CallBackList<T>
{
    private List<CallBack<T>> list = new List<CallBack<T>>();

    public void Add(CallBack<T> callBack)
    {
        if (!list.Contains(callBack))
        {
            list.Add(callBack);
        }
    }

    public void Rmv(CallBack<T> callBack)
    {
        list.Remove(callBack);
    }

    public void Call(T arg)
    {
        foreach (var callBack in list.ToArray())
        {
            callBack(arg);
        }
    }
}
