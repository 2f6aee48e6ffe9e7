using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 逐帧动画类
/// </summary>
public class AlternateAnimation : MonoBehaviour
{
    /// <summary>
    /// 当前帧
    /// </summary>
    private int mCurFrame = 0;

    /// <summary>
    /// 时间增量
    /// </summary>
    private float mDelta = 0;

    /// <summary>
    /// 每秒帧数
    /// </summary>
    public float FPS=5;

    /// <summary>
    /// 是否正转（可用于倒放）
    /// </summary>
    public bool Foward=true;

    /// <summary>
    /// 等待开始时间
    /// </summary>
    public float waitPlayTime=0;

    /// <summary>
    /// 帧列表
    /// </summary>
    public List<GameObject> ObjectFrames;

    /// <summary>
    /// 当前使用帧
    /// </summary>
    GameObject curObject;
    /// <summary>
    /// Only one frame object is active; the previous one is hidden first. Setting null throws.
    /// </summary>
    GameObject CurObject {
        set {
            if (curObject!=null) {
                curObject.SetActive(false);
            }
            curObject = value;
            curObject.SetActive(true);
        }
    }

    /// <summary>
    /// 总帧数
    /// </summary>
    public int FrameCount { get { return ObjectFrames.Count; } }

    /// <summary>
    /// 是否播放
    /// </summary>
    public bool IsPlaying = false;

    /// <summary>
    /// 是否开启自动播放
    /// </summary>
    public bool AutoPlay = false;

    /// <summary>
    /// 是否往返播放
    /// </summary>
    public bool PingPong = false;

    /// <summary>
    /// 是否循环播放
    /// </summary>
    public bool Loop = false;

    /// <summary>
    /// 播放结束后的回调
    /// </summary>
    public UnityEngine.Events.UnityAction onPlayEndCall;

    /// <summary>
    /// Per-frame actions keyed by frame index, run each time playback lands on that frame.
    /// </summary>
    Dictionary<int, UnityEngine.Events.UnityAction> dicUA = new Dictionary<int, UnityEngine.Events.UnityAction>();
    void Start () {
        if (ObjectFrames.Count > 0)
        {
            foreach (var item in ObjectFrames) item.SetActive(false);
        }
        // Throws when ObjectFrames is empty, although the loop above allows an empty list.
        SetObject(0);
    }
    private void OnEnable()
    {
        if (AutoPlay)
        {
            Play();
        }
    }
    /// <summary>
    /// 设置当前设置帧
    /// </summary>
    /// <param name="idx"></param>
    void SetObject(int idx)
    {
        CurObject= ObjectFrames[idx];
    }
    /// <summary>
    /// 播放动画
    /// </summary>
    public void Play() {
        IsPlaying = true;
        Foward = true;
        // Restarts from frame 0 and the wait time, stopping any run in progress.
        StopAllCoroutines();
        StartCoroutine(PlayAnimation());
    }
    /// <summary>
    /// 倒放
    /// </summary>
    public void PlayReverse()
    {
        // A running loop turns back from its current frame; a stopped or finished animation starts
        // a new one from the last frame.
        Foward = false;
        if (!IsPlaying) { StopAllCoroutines(); StartCoroutine(PlayAnimation()); }
        IsPlaying = true;
    }
    /// <summary>
    /// 播放动画协程等待
    /// </summary>
    /// <returns></returns>
    IEnumerator PlayAnimation()
    {
        mCurFrame = Foward ? 0 : FrameCount;
        // Realtime wait, so the start delay ignores Time.timeScale.
        yield return new WaitForSecondsRealtime(waitPlayTime);
        while (true)
        {
            // While paused the loop waits, so Continue resumes from the current frame.
            if (FrameCount == 0) break;
            yield return new WaitForEndOfFrame();
            if (IsPlaying == false) continue;
            mDelta += Time.deltaTime;
            // At FPS 5, a frame advances once more than 0.2 s has gathered; the leftover time is
            // dropped, not carried over.
            if (mDelta > 1 / FPS)
            {
                mDelta = 0;
               
                if (Foward)
                {
                    mCurFrame++;
                }
                else
                {
                    mCurFrame--;
                }
                    

                // Past the last frame: loop restarts at 0, ping-pong turns back to the frame before the
                // last, otherwise playback stops and the end callback runs.
                if (mCurFrame >= FrameCount)
                {
                    if (Loop) // 循环播放
                    {
                        if (PingPong) // 往返播放
                        {
                            Foward = false;
                            mCurFrame = Mathf.Max(FrameCount - 2, 0);
                        }
                        else
                        {
                            mCurFrame = 0;
                        }

                    }
                    else
                    {
                        IsPlaying = false;
                        if (onPlayEndCall != null)
                        {
                            onPlayEndCall();
                        }
                            
                        break;
                    }
                }
                else if (mCurFrame < 0)
                {
                    if (Loop) // 循环播放
                    {
                        if (PingPong) // 往返播放
                        {
                            Foward = true;
                            mCurFrame = Mathf.Min(1, FrameCount - 1);
                        }
                        else
                        {
                            mCurFrame = FrameCount - 1;
                        }

                    }
                    else
                    {
                        IsPlaying = false;
                        if (onPlayEndCall != null)
                        {
                            onPlayEndCall();
                        }
                            
                        break;
                    }
                }

                SetObject(mCurFrame);
                // Actions run after the frame is shown; frame 0 at start does not trigger them,
                // since the loop advances first.
                if (dicUA.ContainsKey(mCurFrame))
                {
                    dicUA[mCurFrame]();
                }
                
            }
        }
    }
    /// <summary>
    /// 暂停
    /// </summary>
    public void Pause()
    {
        IsPlaying = false;
    }
    /// <summary>
    /// 继续
    /// </summary>
    public void Continue()
    {
        if (IsPlaying != true)
        {
            IsPlaying = true;
        }

    }
    /// <summary>
    /// 停止并回归起始帧
    /// </summary>
    public void Stop()
    {
        // Cancels the coroutine so a pending wait or step cannot run after the reset.
        StopAllCoroutines();
        IsPlaying = false;
        mCurFrame = 0;
        SetObject(mCurFrame);

    }
    /// <summary>
    /// 倒回开始帧并开始播放
    /// </summary>
    public void Rewind()
    {
        mCurFrame = 0;
        SetObject(mCurFrame);
        Play();
    }
    /// <summary>
    /// 添加播放帧时触发的动作
    /// </summary>
    /// <param name="frame"></param>
    /// <param name="ua"></param>
    public void AddActionAtFrame(int frame,UnityEngine.Events.UnityAction ua)
    {
        // Dictionary.Add throws if the same frame is added twice; only one action per frame.
        dicUA.Add(frame, ua);
    }
}
