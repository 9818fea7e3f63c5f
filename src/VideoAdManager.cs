/*
 * Stores one AdColony zone at Init and plays a video only when AdColony reports one is available.
 * It returns false if Init never ran or no video is ready.
 */
using UnityEngine;

public static class VideoAdManager
{
	private static string _zoneId;

	public static void Init(string appId, string zoneId)
	{
		_zoneId = zoneId;
		AdColony.Configure("1.0", appId, new[] { _zoneId });
	}

	public static bool ShowAd()
	{
		if (_zoneId == null)
		{
			Debug.Log("AdColony: zone id is not specified!");
			return false;
		}

		Debug.Log("AdColony: show interstitial");
		if (AdColony.IsVideoAvailable(_zoneId))
		{
			return AdColony.ShowVideoAd(_zoneId);
		}
		else
		{
			Debug.Log("AdColony: not available!");
			return false;
		}
	}
}
