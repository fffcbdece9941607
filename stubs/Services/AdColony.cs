// Stand-in for the AdColony video ads plugin (AdColony): no video is ever available.
using UnityEngine;

public static class AdColony
{
	public delegate void VideoStartedDelegate();
	public delegate void VideoFinishedDelegate(bool ad_shown);

	public static VideoStartedDelegate OnVideoStarted;
	public static VideoFinishedDelegate OnVideoFinished;

	public static bool IsV4VCAvailable(string zoneId)
	{
		return false;
	}

	public static void ShowV4VC(bool showPrePopup)
	{
		Debug.Log("AdColony: no video to show");
	}
}
