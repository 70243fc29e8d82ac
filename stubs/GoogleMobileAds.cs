// Stand-in for the Google Mobile Ads (AdMob) SDK, not its code: no ad can be had here, so an
// interstitial is loaded only when a test's own call sets it; each show or load logs one line naming
// the network and the call.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		public static bool available;
		string adUnitId;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			Debug.Log("AdMob: InterstitialAd.LoadAd " + adUnitId);
		}

		public bool IsLoaded()
		{
			return available;
		}

		public void Show()
		{
			Debug.Log("AdMob: InterstitialAd.Show " + adUnitId);
		}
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

	// Only its name is used, by CustomNativeEventArgs.
	public class CustomNativeTemplateAd
	{
	}
}
