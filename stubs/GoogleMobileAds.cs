// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds, GoogleMobileAds.Api): views and
// interstitials load at once, and a view writes when it is shown or hidden, with its ad unit id. No
// ad service is reached.
using System;

namespace GoogleMobileAds
{
    /// <summary>The SDK's entry point; the game only names its namespace.</summary>
    public static class MobileAds { }
}

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Bottom, Center }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(), MediumRectangle = new AdSize(), IABBanner = new AdSize(), Leaderboard = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        readonly string adUnitId;
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request)
        {
            if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
        }
        public void Show() { Console.WriteLine("BannerView.Show: " + adUnitId); }
        public void Hide() { Console.WriteLine("BannerView.Hide: " + adUnitId); }
        public void Destroy() { }
    }

    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        bool loaded;
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request)
        {
            loaded = true;
            if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
        }
        public bool IsLoaded() { return loaded; }
        public void Show()
        {
            if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
        }
        public void Destroy() { }
    }
}
