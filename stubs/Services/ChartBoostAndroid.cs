// Stand-in for the Chartboost ads plugin (ChartBoostAndroid): no ad is ever loaded or shown.
using UnityEngine;

public static class ChartBoostAndroid
{
	public static void init(string appId, string appSignature)
	{
		Debug.Log("Chartboost: init");
	}

	public static void onStart()
	{
	}

	// The service has no ad to give, so the request fails as it would with an empty inventory.
	public static void cacheInterstitial(string location)
	{
		ChartBoostAndroidManager.RaiseFailToLoadInterstitial(location);
	}

	public static void showInterstitial(string location)
	{
		Debug.Log("Chartboost: no interstitial to show for " + location);
		ChartBoostAndroidManager.RaiseFailToLoadInterstitial(location);
	}
}
