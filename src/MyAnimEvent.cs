using UnityEngine;

/// <summary>
/// 动画事件: the object's clip calls EndEvent, Event1 and Event2 through its animation events, which
/// call onEndEvent, onEvent1 and onEvent2.
/// </summary>
[RequireComponent(typeof(Animator))]
public class MyAnimEvent : MonoBehaviour
{
    public CallBack onEndEvent;
    public CallBack onEvent1;
    public CallBack onEvent2;
    private Animator anim;
    public Animator MyAnim
    {
        get
        {
            if (anim == null)
            {
                anim = GetComponent<Animator>();
            }
            return anim;
        }
    }

    /// <summary>
    /// Shows the object and plays its clip from the start.
    /// </summary>
    public void Play()
    {
        gameObject.SetActive(true);
        MyAnim.Play(gameObject.name, 0, 0);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    //动画结束事件
    public void EndEvent()
    {
        if (onEndEvent != null) onEndEvent();
    }

    public void Event1()
    {
        if (onEvent1 != null) onEvent1();
    }

    public void Event2()
    {
        if (onEvent2 != null) onEvent2();
    }
}
