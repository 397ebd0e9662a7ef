// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): the calls AdsManager and
// InitializeAds make, printing what would be shown or hidden. No ad network is reached.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            Console.WriteLine("AdMob initialized for app " + appId);
        }
    }

    public class CustomNativeTemplateAd
    {
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        TopLeft,
        TopRight
    }

    public class BannerView : AdUnit
    {
        private readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId)
        {
            this.position = position;
        }

        public void Show()
        {
            if (loaded)
            {
                Print("shown at", position);
            }
        }

        public void Hide()
        {
            if (loaded)
            {
                Print("hidden at", position);
            }
        }
    }

    /// <summary>
    /// Shows once: after Show it is no longer loaded.
    /// </summary>
    public class InterstitialAd : AdUnit
    {
        public InterstitialAd(string adUnitId) : base(adUnitId)
        {
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Print("shown", "full screen");
            }
        }

        public void Destroy()
        {
            loaded = false;
            Print("hidden from", "full screen");
        }
    }
}
