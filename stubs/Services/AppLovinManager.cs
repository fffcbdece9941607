// Stand-in for the AppLovin ads plugin (AppLovinManager): no ad is shown and no reward is given.
using UnityEngine;

public static class AppLovinManager
{
	public static void showInterstitialAd()
	{
		Debug.Log("AppLovin: no interstitial to show");
	}

	public static void showRewardedInterstitialAd()
	{
		Debug.Log("AppLovin: no rewarded video to show");
	}
}
