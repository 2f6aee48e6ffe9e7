/// <summary>
/// 广告管理: rewarded videos through UnityAdsMgr, and the banner and box (cube) ads of the chosen mode.
/// </summary>
public class AdsManager : MonoSingleton<AdsManager>
{
    /// <summary>
    /// Chosen once by Init; AdsSHowHide branches on it to reach the manager that Init added, so it
    /// needs Init to have run first.
    /// </summary>
    private AdsMode adsMode;

    public void Init(AdsMode mode)
    {
        adsMode = mode;
        gameObject.AddComponent<UnityAdsMgr>();
        if (adsMode == AdsMode.GoogleMobileAds)
        {
            gameObject.AddComponent<GoogleMobileAdsMgr>().Init();
        }
        else
        {
            // Any mode other than GoogleMobileAds uses GDTAdsMgr, which matches the else branch of
            // AdsSHowHide.
            gameObject.AddComponent<GDTAdsMgr>().Init();
        }
    }

    /// <summary>
    /// Every ad type other than banner counts as the box ad: BoxViewShowHide with Google ads, the
    /// cube ad otherwise. isOn true shows the ad and false hides it.
    /// </summary>
    public void AdsSHowHide(AdsType adsType, bool isOn)
    {
        if (adsMode == AdsMode.GoogleMobileAds)
        {
            if (adsType == AdsType.banner)
            {
                GoogleMobileAdsMgr.Instance.BannerViewShowHide(isOn);
            }
            else
            {
                GoogleMobileAdsMgr.Instance.BoxViewShowHide(isOn);
            }
        }
        else if (adsType == AdsType.banner)
        {
            if (isOn) GDTAdsMgr.Instance.ShowBannerAd();
            else GDTAdsMgr.Instance.HideBannerAd();
        }
        else
        {
            if (isOn) GDTAdsMgr.Instance.ShowCubeAd();
            else GDTAdsMgr.Instance.HideCubeAd();
        }
    }
}
