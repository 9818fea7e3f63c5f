/*
 * Shows a full-screen ad through a singleton that is created on first use, at most once every 600
 * seconds unless the call is forced. Each attempt puts the video providers, and the interstitial
 * providers unless videoOnly is set, into a RandomArray. It calls Mix, then calls the providers in
 * order until one returns true. Only a success restarts the 600-second wait.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class InterstitialAdManager
{
	private const float ShowMinTime = 600f;
	private float _nextTime;

	private readonly List<Func<bool>> _bannerDelegates = new List<Func<bool>>();
	private readonly List<Func<bool>> _videoDelegates = new List<Func<bool>>();

	private static InterstitialAdManager _instance;

	private InterstitialAdManager()
	{
		// The first window also opens 600 seconds after the instance is created, so an unforced
		// call before then shows nothing.
		_nextTime = Time.time + ShowMinTime;

		_videoDelegates.Add(VideoAdManager.ShowAd);
		_bannerDelegates.Add(CommonAdsManager.Instance.ShowInterstitial);
	}

	private static InterstitialAdManager Instance
	{
		get { return _instance ?? (_instance = new InterstitialAdManager()); }
	}

	private bool Show(bool forceShow, bool videoOnly)
	{
		if (_nextTime < Time.time || forceShow)
		{
			if (ShowAnyInterstitial(videoOnly))
			{
				_nextTime = Time.time + ShowMinTime;
				return true;
			}
		}
		return false;
	}

	private bool ShowAnyInterstitial(bool videoOnly)
	{
		var combinedDelegates = new List<Func<bool>>();
		combinedDelegates.AddRange(_videoDelegates);
		if (!videoOnly) combinedDelegates.AddRange(_bannerDelegates);

		var randomArray = new RandomArray<Func<bool>>();
		foreach (Func<bool> del in combinedDelegates)
		{
			randomArray.Add(del);
		}
		randomArray.Mix();

		for (int i = 0; i < randomArray.Count; i++)
		{
			if (randomArray.Get(i)())
			{
				return true;
			}
		}
		return false;
	}

	public static bool ShowAd(bool forceShow = false, bool videoOnly = false)
	{
		return Instance.Show(forceShow, videoOnly);
	}
}
