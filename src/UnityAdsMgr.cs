/*
 * Starts Unity Ads with the Android game ID and plays the rewardedVideo placement on request. A
 * finished video unlocks help for the current level: the hint first, then the answer on a later
 * reward. The change is saved through DataManage and reported through showResultEvent. Skipped or
 * failed views grant nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class UnityAdsMgr : MonoBehaviour
{
    public static UnityAdsMgr Instance;
    public CallBack showResultEvent;  //播放视频结束后的回调

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void OnDestroy()
    {
        Instance = null;
    }

    void Start()
    {
        //广告id
        string gameID = UtilPath.unityAdsAndroidId;
        Advertisement.Initialize(gameID);//输入iosID或者AndroidID
    }

    //点击提示
    public void OnClick()
    {
        // If no ad is ready, the click does nothing.
        if (Advertisement.IsReady("rewardedVideo"))//判断是否有广告
        {
            UnityAdsRewardAd("rewardedVideo");
        }
    }

    /// <summary>
    /// 显示rewardedVideo 播放完之后奖励
    /// </summary>
    public void UnityAdsRewardAd(string zone)
    {
        if (Advertisement.IsReady(zone))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;//定义一个回调
            Advertisement.Show(zone, options);//播放广告

        }
    }
    /// <summary>
    /// 允许观看后的回调
    /// </summary>
    /// <param name="result">返回值, 完毕后/失败/跳过</param>
    public void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                FinishedUnityAds();
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }

    /// <summary>
    /// 完成观看
    /// </summary>
    public void FinishedUnityAds()
    {
        // Assumes levelList holds an entry whose id equals GameController.Instance.CurLevel.
        LevelData data = DataManage.Instance.levelList.Find(p => p.id == GameController.Instance.CurLevel);
        // Escalates one step per reward. If hint is false it becomes true, and if hint is already
        // true the answer is unlocked.
        if(data.hint){
            data.answer = true;
        }else{
            data.hint = true;
        }
        DataManage.Instance.SetLevelData(data);
        // Fired only after the level data is saved, and skipped when nothing is subscribed.
        if (showResultEvent != null)
        { showResultEvent(); }
    }
}
