/*
 * Builds a splash object with the downloader, resolution and logo components. The test then steps
 * frames to check the start count, screen width, logo fade, the load of level 3 ("mainmenu") and
 * the saved start count.
 */
using UnityEngine;
using Xunit;

public class StartupTests : GameTest
{
	[Fact]
	public void J1_SplashCountsTheStartFadesTheLogosAndLoadsLevel3()
	{
		GameObject splash = new GameObject("Splash");
		UITexture logo = Make<UITexture>("Logo", splash.transform);
		splash.AddComponent<GoogleDownloaderInit>();
		splash.AddComponent<Init_Resolution>();
		splash.AddComponent<TELBELOR_LogosAnimation>();

		EngineLoop.Frame();
		Assert.Equal(1, Profile.timesStarted);
		Assert.Equal(1280, Screen.width);

		// After 20 frames the logo is only partly faded and level 3 is not loaded yet. RunUntil
		// allows up to 300 frames for the load, which destroys the splash.
		EngineLoop.Run(20);
		Assert.InRange(logo.alpha, 0.5f, 1f);
		Assert.NotEqual(3, Application.loadedLevel);

		Assert.True(EngineLoop.RunUntil(() => Application.loadedLevel == 3, 300));
		Assert.Equal("mainmenu", Application.loadedLevelName);
		Assert.True(splash == null);
		Assert.NotNull(GM);
		PlayerProfile saved = Saved();
		Assert.Equal(1, saved.timesStarted);
	}
}
