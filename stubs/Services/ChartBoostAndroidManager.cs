// Stand-in for the Chartboost ads plugin's message receiver (ChartBoostAndroidManager) and its events.
using System;
using UnityEngine;

public class ChartBoostAndroidManager : MonoBehaviour
{
	public static event Action<string> didFailToLoadInterstitialEvent;
	/// <summary>
	/// No method raises this event or any below it; only the fail-to-load event fires here.
	/// </summary>
	public static event Action<string> didCacheInterstitialEvent;
	public static event Action<string> didFinishInterstitialEvent;
	public static event Action<string> didShowInterstitialEvent;
	public static event Action didFailToLoadMoreAppsEvent;
	public static event Action<string> didFinishMoreAppsEvent;
	public static event Action didCacheMoreAppsEvent;
	public static event Action didCloseMoreAppsEvent;
	public static event Action didShowMoreAppsEvent;

	internal static void RaiseFailToLoadInterstitial(string location)
	{
		if(didFailToLoadInterstitialEvent != null)
			didFailToLoadInterstitialEvent(location);
	}
}
