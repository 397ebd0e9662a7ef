using System;

namespace GoogleMobileAds.Api
{
    // Represents the reward a user earns when interacting with a video ad during
    // a video ad playback.
    public class Reward : EventArgs
    {
        // The reward type.
        public string Type { get; set; }

        // The reward amount.
        public double Amount { get; set; }
    }
}
