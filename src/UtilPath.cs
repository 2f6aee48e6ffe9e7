/*
 * Holds shared static strings: config file paths under persistent storage, resource folder
 * prefixes, store links, ad unit IDs and Unity Ads game IDs. C# runs static initializers in
 * declaration order, so ConfigFolderPath must stay above the paths built from it. Moved below
 * them, it would still be null there, and audioConfigPath would come out as just Audio.json.
 */
using UnityEngine;

public class UtilPath
{
    /// <summary>
    /// Evaluated once when the class is first used; the trailing slash lets file names be appended
    /// directly.
    /// </summary>
    public static string ConfigFolderPath = Application.persistentDataPath + "/config/";
    public static string audioConfigPath = ConfigFolderPath + "Audio.json";
    public static string setConfigPath = ConfigFolderPath + "Set.json";
    public static string levelConfigPath = ConfigFolderPath + "Level.json";
    public static string collectConfigPath = ConfigFolderPath + "Collect.json";
    //图片文件地址
    public static string frameLv = "Lv_";
    public static string collect = "Collect/";
    public static string level = "Level/";
    public static string goods = "Goods/";
    public static string lang = "Langs/";
    public static string hint = "Hint/";
    public static string over = "Over/";
    public static string com = "Com/";

    public static string iosFavoURL = "itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID?action=write-review";
    public static string androidFavoURL = "https://play.google.com/store/apps/details?id=com.example.game";
    /// <summary>
    /// These two end with an id prefix, so an app id is appended when they are used.
    /// </summary>
    public static string iosOtherURL = "https://itunes.apple.com/app/id";
    public static string androidOtherURL = "https://play.google.com/store/apps/details?id=";
    public static string iosMoreURL = "https://itunes.apple.com/developer/idYOUR_IOS_DEVELOPER_ID";
    public static string androidMoreURL = "https://play.google.com/store/apps/dev?id=YOUR_ANDROID_DEVELOPER_ID";

    public static string iosBannerAdId = "YOUR_IOS_BANNER_AD_UNIT_ID";
    public static string iosInterstitialAdId = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
    public static string iosBoxAdId = "YOUR_IOS_BOX_AD_UNIT_ID";



    /// <summary>
    /// Read by GoogleMobileAdsMgr.Init; unityAdsAndroidId below is read by UnityAdsMgr.Start.
    /// </summary>
    public static string androidBannerAdId = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
    public static string androidInterstitialAdId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
    public static string androidBoxAdId = "YOUR_ANDROID_BOX_AD_UNIT_ID";

    public static string unityAdsIosId = "YOUR_UNITY_ADS_IOS_GAME_ID";
    public static string unityAdsAndroidId = "YOUR_UNITY_ADS_ANDROID_GAME_ID";
}
