/*
 * Passes the Tencent ad platform IDs and settings to the current Android activity, then forwards
 * show, hide and load requests for the banner, cube and interstitial ads to it. Init reaches the
 * activity through JNI, hands it every setting in one call and schedules two interstitial
 * preloads. The other public methods call a Java method of the same purpose on that activity. If
 * the activity was never obtained, they return early.
 */
using System;
using UnityEngine;

/// <summary>
/// The constructor takes a Type but keeps nothing, so the attribute carries no data at runtime.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}

public class GDTAdsMgr : MonoBehaviour
{
    public static GDTAdsMgr Instance;
    string appId;//腾讯广告平台的appId
    string bannerAdId;//腾讯广告平台的横幅广告的Id
    string cubeAdId;  //腾讯广告平台的方块广告的Id
    string interestitialId;  //腾讯广告平台的插屏广告的Id
    string cubeAd_Height;  //与底部的高度
    string delay;
    AndroidJavaClass mAndroidJavaClass;
    AndroidJavaObject mAndroidJavaObject;

    protected void Awake()
    {
        // The first instance to wake keeps Instance; later copies do not replace it.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public void Init()
    {
        bannerAdId = "YOUR_GDT_BANNER_AD_ID";
        interestitialId = "YOUR_GDT_INTERSTITIAL_AD_ID";
        cubeAdId = "YOUR_GDT_CUBE_AD_ID";
        appId = "YOUR_GDT_APP_ID";
        cubeAd_Height = "320";
        delay = "180000";
        try
        {
            mAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            mAndroidJavaObject = mAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            // Every argument is a string, and the order must match the parameter list of the
            // activity's SetGDTAdsArg method, so cubeAd_Height and delay travel as text.
            mAndroidJavaObject.Call("SetGDTAdsArg", appId, bannerAdId, cubeAdId, interestitialId, cubeAd_Height, delay);
            // Invoke looks the method up by name, so the string must match LoadInterteristalAd
            // exactly. The two calls schedule separate loads, 5 and 10 seconds after Init.
            Invoke("LoadInterteristalAd", 5f);//预加载插屏
            Invoke("LoadInterteristalAd", 10f);//预加载插屏
        }
        catch (Exception)
        {
            return;
        }
    }

    //展示腾讯广告平台横幅
    public void ShowBannerAd()
    {
        if (mAndroidJavaObject == null){return;}
        mAndroidJavaObject.Call("showBannerAd");
    }

    //隐藏腾讯广告平台横幅
    public void HideBannerAd()
    {
        if (mAndroidJavaObject == null){return;}
        mAndroidJavaObject.Call("hideBannerAd");
    }

    //展示插屏
    public void ShowIntertertalAd()
    {
        if (mAndroidJavaObject == null)
        {
            Debug.Log("ShowIntertertalIsNull");
            return;
        }
        mAndroidJavaObject.Call("showInterteristalAd");
    }

    //加载插屏
    public void LoadInterteristalAd()
    {
        if (mAndroidJavaObject == null)
        {
            Debug.Log("LoadIntertertalIsNull");
            return;
        }
        mAndroidJavaObject.Call("loadInterteristalAd");
    }
    public void ShowCubeAd()
    {
        if (mAndroidJavaObject == null){return;}
        mAndroidJavaObject.Call("showCubeAd");
    }
    public void HideCubeAd()
    {
        if (mAndroidJavaObject == null){return;}
        mAndroidJavaObject.Call("hideCubeAd");
    }
    public void LoadCubeAd()
    {
        if (mAndroidJavaObject == null)
        {
            Debug.Log("LoadCubeIsNull");
            return;
        }
        mAndroidJavaObject.Call("loadCubeAd");
    }
    /// <summary>
    /// Time.timeScale 1 restores normal speed, while 0 also stalls scaled-time timers such as
    /// pending Invoke calls.
    /// </summary>
    void ResumeGame()
    {
        Time.timeScale = 1;
    }
    void PauseGame()
    {
        Time.timeScale = 0;
    }
}
