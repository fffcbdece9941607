// Stand-in for the Google Play expansion-file downloader plugin (GooglePlayDownloader): the game's data is installed.
using System.IO;
using UnityEngine;

public static class GooglePlayDownloader
{
	public static string PublicKey;

	public static void Initialize()
	{
		Debug.Log("GooglePlayDownloader: initialized");
	}

	public static string GetExpansionFilePath()
	{
		return Path.Combine(System.AppContext.BaseDirectory, "obb");
	}

	public static string GetMainOBBPath(string expansionFilePath)
	{
		if(expansionFilePath == null)
			return null;
		return Path.Combine(expansionFilePath, "main.obb");
	}

	public static void FetchOBB()
	{
	}

	public static int GetDownloadState()
	{
		// 5: download completed.
		return 5;
	}
}
