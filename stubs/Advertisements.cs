// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): ready once initialized, and a shown
// ad, written to the console, reports that it was watched to the end. No ad service is reached.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool initialized;
        public static void Initialize(string gameId) { initialized = true; }
        public static bool IsReady(string placementId) { return initialized; }
        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("Advertisement.Show: " + placementId);
            if (showOptions.resultCallback != null) showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
