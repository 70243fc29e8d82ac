// Stand-in for the Unity Ads SDK, not its code: no ad can be had here, so an ad is ready only when a
// test's own call sets it; each show logs one line naming the network and the call.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool available;

		public static bool IsReady()
		{
			return available;
		}

		public static void Show()
		{
			Debug.Log("Unity Ads: Advertisement.Show");
		}
	}
}
