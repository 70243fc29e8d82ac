using System;

namespace GoogleMobileAds.Api
{
    using UnityEngine;
    // Defines the event data for when a CustomNativeTemplateAd is received.
    public class CustomNativeEventArgs : System.EventArgs
    {
        /// <summary>
        /// The received ad, handed to handlers through the event data.
        /// </summary>
        public CustomNativeTemplateAd nativeAd { get; set; }
    }
}
