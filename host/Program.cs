// The start: does the engine's part for the first scene and no more. It creates the game manager and the
// splash screen, runs frames, prints each loaded level with the texts of its active labels, and ends once the
// splash has loaded level 3.
using System;
using UnityEngine;

static class Program
{
	static int Main()
	{
		EngineLoop.LevelNames = new string[] { "splash", "", "", "mainmenu" };

		new GameObject("TELBELOR_GameManager").AddComponent<TELBELOR_GameManager>();

		GameObject splash = new GameObject("Splash");
		foreach (string logo in new string[] { "Logo_Publisher", "Logo_Studio" })
		{
			GameObject child = new GameObject(logo);
			child.transform.parent = splash.transform;
			child.AddComponent<UITexture>();
		}
		splash.AddComponent<GoogleDownloaderInit>();
		splash.AddComponent<Init_Resolution>();
		splash.AddComponent<TELBELOR_QualitySettingsManager>();
		splash.AddComponent<TELBELOR_LogosAnimation>();

		PrintLevel("level 0: splash");
		EngineLoop.Frame();
		Console.WriteLine("times started: " + TELBELOR_GameManager.Instance.m_playerProfile.timesStarted);

		int printed = 0;
		bool loaded = EngineLoop.RunUntil(() =>
		{
			for (; printed < EngineLoop.LoadedLevels.Count; printed++)
			{
				PrintLevel("level " + Application.loadedLevel + ": " + EngineLoop.LoadedLevels[printed]);
			}
			return Application.loadedLevel == 3;
		}, 30 * 60);
		return loaded ? 0 : 1;
	}

	static void PrintLevel(string title)
	{
		Console.WriteLine(title);
		foreach (GameObject go in EngineLoop.SceneObjects())
		{
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && go.activeInHierarchy)
			{
				Console.WriteLine("  " + label.text);
			}
		}
	}
}
