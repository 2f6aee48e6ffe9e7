using UnityEngine;

/// <summary>
/// 点击特效: plays the frame animation on this object once and hides it at the end.
/// </summary>
public class ClickEffects : MonoBehaviour
{
    public bool isPlaying;

    public void Play()
    {
        AlternateAnimation anim = gameObject.GetCom<AlternateAnimation>();
        isPlaying = true;
        gameObject.SetActive(true);
        anim.Loop = false;
        anim.onPlayEndCall = () =>
        {
            isPlaying = false;
            gameObject.SetActive(false);
        };
        anim.Play();
    }
}
