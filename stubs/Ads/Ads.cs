// Stand-ins for the ad networks: the AdColony video SDK and CommonAdsManager, the interstitial
// networks' front. Not their code; plain replacements that show nothing and write what they
// would show.
using System;
using UnityEngine;

public enum ADCVideoZoneType
{
    Interstitial,
    Rewarded
}

public static class AdColony
{
    private static string[] _zoneIds = new string[0];

    public static void Configure(string version, string appId, string[] zoneIds)
    {
        _zoneIds = zoneIds;
    }

    /// <summary>True for a configured zone only.</summary>
    public static bool IsVideoAvailable(string zoneId)
    {
        return Array.IndexOf(_zoneIds, zoneId) >= 0;
    }

    public static bool ShowVideoAd(string zoneId)
    {
        Debug.Log("AdColony video played in zone " + zoneId);
        return true;
    }
}

public class CommonAdsManager
{
    private static CommonAdsManager _instance;

    public static CommonAdsManager Instance
    {
        get { return _instance ?? (_instance = new CommonAdsManager()); }
    }

    public bool ShowInterstitial()
    {
        Debug.Log("Interstitial shown");
        return true;
    }
}
