// Stand-in for the ad network (not the service): logs what it shows and plays a rewarded video
// to its end, then calls back.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdNetwork
{
	public static readonly List<string> shown = new List<string>();

	public static void ShowBanner() { Show("banner"); }
	public static void ShowInterstitial() { Show("interstitial"); }

	public static void ShowRewardedVideo(Action onWatched)
	{
		Show("rewarded video");
		onWatched();
	}

	static void Show(string ad)
	{
		shown.Add(ad);
		Debug.Log("Ad shown: " + ad);
	}
}
