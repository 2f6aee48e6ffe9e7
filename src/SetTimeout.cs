using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 定时器: add runs a callback once after that many seconds of game time.
/// </summary>
public class SetTimeout : MonoSingleton<SetTimeout>
{
    private class Timeout
    {
        public CallBack callBack;
        public float time;
        public float passed;
    }
    private List<Timeout> timeouts = new List<Timeout>();

    /// <summary>
    /// isUnique replaces a pending call of the same callback.
    /// </summary>
    public static void add(float seconds, CallBack callBack, bool isUnique = false)
    {
        if (isUnique)
        {
            remove(callBack);
        }
        Instance.timeouts.Add(new Timeout() { callBack = callBack, time = seconds });
    }

    public static void remove(CallBack callBack)
    {
        Instance.timeouts.RemoveAll(p => p.callBack == callBack);
    }

    public static bool contains(CallBack callBack)
    {
        return Instance.timeouts.Exists(p => p.callBack == callBack);
    }

    /// <summary>
    /// Starts the callback's count again.
    /// </summary>
    public static void resetTime(CallBack callBack)
    {
        foreach (var timeout in Instance.timeouts)
        {
            if (timeout.callBack == callBack)
            {
                timeout.passed = 0;
            }
        }
    }

    public static void RemoveAll()
    {
        Instance.timeouts.Clear();
    }

    void Update()
    {
        foreach (var timeout in timeouts.ToArray())
        {
            timeout.passed += Time.deltaTime;
            if (timeout.passed >= timeout.time && timeouts.Remove(timeout))
            {
                timeout.callBack();
            }
        }
    }
}
