/*
 * Manages three Google Mobile Ads units: a centred medium-rectangle box, a bottom banner sized to
 * the screen, and an interstitial. Init reads the Android IDs from UtilPath and requests each
 * unit, hiding the box and banner so they load out of sight. Ad events may arrive off Unity's main
 * thread, so handlers only enqueue actions, and Update runs them on the main thread, where Invoke,
 * CancelInvoke and view calls belong. Failed loads retry after 30 seconds, and a closed
 * interstitial is requested again after 120 seconds.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class GoogleMobileAdsMgr : MonoBehaviour
{
    public static GoogleMobileAdsMgr Instance;
    private string _boxAdId;
    private string _bannerAdId;
    private string _interstitialAdId;
    private BannerView BoxView;
    private BannerView BannerView;
    private InterstitialAd interstitialAd;
    /// <summary>
    /// Concurrent because ad event handlers enqueue while Update dequeues on the main thread.
    /// </summary>
    ConcurrentQueue<Action> callbackQueue = new ConcurrentQueue<Action>();

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    /// <summary>
    /// InterstitialAdsShow uses interstitialAd without a null check, so Init must run before it.
    /// </summary>
    public void Init()
    {
        _boxAdId = UtilPath.androidBoxAdId;
        _bannerAdId = UtilPath.androidBannerAdId;
        _interstitialAdId = UtilPath.androidInterstitialAdId;

        RequestBoxAd();
        // Each view is hidden right after its request so it stays out of sight until
        // BoxViewShowHide or BannerViewShowHide shows it.
        BoxView.Hide();
        RequestBannerAd();
        BannerView.Hide();
        RequestInterstitial();
    }

    void Update()
    {   
        Action callback;
        // Drains every pending action each frame, including any enqueued while draining.
        while(callbackQueue.TryDequeue(out callback))
        {
            callback();
        }  
    }

    public void BoxViewShowHide(bool isOn)
    {
        if (BoxView == null) { return; }
        if (isOn) { BoxView.Show(); }
        else { BoxView.Hide(); }
    }

    public void BannerViewShowHide(bool isOn)
    {
        if (BannerView == null) { return; }
        if (isOn) { BannerView.Show(); }
        else { BannerView.Hide(); }
    }

    public void InterstitialAdsShow()
    {
        // When not loaded it only logs; new requests come from the failure and close handlers.
        if (interstitialAd.IsLoaded()) { interstitialAd.Show(); }
        else {
            Debug.Log("播放失败,等待60秒后重新加载");
        }
    }

    public void RequestBoxAd()
    {
        // The old view is destroyed before a new one replaces it, taking its event subscriptions
        // with it.
        if (BoxView != null) { BoxView.Destroy(); } 
        BoxView = new BannerView(_boxAdId, AdSize.MediumRectangle, AdPosition.Center);
        BoxView.OnAdLoaded += HandleBoxAdLoad;
        BoxView.OnAdFailedToLoad += HandleBoxAdFailedToLoad;

        AdRequest request = new AdRequest.Builder().Build();
        BoxView.LoadAd(request);
    }

    public void RequestBannerAd()
    {
        if (BannerView != null) { BannerView.Destroy(); }
        // Pixels divided by dpi gives inches, and times 160 gives density-independent units. For
        // example, 1080 px at 480 dpi is 2.25 in, which is 360, so Banner is chosen. If dpi
        // reports 0, the float division yields infinity and Leaderboard is chosen.
        float deviceWidth = Screen.width / Screen.dpi * 160; //设备宽度
        AdSize adSize;  //设置横幅尺寸
        // The thresholds are the widths of the ad sizes: Leaderboard 728, IABBanner 468, Banner
        // 320.
        if (deviceWidth >= 728)
        {
            adSize = AdSize.Leaderboard;
        }
        else if (deviceWidth >= 468)
        {
            adSize = AdSize.IABBanner;
        }
        else
        {
            adSize = AdSize.Banner;
        }
        BannerView = new BannerView(_bannerAdId, adSize, AdPosition.Bottom);
        BannerView.OnAdLoaded += HandleBannerAdLoad;
        BannerView.OnAdFailedToLoad += HandleBannerAdFailedToLoad;
        AdRequest request = new AdRequest.Builder().Build();
        BannerView.LoadAd(request);
    }

    public void RequestInterstitial()
    {
        if (interstitialAd != null) { interstitialAd.Destroy(); }
        interstitialAd = new InterstitialAd(_interstitialAdId);
        interstitialAd.OnAdLoaded += HandleInterstitialLoaded;
        interstitialAd.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitialAd.OnAdOpening += HandleInterstitialOpened;
        interstitialAd.OnAdClosed += HandleInterstitialClosed;
        interstitialAd.OnAdLeavingApplication += HandleInterstitialLeftApplication;
        AdRequest request = new AdRequest.Builder().Build();
        interstitialAd.LoadAd(request);
    }

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        callbackQueue.Enqueue(() =>{
            Debug.Log("插页加载中");
        });
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        callbackQueue.Enqueue(() =>{
            // A failed interstitial load is retried after 30 seconds by name through
            // RequestInterstitial.
            Invoke("RequestInterstitial", 30f);
            Debug.Log("插页加载失败");
        });
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        callbackQueue.Enqueue(() =>{
            // Cancels a pending retry so no new request destroys the interstitial while it is
            // showing.
            CancelInvoke("RequestInterstitial");
        });
    }

    //关闭插页
    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        callbackQueue.Enqueue(() =>{
            Invoke("RequestInterstitial", 120f);
        });
    }

    /// <summary>
    /// Subscribed in RequestInterstitial but does nothing.
    /// </summary>
    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
    }

    public void HandleBoxAdLoad(object send, EventArgs args)
    {
        callbackQueue.Enqueue(() =>{
            // Keeps the box hidden after each load and cancels any retry still scheduled from an
            // earlier failure.
            BoxView.Hide();
            CancelInvoke("RequestBoxAd");
            Debug.Log("方块加载中");
        });
    }

    public void HandleBoxAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        callbackQueue.Enqueue(() =>{
            Invoke("RequestBoxAd", 30f);
            Debug.Log("方块加载失败" + args.Message);
        });
    }

    public void HandleBannerAdLoad(object send, EventArgs args)
    {
        callbackQueue.Enqueue(() =>{
            CancelInvoke("RequestBannerAd");
            BannerView.Hide();
            Debug.Log("横幅加载中");
        });
    }

    public void HandleBannerAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        callbackQueue.Enqueue(() =>{
            Invoke("RequestBannerAd", 30f);
            Debug.Log("横幅加载失败" + args.Message);
        });
    }
}
