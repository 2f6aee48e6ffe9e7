/// <summary>
/// 广告平台
/// </summary>
public enum AdsMode
{
    GoogleMobileAds,
    GDT,
}
