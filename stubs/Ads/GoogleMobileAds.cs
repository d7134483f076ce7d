// Stand-in for Google's AdMob plugin (GoogleMobileAds.Api): no ad ever loads; LoadAd reports the
// failure at once through the subscribed OnAdFailedToLoad handler, IsLoaded is false, Show does
// nothing, OnAdLoaded / OnUserEarnedReward / OnAdClosed never fire. Only the members NJAdScript uses.
using System;

namespace GoogleMobileAds.Api
{
    public class InitializationStatus { }

    public static class MobileAds
    {
        public static void Initialize(Action<InitializationStatus> initCompleteAction)
        {
            if (initCompleteAction != null) initCompleteAction(new InitializationStatus());
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddKeyword(string keyword) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class Reward : EventArgs
    {
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { TopLeft }

    internal static class NoFill
    {
        internal static readonly AdFailedToLoadEventArgs Args = new AdFailedToLoadEventArgs();
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
        // Never fires: no banner ever loads.
        public event EventHandler<EventArgs> OnAdLoaded { add { } remove { } }
        public void LoadAd(AdRequest request) { }
        public void Hide() { }
        public void Show() { }
        public void Destroy() { }
    }

    public class InterstitialAd
    {
        public InterstitialAd(string adUnitId) { }
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public void LoadAd(AdRequest request)
        {
            var handler = OnAdFailedToLoad;
            if (handler != null) handler(this, NoFill.Args);
        }
        public bool IsLoaded() { return false; }
        public void Show() { }
        public void Destroy() { }
    }

    public class RewardedAd
    {
        public RewardedAd(string adUnitId) { }
        // Never fire: no rewarded ad is ever shown.
        public event EventHandler<Reward> OnUserEarnedReward { add { } remove { } }
        public event EventHandler<EventArgs> OnAdClosed { add { } remove { } }
        public event EventHandler<EventArgs> OnAdFailedToShow { add { } remove { } }
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public void LoadAd(AdRequest request)
        {
            var handler = OnAdFailedToLoad;
            if (handler != null) handler(this, NoFill.Args);
        }
        public bool IsLoaded() { return false; }
        public void Show() { }
    }
}
