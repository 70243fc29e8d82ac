using System;

namespace GoogleMobileAds.Api
{
    // Represents a reward given to a user.
    public class Reward : System.EventArgs
    {
        /// <summary>
        /// Type names the reward; Amount says how much is granted.
        /// </summary>
        public string Type { get; set; }

        public double Amount { get; set; }
    }
}
