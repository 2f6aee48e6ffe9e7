using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 通用动画: the channels that are on (point: local position, scale, alpha: the Image's colour,
/// size: sizeDelta) run through their keys, evenly spaced over time and ending exactly on the
/// last key; the end calls the end actions.
/// </summary>
public class CommonAnimation : MonoBehaviour
{
    public float time = 1;
    public float speed = 1;
    public bool isLoop;
    public bool isPlaying;
    public bool point;
    public bool scale;
    public bool alpha;
    public bool size;
    public List<Vector3> pointList = new List<Vector3>();
    public List<Vector3> scaleList = new List<Vector3>();
    public List<float> alphaList = new List<float>();
    public List<Vector2> sizeList = new List<Vector2>();
    public CallBack pointEndAction;
    public CallBack alphaEndAction;
    public CallBack sizeEndAction;
    private float curTime;

    /// <summary>
    /// 从第一帧开始播放
    /// </summary>
    public void Play()
    {
        curTime = 0;
        isPlaying = true;
        SetValue(0);
    }

    /// <summary>
    /// 停止并回到第一帧
    /// </summary>
    public void Stop()
    {
        curTime = 0;
        isPlaying = false;
        SetValue(0);
    }

    public void Pause()
    {
        isPlaying = false;
    }

    public void Continue()
    {
        isPlaying = true;
    }

    void Update()
    {
        if (!isPlaying)
        {
            return;
        }
        // speed is read every frame, so a change mid-play takes effect.
        curTime += Time.deltaTime * speed;
        if (curTime < time || isLoop)
        {
            curTime = Mathf.Repeat(curTime, time);
            SetValue(curTime / time);
            return;
        }
        isPlaying = false;
        SetValue(1);
        if (pointEndAction != null) pointEndAction();
        if (alphaEndAction != null) alphaEndAction();
        if (sizeEndAction != null) sizeEndAction();
    }

    void SetValue(float t)
    {
        if (point && pointList.Count > 0)
        {
            transform.localPosition = Key(pointList, t, Vector3.Lerp);
        }
        if (scale && scaleList.Count > 0)
        {
            transform.localScale = Key(scaleList, t, Vector3.Lerp);
        }
        if (alpha && alphaList.Count > 0)
        {
            Image image = GetComponent<Image>();
            Color color = image.color;
            color.a = Key(alphaList, t, Mathf.Lerp);
            image.color = color;
        }
        if (size && sizeList.Count > 0)
        {
            (transform as RectTransform).sizeDelta = Key(sizeList, t, (a, b, f) => Vector3.Lerp(a, b, f));
        }
    }

    /// <summary>
    /// The value at progress t (0..1) between the keys; at 1 exactly the last key.
    /// </summary>
    static T Key<T>(List<T> keys, float t, System.Func<T, T, float, T> lerp)
    {
        if (t >= 1 || keys.Count == 1)
        {
            return keys[keys.Count - 1];
        }
        float pos = t * (keys.Count - 1);
        int i = (int)pos;
        return lerp(keys[i], keys[i + 1], pos - i);
    }
}
