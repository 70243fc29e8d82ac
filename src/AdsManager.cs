using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Shows the menu's ads: an AdMob interstitial before a level and a StartApp ad when a level panel
/// closes. Made on first use, on a GameObject of its own that is kept across scene loads.
/// </summary>
public class AdsManager : MonoBehaviour 
{
	// AdMob ad unit of the interstitial.
	public string interstitialId;

	private InterstitialAd interstitial;
	private static AdsManager instance;

	public static AdsManager Instance
	{
		get
		{
			if(!instance)
			{
				GameObject adsObject = new GameObject("AdsManager");
				DontDestroyOnLoad(adsObject);
				instance = adsObject.AddComponent<AdsManager>();
			}
			return instance;
		}
	}

	void Awake()
	{
		RequestInterstitial();
	}

	void RequestInterstitial()
	{
		interstitial = new InterstitialAd(interstitialId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	/// <summary>
	/// Shows the interstitial when one has loaded, then requests the next.
	/// </summary>
	public void ShowInterstitial()
	{
		if(interstitial.IsLoaded())
		{
			interstitial.Show();
			RequestInterstitial();
		}
	}

	public void ShowStartApp()
	{
		StartApp.StartAppWrapper.showAd();
		StartApp.StartAppWrapper.loadAd();
	}
}
