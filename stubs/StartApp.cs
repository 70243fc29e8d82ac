// Stand-in for the StartApp ad SDK, not its code: no ad can be had here; each show or load logs one
// line naming the network and the call.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void showAd()
		{
			Debug.Log("StartApp: StartAppWrapper.showAd");
		}

		public static void loadAd()
		{
			Debug.Log("StartApp: StartAppWrapper.loadAd");
		}
	}
}
