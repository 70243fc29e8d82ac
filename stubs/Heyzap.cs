// Stand-in for the Heyzap ad SDK, not its code: no ad can be had here, so an ad is available only when
// a test's own call sets it; each show logs one line naming the network and the call.
using UnityEngine;

namespace Heyzap
{
	public static class HZVideoAd
	{
		public static bool available;

		public static bool IsAvailable()
		{
			return available;
		}

		public static void Show()
		{
			Debug.Log("Heyzap: HZVideoAd.Show");
		}
	}

	public static class HZInterstitialAd
	{
		public static bool available;

		public static bool IsAvailable()
		{
			return available;
		}

		public static void Show()
		{
			Debug.Log("Heyzap: HZInterstitialAd.Show");
		}
	}
}
