// Stand-in for the MoPub ad plugin: no ad network. It keeps which interstitials are loaded and
// whether the banner is up or hidden, prints a shown ad or a banner change, and prints its log
// lines once showLogs(true) is called.
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition { BOTTOM_CENTER }

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnGameOverId = "gameover";
	public static string _interstitialOnPauseRestart = "pauserestart";
	public static string _interstitialOnPauseReturn = "pausereturn";

	static HashSet<string> loaded = new HashSet<string>();
	static string banner = "none";
	static bool logs;

	public static void showLogs(bool show)
	{
		logs = show;
		Log("logs on");
	}

	public static void loadAd(string adUnit)
	{
		loaded.Add(adUnit);
		Log("loaded " + adUnit);
	}

	// An interstitial shows once for each load.
	public static void showAd(string adUnit)
	{
		if (loaded.Remove(adUnit))
			Debug.Log("ad shown: " + adUnit);
		else
			Log(adUnit + " is not loaded");
	}

	public static void initBanner(string adUnit, MoPubAdPosition position)
	{
		Banner("up at " + position);
	}

	public static void hideBanner()
	{
		if (banner != "none")
			Banner("hidden");
	}

	public static void destroyBanner()
	{
		Banner("none");
	}

	static void Banner(string state)
	{
		if (banner != state)
			Debug.Log("banner: " + state);
		banner = state;
	}

	static void Log(string line)
	{
		if (logs)
			Debug.Log("MoPub: " + line);
	}
}
