using System;

namespace GoogleMobileAds.Api
{
    using UnityEngine;

    // Defines the event data for AdView FailedToLoad events.
    public class AdFailedToLoadEventArgs : System.EventArgs
    {
        /// <summary>
        /// Failure description passed to handlers of AdView FailedToLoad events.
        /// </summary>
        public string Message { get; set; }
    }
}
