// Stand-in for the Flurry analytics plugin (FlurryAndroid): the session start and end go to the log.
using UnityEngine;

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey, bool enableTestAds, bool enableLogging)
	{
		Debug.Log("Flurry: session started");
	}

	public static void onEndSession()
	{
		Debug.Log("Flurry: session ended");
	}
}
