using System;

namespace GoogleMobileAds.Api
{
    // Represents the event data for the AdFailedToLoad event.
    public class AdFailedToLoadEventArgs : EventArgs
    {
        // Represents the reason the ad failed to load.
        public string Message { get; set; }
    }
}
