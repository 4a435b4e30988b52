// Stand-in for the ad network. No ads are served: each call prints what the player would see, an
// interstitial shows only once one is loaded, and a rewarded video always plays to the end.
using UnityEngine;

public static class AdNetwork
{
	public static bool interstitialLoaded;

	public static void LoadInterstitial(int index)
	{
		interstitialLoaded = true;
		Debug.Log("[ads] interstitial " + index + " loaded");
	}

	public static bool ShowInterstitial(string placement)
	{
		Debug.Log("[ads] " + (interstitialLoaded ? "interstitial shown: " : "no interstitial loaded: ") + placement);
		bool shown = interstitialLoaded;
		interstitialLoaded = false;
		return shown;
	}

	/// <summary>True when the video was watched to the end.</summary>
	public static bool ShowRewardedVideo(string reward)
	{
		Debug.Log("[ads] rewarded video watched: " + reward);
		return true;
	}
}
