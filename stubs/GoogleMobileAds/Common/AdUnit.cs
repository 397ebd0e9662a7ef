// Stand-in for the Google Mobile Ads plug-in's shared part (GoogleMobileAds.Common): what its banner
// and interstitial stand-ins share. No ad network is reached: a unit with an id loads, an empty id
// fails to load, and only a loaded ad shows.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public abstract class AdUnit
    {
        protected readonly string adUnitId;
        protected bool loaded;

        protected AdUnit(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = !string.IsNullOrEmpty(adUnitId);
        }

        protected void Print(string what, object where)
        {
            Console.WriteLine("AdMob " + GetType().Name + " " + adUnitId + " " + what + " " + where);
        }
    }
}
