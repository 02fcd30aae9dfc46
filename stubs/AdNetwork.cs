// Stand-in for the ad network's SDK: no ad is fetched; each call prints what a device would show.
// The rewarded video reports that it was watched, unless a test has made no video be ready.
using System;

public static class AdNetwork
{
	internal static bool videoReady = true;

	public static void ShowBanner()
	{
		Console.WriteLine("[ad] banner shown");
	}

	public static void HideBanner()
	{
		Console.WriteLine("[ad] banner hidden");
	}

	public static void ShowInterstitial(string placement)
	{
		Console.WriteLine("[ad] interstitial " + placement);
	}

	/// <summary>
	/// False when no video is ready; else plays it and calls onWatched.
	/// </summary>
	public static bool ShowRewardedVideo(Action onWatched)
	{
		if (!videoReady)
			return false;
		Console.WriteLine("[ad] rewarded video watched");
		onWatched();
		return true;
	}
}
