using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 点击监听: a tap plays the listener's sound, then calls onClick and onClickGo. Taps are ignored
/// while GameController.Instance.isInput is false.
/// </summary>
public class UIEventListener : MonoBehaviour, IPointerClickHandler
{
    public CallBack onClick;
    public CallBack<GameObject> onClickGo;
    private AudioSoundType sound;

    /// <summary>
    /// The object's listener, added on the first call; the sound is the one given then.
    /// </summary>
    public static UIEventListener Get(GameObject go, AudioSoundType sound = AudioSoundType.btn)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
            listener.sound = sound;
        }
        return listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!GameController.Instance.isInput)
        {
            return;
        }
        AudioManager.Instance.PlayTempSound(sound);
        if (onClick != null)
        {
            onClick();
        }
        if (onClickGo != null)
        {
            onClickGo(gameObject);
        }
    }
}
