/*
 * Checks the menu scripts through whole scenarios. Each test builds the objects a script needs,
 * sets profile fields before building so the script's start-up code reads them, then steps frames,
 * touches, clicks and key presses and asserts on object state, the profile and the logged text.
 * The constructor sends console output into a string writer, so lines the scripts and the service
 * replacements log can be searched with Assert.Contains. Dispose restores the earlier writer and
 * clears the two environment variables some tests set to control the login name and reachability.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static MenuScene;

public class MenuTests : GameTest, IDisposable
{
	// What the scripts and the service stand-ins logged with Debug.Log.
	readonly StringWriter m_out = new StringWriter();
	/// <summary>
	/// The writer that was current before the test, kept so Dispose can put it back; without it,
	/// all later output would keep landing in this test's buffer.
	/// </summary>
	readonly TextWriter m_stdout = Console.Out;

	public MenuTests()
	{
		// Redirected before anything else runs, so even the logout below is captured.
		Console.SetOut(m_out);
		// Every test starts logged out; the login and offline tests assert on the change from that
		// state.
		FBManager.Instance.Logout();
	}

	/// <summary>
	/// The class lists IDisposable itself, so the interface call reaches this method rather than
	/// the hidden base one; this method calls the base last, after its own cleanup.
	/// </summary>
	public new void Dispose()
	{
		Console.SetOut(m_stdout);
		// Environment variables are process-wide, so both are cleared here or the offline setting
		// and the login name would carry over into other tests.
		Environment.SetEnvironmentVariable("INTERNET_REACHABLE", null);
		Environment.SetEnvironmentVariable("FB_USER_NAME", null);
		base.Dispose();
	}

	/// <summary>
	/// Builds the main menu handler with four buttons and eight image objects; the third argument
	/// of Go is the active flag, so odd images (1, 3, 5, 7) start shown and even ones hidden, and
	/// the tests check that the script flips them.
	/// </summary>
	static SCR_MainMenuButtonsHandler MainMenu()
	{
		return Build<SCR_MainMenuButtonsHandler>("MainMenu", m =>
		{
			m.SurvivalButton = Button("Survival").GetComponent<UIButton>();
			m.StatsButton = Button("Stats").GetComponent<UIButton>();
			m.StoreButton = Button("Store").GetComponent<UIButton>();
			m.CustomButton = Button("Custom").GetComponent<UIButton>();
			m.imageButtons = new GameObject[8];
			for (int i = 0; i < 8; i++)
				m.imageButtons[i] = Go("Image" + i, null, i % 2 == 1);
		});
	}

	/// <summary>
	/// One frame after the load lets the new scene's scripts run once before the caller asserts.
	/// </summary>
	static void LoadLevel(string name)
	{
		Application.LoadLevel(name);
		EngineLoop.Frame();
	}

	[Fact]
	public void J2_MainMenuLocksButtonsUntilTutorialAndMissions()
	{
		// passedTutorial, next mission -> Stats, Custom and Store, Survival open
		int[,] cases = { { 0, 1, 0, 0, 0 }, { 0, 7, 0, 0, 0 }, { 1, 1, 1, 0, 0 }, { 1, 2, 1, 1, 0 }, { 1, 5, 1, 1, 0 }, { 1, 6, 1, 1, 1 } };
		// Each row is a fresh menu built after the profile is set. Row {1, 2, 1, 1, 0}: tutorial
		// passed and next mission 2 opens Stats, Custom and Store but not Survival; Survival first
		// opens at mission 6. Row {0, 7, 0, 0, 0} shows that an unfinished tutorial keeps
		// everything locked whatever the mission.
		for (int c = 0; c < cases.GetLength(0); c++)
		{
			Profile.passedTutorial = cases[c, 0];
			Profile.nextMissionNum = cases[c, 1];
			SCR_MainMenuButtonsHandler menu = MainMenu();
			EngineLoop.Frame();
			string at = "case " + c;
			Assert.True((cases[c, 2] == 1) == menu.StatsButton.isEnabled, at);
			Assert.True((cases[c, 3] == 1) == menu.CustomButton.isEnabled, at);
			Assert.True((cases[c, 3] == 1) == menu.StoreButton.isEnabled, at);
			// For an open row image 2 must be shown and image 3 hidden; for a locked row this
			// combined condition must be false.
			Assert.True((cases[c, 3] == 1) == menu.imageButtons[2].activeSelf && menu.imageButtons[3].activeSelf != menu.imageButtons[2].activeSelf, at);
			Assert.True((cases[c, 4] == 1) == menu.SurvivalButton.isEnabled, at);
			Assert.True((cases[c, 4] == 1) == menu.imageButtons[0].activeSelf, at);
			// The career glow is expected only while the tutorial is not passed.
			Assert.True((cases[c, 0] == 0) == menu.CareerButtonGlow.activeSelf, at);
		}
	}

	/// <summary>
	/// The handler is given three prefab paths; the test below expects the Gipsy Danger choice to
	/// load the last one, under the model holder.
	/// </summary>
	static SCR_MainMenuJaegersHandler JaegerPreview(TweenAlpha background)
	{
		return Build<SCR_MainMenuJaegersHandler>("Jaegers", h =>
		{
			h.prefabPath = new string[] { "PFB_Coyote_GUI", "PFB_Crimson_GUI", "PFB_gipsy_GUI" };
			h.m_backgroundAlpha = background;
			h.m_jaegerModel = Go("JaegerModel", h.transform);
		});
	}

	/// <summary>
	/// One touch with finger id 1 per call, followed by a frame so the scripts' Update reads it.
	/// </summary>
	static void Touch(Vector2 position, TouchPhase phase)
	{
		Input.SetTouches(new Touch { fingerId = 1, position = position, phase = phase });
		EngineLoop.Frame();
	}

	[Fact]
	public void J2_SelectedRobotPreviewLoadsAndDragSpins()
	{
		TweenAlpha background = Go("Background").AddComponent<TweenAlpha>();
		background.enabled = false;
		Profile.passedTutorial = 1;
		Profile.jaegerSelected = (int)TELBELOR_GameManager.PlayerType.GipsyDanger;
		SCR_MainMenuJaegersHandler preview = JaegerPreview(background);
		EngineLoop.Frame();
		Transform holder = preview.m_jaegerModel.transform;
		Assert.Equal(1, holder.childCount);
		Transform model = holder.GetChild(0);
		Assert.Equal("PFB_gipsy_GUI", model.name);
		// Loading the model is expected to set the background alpha to 0.2.
		Assert.Equal(0.2f, background.alpha, 3);

		// A drag to the right turns it the other way round; let go, it eases back to face 180.
		Touch(new Vector2(400, 300), TouchPhase.Began);
		Touch(new Vector2(440, 300), TouchPhase.Moved);
		// A 40-pixel move to the right leaves the model at y 320, away from its resting 180.
		Assert.Equal(320f, model.localEulerAngles.y, 1);
		Touch(new Vector2(440, 300), TouchPhase.Ended);
		// Touches are cleared so later frames see no finger down; 30 frames are given for the ease
		// back.
		Input.SetTouches();
		EngineLoop.Run(30);
		Assert.Equal(180f, model.localEulerAngles.y, 1);

		// No robot chosen yet (999): nothing to show.
		Profile.jaegerSelected = 999;
		// With no robot chosen a null background is passed in, and the handler must cope with it
		// and add no child.
		SCR_MainMenuJaegersHandler empty = JaegerPreview(null);
		EngineLoop.Frame();
		Assert.Equal(0, empty.m_jaegerModel.transform.childCount);
	}

	[Fact]
	public void J2_OneMusicObjectLastsAcrossMenuScenesOnly()
	{
		LoadLevel("splash");
		// The music object is made on the splash level so it exists before the first menu loads.
		SCR_MusicManager music = Build<SCR_MusicManager>("Music", m => m.gameObject.AddComponent<AudioSource>());
		LoadLevel("mainmenu");
		// UnityEngine.Object overloads ==, so a destroyed component compares equal to null while
		// the C# reference stays; that is why these checks use != null and == null rather than
		// Assert.NotNull.
		Assert.True(music != null);
		// The menu's own music object goes at once: one track plays.
		SCR_MusicManager copy = Build<SCR_MusicManager>("Music", m => m.gameObject.AddComponent<AudioSource>());
		EngineLoop.Frame();
		// A second music object built in the menu is gone after one frame, leaving the first as
		// the only player.
		Assert.True(copy == null);
		LoadLevel("shatterdome");
		Assert.True(music != null);

		// A battle level ends it: the object is destroyed and the game manager reports no music
		// playing.
		LoadLevel("Sydney_1");
		EngineLoop.Frame();
		Assert.True(music == null);
		Assert.False(GM.isMusicPlaying);
		// The next menu's music is kept again.
		LoadLevel("mainmenu");
		// After a battle a newly built menu music object is the one that survives further menu
		// loads.
		SCR_MusicManager next = Build<SCR_MusicManager>("Music", m => m.gameObject.AddComponent<AudioSource>());
		LoadLevel("stats");
		Assert.True(next != null);
	}

	[Fact]
	public void J2_StartStoryGoesToStoryOrToTheTutorial()
	{
		// Tutorial passed: the click shows the loading screen, sets story mode, logs the analytics
		// line and loads shatterdome on the next frame.
		Profile.passedTutorial = 1;
		GameObject scene = Go("MainMenuScene");
		TELBELOR_StartStoryMode start = Build<TELBELOR_StartStoryMode>("Career", s => s.thisScene = scene, scene.transform);
		Click(start);
		Assert.True(start.m_loadingScreen.activeSelf);
		Assert.Equal(TELBELOR_GameManager.GameModeType.StoryMode, GM.GetGameMode());
		EngineLoop.Frame();
		Assert.Equal("shatterdome", Application.loadedLevelName);
		Assert.Contains("Analytics (Ralletec): Main_Menu StoryMode", m_out.ToString());

		// Tutorial not passed: the same button shows the tutorial logo, hides the menu scene and
		// switches the game manager into the tutorial.
		Profile.passedTutorial = 0;
		scene = Go("MainMenuScene");
		start = Build<TELBELOR_StartStoryMode>("Career", s => s.thisScene = scene, scene.transform);
		Click(start);
		Assert.True(start.m_tutorialLoadingLogo.activeSelf);
		Assert.False(scene.activeSelf);
		Assert.True(GM.IsTutorial());
		Assert.Contains("Analytics (Ralletec): FTUE_Start ftue_start", m_out.ToString());
		// The tutorial stage waits, loaded, until the tutorial screen lets it in.
		EngineLoop.Run(3);
		// The level name is shatterdome here too; isTutorialLevelDone reports that the load has
		// finished.
		Assert.Equal("shatterdome", Application.loadedLevelName);
		Assert.True(GM.isTutorialLevelDone());
	}

	[Fact]
	public void J2_ExitPopupAndQuitButtons()
	{
		TELBELOR_PopupInstance popups = Build<TELBELOR_PopupInstance>("Popups");
		TELBELOR_ExitAndroid exit = Make<TELBELOR_ExitAndroid>("Exit");
		TELBELOR_ClosePopup no = Build<TELBELOR_ClosePopup>("No", c => c.m_popup = popups.m_exitGameMessage, popups.m_exitGameMessage.transform);
		TELBELOR_ExitGame yes = Make<TELBELOR_ExitGame>("Yes", popups.m_exitGameMessage.transform);

		Click(exit);
		Assert.True(popups.m_exitGameMessage.activeSelf);
		// Opening the exit popup also requests an interstitial ad, which is logged as unavailable.
		Assert.Contains("AppLovin: no interstitial to show", m_out.ToString());
		Click(no);
		Assert.False(popups.m_exitGameMessage.activeSelf);
		// Answering No only hides the popup; no quit is logged.
		Assert.DoesNotContain("Application.Quit", m_out.ToString());

		// The back key opens it too.
		Input.SetKey(KeyCode.Escape, true);
		EngineLoop.Frame();
		Assert.True(popups.m_exitGameMessage.activeSelf);
		Click(yes);
		Assert.Contains("Application.Quit", m_out.ToString());
		Click(Make<SCR_QuitGame>("Quit"));
		// Split on the marker gives one more piece than there are matches, so three pieces mean
		// the Yes button and the quit button each logged a quit once.
		Assert.Equal(2, m_out.ToString().Split("Application.Quit").Length - 1);
	}

	/// <summary>
	/// A label whose width is expected to become its line width once its language is active.
	/// </summary>
	static SCR_LabelLanguageSet LabelSet(SCR_LabelLanguageSet.LanguageSelection language, int width)
	{
		SCR_LabelLanguageSet set = Go("RateUsLabel").AddComponent<SCR_LabelLanguageSet>();
		set.gameObject.AddComponent<UILabel>();
		set.languageSel = language;
		set._maxWidth = width;
		return set;
	}

	[Fact]
	public void J3_LanguageChoiceSwapsFontsLabelsAndIsKept()
	{
		// The fonts and materials are given known names so the test can check which replacement
		// font and texture each language picks.
		UIFont regular = Go("FNT_Affluent").AddComponent<UIFont>();
		UIFont bold = Go("FNT_Affluent_Bold").AddComponent<UIFont>();
		TELBELOR_SwitchFont fonts = Go("Fonts").AddComponent<TELBELOR_SwitchFont>();
		fonts._fnt_Affluent.Add(regular);
		fonts._fnt_AffluentBold.Add(bold);
		fonts.m_AffluentMaterial = new Material();
		fonts.m_Affluent_material_prefab_path = "GUI/Font/TEX_Affluent";
		fonts.m_JapaneseMaterial = new Material();
		fonts.m_Japanese_material_prefab_path = "GUI/Font/TEX_Japanese";
		SCR_ShowHideLanguage labels = Build<SCR_ShowHideLanguage>("Labels");
		SCR_ChangeLanguage settings = Build<SCR_ChangeLanguage>("Language", s =>
		{
			s.popup = s.gameObject.AddComponent<UIPopupList>();
			s.switchFont = fonts;
			s.langSetRateUs = LabelSet(SCR_LabelLanguageSet.LanguageSelection.French, 300);
			s.langSetMoreGamesKorean = LabelSet(SCR_LabelLanguageSet.LanguageSelection.Korean, 200);
			s.langSetMoreGamesJapanese = LabelSet(SCR_LabelLanguageSet.LanguageSelection.Japanese, 100);
			s.changeLabels = labels;
		});
		EngineLoop.Frame();
		// Start-up selects English, pointing the regular font at the demibold replacement and
		// loading the Affluent texture.
		Assert.Equal("MainMenu_Settings_English", settings.popup.selection);
		Assert.Equal("FNT_Affluent_DemiBold", regular.replacement.name);
		Assert.Equal("TEX_Affluent", fonts.m_AffluentMaterial.mainTexture.name);

		// Setting the popup selection is enough to switch language; no click or frame is needed.
		settings.popup.selection = "MainMenu_Settings_French";
		Assert.Equal("French", Localization.instance.currentLanguage);
		Assert.Equal("Français", settings.popUpLanguageLabel.text);
		Assert.Equal("Pilote", Localization.Localize("DefaultPlayerName"));
		// The French label keeps the 300 width it was given.
		Assert.Equal(300, settings.langSetRateUs.GetComponent<UILabel>().lineWidth);
		Assert.True(labels.lblEFIGS.activeSelf);

		settings.popup.selection = "MainMenu_Settings_Japanese";
		Assert.Equal("FNT_Japanese", regular.replacement.name);
		Assert.Equal("FNT_Japanese_Bold", bold.replacement.name);
		Assert.Equal("TEX_Japanese", fonts.m_JapaneseMaterial.mainTexture.name);
		// Choosing Japanese swaps both fonts, loads the Japanese texture, clears the Affluent one
		// and swaps the label groups.
		Assert.Null(fonts.m_AffluentMaterial.mainTexture);
		Assert.True(labels.lblJapanese.activeSelf && !labels.lblEFIGS.activeSelf);
		Assert.Equal(100, settings.langSetMoreGamesJapanese.GetComponent<UILabel>().lineWidth);

		// An item with no language behind it leaves the language as it was.
		settings.popup.selection = "MainMenu_Settings_Klingon";
		Assert.Equal("Japanese", Localization.instance.currentLanguage);
		Assert.Equal("日本語", settings.popUpLanguageLabel.text);
		// The chosen language is also written to the saved profile.
		PlayerProfile saved = Saved();
		Assert.Equal("Japanese", saved.language);
	}

	[Fact]
	public void J3_VolumeSliderSetsListenerAndProfile()
	{
		// The profile volume is set first so the slider's start-up copies it into both the bar and
		// the listener.
		Profile.audioVolume = 0.6f;
		SCR_AudioSlider slider = Build<SCR_AudioSlider>("Volume", s => s.gameObject.AddComponent<UISlider>());
		UISlider bar = slider.GetComponent<UISlider>();
		EngineLoop.Frame();
		Assert.Equal(0.6f, bar.sliderValue);
		Assert.Equal(0.6f, AudioListener.volume);

		// Moving the bar updates the listener and the profile at once, with no frame in between.
		bar.sliderValue = 0.25f;
		Assert.Equal(0.25f, AudioListener.volume);
		Assert.Equal(0.25f, Profile.audioVolume);
		// Back in a menu the listener takes the profile's volume again.
		AudioListener.volume = 1f;
		Make<SCR_CheckForMusicInMainMenu>();
		EngineLoop.Frame();
		Assert.Equal(0.25f, AudioListener.volume);
	}

	[Fact]
	public void J3_ResetStoryAndResetProfile()
	{
		Profile.passedTutorial = 1;
		Profile.nextMissionNum = 9;
		Profile.PPD = 700;
		Profile.audioVolume = 0.3f;
		GameObject popup = Go("ResetPopup", null, false);
		// The reset-story button only opens its confirmation popup.
		Click(Build<TELBELOR_ResetStory>("ResetStory", r => r.m_resetPopup = popup));
		Assert.True(popup.activeSelf);
		TELBELOR_ResetStoryButton yes = Build<TELBELOR_ResetStoryButton>("Yes", b => b.m_popup = popup, popup.transform);
		yes.m_storyProgression.text = "25%";
		// Confirming sets the progress label to 0% and the saved mission back to 1, while PPD and
		// the tutorial flag stay.
		Click(yes);
		Assert.Equal("0%", yes.m_storyProgression.text);
		Assert.False(popup.activeSelf);
		PlayerProfile saved = Saved();
		Assert.Equal(1, saved.nextMissionNum);
		Assert.Equal(700, saved.PPD);
		Assert.Equal(1, saved.passedTutorial);

		Click(Make<SCR_ResetProfile>());
		// Reloading from storage shows the profile reset was saved: PPD and the tutorial flag are
		// cleared, yet the 0.3 volume is kept.
		saved.LoadProfileData();
		Assert.Equal(0, saved.PPD);
		Assert.Equal(0, saved.passedTutorial);
		Assert.Equal(0.3f, saved.audioVolume);
		// The in-memory profile is cleared as well.
		Assert.Equal(0, Profile.PPD);
	}

	/// <summary>
	/// An inactive popup carrying a DelegateHandler, so the test can answer it with OnYes or OnNo
	/// messages.
	/// </summary>
	static GameObject YesNoPopup(string name)
	{
		return Go(name, null, false).AddComponent<DelegateHandler>().gameObject;
	}

	/// <summary>
	/// Fills in the three support-item popups, each starting hidden.
	/// </summary>
	static TELBELOR_PopupInstance Popups()
	{
		return Build<TELBELOR_PopupInstance>("Popups", p =>
		{
			p.m_nanoBotMessage = YesNoPopup("NanoBotPopup");
			p.m_sheildMessage = YesNoPopup("ShieldPopup");
			p.m_airStrikeMessage = YesNoPopup("AirStrikePopup");
		});
	}

	[Fact]
	public void J4_SupportItemPopupsShowOneAtATimeAndRunTheirAnswers()
	{
		Profile.jaegerSelected = 0;
		TELBELOR_PopupInstance popups = Popups();
		SCR_GetSetLoccentPlayerInfo hangar = Build<SCR_GetSetLoccentPlayerInfo>("Hangar");
		SCR_ToggleEquipConsumable nano = Toggle(TELBELOR_GameManager.SupportItemType.RepairNanoBots);
		SCR_ToggleEquipConsumable shield = Toggle(TELBELOR_GameManager.SupportItemType.Shield);

		Click(nano);
		Assert.True(popups.m_nanoBotMessage.activeSelf);
		// While the nano bot popup is open a second item's popup does not appear.
		Click(shield);
		Assert.False(popups.m_sheildMessage.activeSelf);
		// OnYes equips the item, closes the popup and turns the hangar icon on.
		popups.m_nanoBotMessage.SendMessage("OnYes");
		Assert.False(popups.m_nanoBotMessage.activeSelf);
		Assert.Equal(1, Profile.NanoBotsEquipped);
		Assert.True(hangar.m_nanoIcon.gameObject.activeSelf);

		Click(shield);
		Assert.True(popups.m_sheildMessage.activeSelf);
		// OnNo leaves the shield unequipped and the hangar shows its off icon.
		popups.m_sheildMessage.SendMessage("OnNo");
		Assert.Equal(0, Profile.ShieldEquipped);
		Assert.True(hangar.m_shieldIconOff.gameObject.activeSelf);

		// The close button hides a popup without an answer; the next one may show.
		Click(shield);
		Click(Build<TELBELOR_ClosePopup>("Close", c => c.m_popup = popups.m_sheildMessage));
		Assert.False(popups.m_sheildMessage.activeSelf);
		Assert.Equal(0, Profile.ShieldEquipped);
		// An equipped item goes off at once, with no popup.
		Click(nano);
		Assert.Equal(0, Profile.NanoBotsEquipped);
		Assert.False(popups.m_nanoBotMessage.activeSelf);
		Assert.True(hangar.m_nanoIconOff.gameObject.activeSelf);
		// Heavy support beacons ask through the air strike popup.
		Click(Toggle(TELBELOR_GameManager.SupportItemType.HeavySupportBeacons));
		Assert.True(popups.m_airStrikeMessage.activeSelf);
	}

	/// <summary>
	/// A share popup with a window child and a Next button whose alpha tween is disabled, so the
	/// script's own alpha changes can be read.
	/// </summary>
	static SCR_PopUpManager SharePopup()
	{
		return Build<SCR_PopUpManager>("SharePopUp", p =>
		{
			Go("Window", p.transform).AddComponent<SCR_GameObjectBehaviour>();
			p.buttonNext = Go("Next");
			p.buttonNext.AddComponent<TweenAlpha>().enabled = false;
		});
	}

	[Fact]
	public void J4_ShareMessagesShowOneByOne()
	{
		// Two messages are queued before the popup exists, so the first check finds both.
		GM.m_shareManager.ShareLevelUp(3, "Reward: 100 PP$");
		GM.m_shareManager.ShareBlackMarketRequestCompleted(250);
		SCR_PopUpManager popup = SharePopup();
		SCR_PopUpContinueButton next = Build<SCR_PopUpContinueButton>("Continue", c => c.manager = popup, popup.transform);
		EngineLoop.Frame();
		// While messages wait, the Next button is dimmed to 0.4.
		Assert.Equal(0.4f, popup.buttonNext.GetComponent<TweenAlpha>().alpha);

		Assert.True(popup.CheckForMessages());
		// A level-up message adds the reward text and a 50 PP$ share offer, shows the share button
		// and uses the stacker dialogue box.
		Assert.Equal("You reached level 3! Reward: 100 PP$\nShare it and earn 50 PP$!", popup.messageLabel.text);
		Assert.True(popup.m_buttonShare.activeSelf);
		Assert.True(popup.m_dialogueBoxStacker.activeSelf && !popup.m_dialogueBoxChau.activeSelf);

		Click(next);
		// The black market message has no share offer and switches to the other dialogue box.
		Assert.Equal("Black market request completed! Bonus: 250 PP$", popup.messageLabel.text);
		Assert.False(popup.m_buttonShare.activeSelf);
		Assert.True(popup.m_dialogueBoxChau.activeSelf && !popup.m_dialogueBoxStacker.activeSelf);

		Click(next);
		// Continuing past the last message closes the popup, restores Next to full alpha and
		// empties the queue.
		Assert.False(popup.gameObject.activeSelf);
		Assert.Equal(1f, popup.buttonNext.GetComponent<TweenAlpha>().alpha);
		Assert.False(GM.m_shareManager.HaveShareQueue());
		// A check with nothing queued keeps it closed; the other continue button copes with the empty queue.
		Assert.False(popup.CheckForMessages());
		Click(Build<SCR_CheckForMessage>("Check", c => c.reciever = popup));
		Assert.False(popup.gameObject.activeSelf);
	}

	[Fact]
	public void J5_StatsScreenShowsTheProfile()
	{
		Profile.playerLevel = 4;
		Profile.totalExp = 1234;
		Profile.nextMissionNum = 9;
		Profile.totalBattles = 20;
		Profile.totalKaijusDefeated = 12;
		Profile.survivalMaxScore = 45000;
		Profile.survivalMaxFights = 6;
		Profile.totalPpdEarned = 9000;
		Profile.totalPpdSpent = 8000;
		// Mask 0x7 has three bits set, shown as three robots owned.
		Profile.jaegersUnlockedMask = 0x7;
		// Gipsy Danger has the higher use count (7 against 3), so it is shown as the favourite.
		Profile.jaegerUsed[(int)TELBELOR_GameManager.PlayerType.GipsyDanger] = 7;
		Profile.jaegerUsed[(int)TELBELOR_GameManager.PlayerType.CoyoteTango] = 3;
		Profile.kaijuTypeVictory[(int)TELBELOR_GameManager.EnemyType.Leatherback] = 5;
		// 3725 seconds is 3600 + 120 + 5, shown as 01:02:05.
		Profile.totalTimePlayed = 3725f;
		TELBELOR_Stats stats = Build<TELBELOR_Stats>("Stats");
		EngineLoop.Frame();
		Assert.Equal("Pilot", stats.m_playerName.text);
		Assert.Equal("4", stats.m_playerLevel.text);
		Assert.Equal("1234", stats.m_playerExp.text);
		Assert.Equal("25%", stats.m_storyProgression.text);
		Assert.Equal("20", stats.m_totalBattles.text);
		Assert.Equal("12", stats.m_kaijusDefeated.text);
		Assert.Equal("45000", stats.m_survivalScore.text);
		Assert.Equal("6", stats.m_survivalStreak.text);
		Assert.Equal("9000", stats.m_ppdEarned.text);
		Assert.Equal("8000", stats.m_ppdSpend.text);
		Assert.Equal("3", stats.m_jaegersOwned.text);
		Assert.Equal("GIPSY DANGER", stats.m_favoriteJaeger.text);
		Assert.Equal("LEATHERBACK", stats.m_nemesis.text);
		Assert.Equal("01:02:05", stats.m_totalTimePlayed.text);
		Assert.Equal(GM.GetPlayerExpProgression(), stats.m_playerLevelProgress.sliderValue);

		// Story progress thresholds: next mission, last story level completed -> progress shown
		int[,] cases = { { 1, 0, 0 }, { 17, 16, 50 }, { 32, 31, 96 }, { 32, 32, 100 } };
		// Each row builds a fresh stats screen. The last two rows differ only in the last story
		// level completed, so finishing the final level is what lifts 96 to 100.
		for (int c = 0; c < cases.GetLength(0); c++)
		{
			Profile.nextMissionNum = cases[c, 0];
			Profile.lastStoryLevelCompleted = cases[c, 1];
			stats = Build<TELBELOR_Stats>("Stats");
			EngineLoop.Frame();
			Assert.Equal(cases[c, 2] + "%", stats.m_storyProgression.text);
		}
	}

	static TELBELOR_LoginFacebook FacebookButtons()
	{
		TELBELOR_LoginFacebook login = Build<TELBELOR_LoginFacebook>("Login");
		// In the menu the logout button stands beside the login button, which hides itself.
		login.logoutButton.transform.parent = null;
		// The logout handler gets the login object so logging out can show it again.
		login.logoutButton.AddComponent<TELBELOR_LogoutFacebook>().loginButton = login.gameObject;
		return login;
	}

	/// <summary>
	/// Puts the share handler on the popup's share button, with a hidden waiting object under the
	/// popup.
	/// </summary>
	static TELBELOR_ShareTally ShareButton(SCR_PopUpManager popup)
	{
		TELBELOR_ShareTally share = popup.m_buttonShare.AddComponent<TELBELOR_ShareTally>();
		share.m_shareWaitingObject = Go("Waiting", popup.transform, false);
		return share;
	}

	[Fact]
	public void J6_FacebookLoginShareAndLogout()
	{
		// Sets the name the login is expected to report; Dispose clears it.
		Environment.SetEnvironmentVariable("FB_USER_NAME", "Alex Moreno");
		TELBELOR_PopupInstance popups = Popups();
		TELBELOR_LoginFacebook login = FacebookButtons();
		Click(login);
		Assert.Contains("Analytics (Ralletec): Main_Menu Facebook", m_out.ToString());
		Assert.False(login.gameObject.activeSelf);
		Assert.True(login.logoutButton.activeSelf);
		Assert.Equal("Logged as: Alex Moreno", login.logoutLabel.text);
		TELBELOR_Stats stats = Build<TELBELOR_Stats>("Stats");
		EngineLoop.Frame();
		Assert.Equal("Alex Moreno", stats.m_playerName.text);

		GM.m_shareManager.ShareNewJaeger("Gipsy Danger");
		SCR_PopUpManager popup = SharePopup();
		TELBELOR_ShareTally share = ShareButton(popup);
		popup.CheckForMessages();
		Click(share);
		Assert.Contains("Facebook: post to feed Okay: Robots vs Kaiju: I unlocked Gipsy Danger!", m_out.ToString());
		// The profile starts this test with no PPD, so after a successful post it holds exactly
		// the share reward.
		Assert.Equal(GM.m_shareReward, Profile.PPD);
		Assert.True(popups.m_shareOkMessage.activeSelf);
		// After success the share button and the waiting object are both hidden.
		Assert.False(share.gameObject.activeSelf || share.m_shareWaitingObject.activeSelf);

		// Logging out shows the login button again and hides the logout button.
		Click(login.logoutButton);
		Assert.False(FBManager.Instance.IsLoggedIn());
		Assert.True(login.gameObject.activeSelf);
		Assert.False(login.logoutButton.activeSelf);
	}

	[Fact]
	public void J6_OfflineShowsConnectionAndShareFailPopups()
	{
		// "0" marks the internet as unreachable until Dispose clears it.
		Environment.SetEnvironmentVariable("INTERNET_REACHABLE", "0");
		TELBELOR_PopupInstance popups = Popups();
		TELBELOR_LoginFacebook login = FacebookButtons();
		Click(login);
		// Login fails at once with the connection error popup, stays logged out and keeps its
		// button shown.
		Assert.True(popups.m_connectionErrorMessage.activeSelf);
		Assert.False(FBManager.Instance.IsLoggedIn());
		Assert.True(login.gameObject.activeSelf);
		Click(Build<TELBELOR_ClosePopup>("Close", c => c.m_popup = popups.m_connectionErrorMessage));

		GM.m_shareManager.ShareLevelUp(2, "");
		SCR_PopUpManager popup = SharePopup();
		TELBELOR_ShareTally share = ShareButton(popup);
		popup.CheckForMessages();
		Click(share);
		// The share fails with its own popup, the share button stays for another try, and no
		// reward is paid.
		Assert.True(popups.m_shareFailMessage.activeSelf);
		Assert.True(share.gameObject.activeSelf);
		Assert.Equal(0, Profile.PPD);
	}

	[Fact]
	public void J6_AdsAnalyticsFlurryAndRateUsReachTheirStandIns()
	{
		Go("ChartBoost").AddComponent<CharBoostScripts>();
		FlurryHandler flurry = Go("Flurry").AddComponent<FlurryHandler>();
		// Adding the ad and analytics components is enough to log their start-up lines, including
		// a failed interstitial load for the main menu.
		Assert.Contains("Chartboost: init", m_out.ToString());
		Assert.Contains("didFailToLoadInterstitialEvent: main_menu", m_out.ToString());
		Assert.Contains("Flurry: session started", m_out.ToString());
		MainMenu();
		// Building the main menu asks for the main menu interstitial, logged as unavailable.
		Assert.Contains("Chartboost: no interstitial to show for main_menu", m_out.ToString());

		GameObject playHaven = Go("PlayHavenPauseAd");
		playHaven.AddComponent<PlayHavenContentRequester>();
		Click(Build<SCR_ShowPlayHavenAd>("Ad", a => a.playHavenAd = playHaven));
		Assert.Contains("PlayHaven: no content to show for PlayHavenPauseAd", m_out.ToString());

		SCR_MoreGamesButton moreGames = Build<SCR_MoreGamesButton>("MoreGames", m => m.MoreGamesNotification = Go("Badge"));
		EngineLoop.Frame();
		// After one frame the more-games badge is hidden.
		Assert.False(moreGames.MoreGamesNotification.activeSelf);
		Click(moreGames);
		Assert.Contains("AppLovin: no interstitial to show", m_out.ToString());
		Click(Make<SCR_RateUsButton>());
		Assert.Contains("RateUs: prompt opened", m_out.ToString());
		TELBELOR_ButtonAnalytics bay = Make<TELBELOR_ButtonAnalytics>();
		bay.m_buttonType = TELBELOR_ButtonAnalytics.ButtonType.Shatter_JaegerBay;
		Click(bay);
		Assert.Contains("Analytics (Ralletec): WorldMap JaegerBay", m_out.ToString());
		// Destroy takes effect at the end of a frame, so a frame is run before checking for the
		// session-end line.
		UnityEngine.Object.Destroy(flurry.gameObject);
		EngineLoop.Frame();
		Assert.Contains("Flurry: session ended", m_out.ToString());
	}

	[Fact]
	public void J7_SlidesCascadesAndPanelSwitchesShowWhatTheyName()
	{
		// Slide-from-left moves the object off to x -2 as soon as it is built; after the frames
		// below it is back at its set position.
		SCR_GameObjectBehaviour slide = Build<SCR_GameObjectBehaviour>("Title", b =>
		{
			b.m_OnStartSellaria = SCR_GameObjectBehaviour.SellariaType.SlideFromLeft;
			b.transform.position = new Vector3(1f, 0.5f, 0f);
		});
		Assert.Equal(-2f, slide.transform.position.x, 3);
		GameObject[] items = { Go("Item0", null, false), Go("Item1", null, false), Go("Item2", null, false) };
		// With a step of 0.2 the items appear one by one: the first on the first frame, the second
		// within 8 more frames, the third within 6 after that.
		SCR_TriggerCascadeBehaviours cascade = Build<SCR_TriggerCascadeBehaviours>("Cascade", c => { c.step = 0.2f; c.objects = items; });
		EngineLoop.Frame();
		Assert.True(items[0].activeSelf && !items[1].activeSelf);
		EngineLoop.Run(8);
		Assert.True(items[1].activeSelf && !items[2].activeSelf);
		EngineLoop.Run(6);
		Assert.True(items[2].activeSelf);
		EngineLoop.Run(30);
		Assert.Equal(new Vector3(1f, 0.5f, 0f), slide.transform.position);

		GameObject dialogue = Go("Dialogue");
		// The dialogue moves out by 2 to x -2; the swap sends one object to -3 and brings the
		// other to 3.
		Build<SCR_SlideDialogueIn>("DialogueIn", d => { d.ObjectToMoveOut = dialogue; d.AmountToMove = 2f; d.MoveTime = 0.5f; });
		SCR_MoveElementsInOutOfScreen swap = Build<SCR_MoveElementsInOutOfScreen>("Swap", m =>
		{
			m.ObjectToMoveOut = Go("Briefing");
			m.ObjectToMoveIn = Go("Map");
			m.AmountToMove = 3f;
			m.MoveTime = 0.5f;
		});
		Click(swap);
		EngineLoop.Run(20);
		Assert.Equal(-2f, dialogue.transform.position.x, 3);
		Assert.Equal(-3f, swap.ObjectToMoveOut.transform.position.x, 3);
		Assert.Equal(3f, swap.ObjectToMoveIn.transform.position.x, 3);

		// The notification bar starts hidden 0.3 below where it stands; a tap slides it back up.
		GameObject bar = Go("NotificationBar");
		bar.transform.position = new Vector3(0f, 1f, 0f);
		TELBELOR_NotificationBarHandler tab = Build<TELBELOR_NotificationBarHandler>("NotificationTab", n => n.m_notification = bar);
		EngineLoop.Run(30);
		Assert.Equal(0.7f, bar.transform.position.y, 3);
		Click(tab);
		EngineLoop.Run(12);
		// The range allows a small overshoot above the resting height of 1.
		Assert.InRange(bar.transform.position.y, 1f, 1.05f);

		TELBELOR_But_JaegerBay bay = Build<TELBELOR_But_JaegerBay>("BayButton", b => b.RemovePanel1 = Go("KSciencePanel"));
		// The bay button shows its panel and selection objects and hides the panel it was given to
		// remove.
		Click(bay);
		Assert.True(bay.ShowPanel.activeSelf && bay.ShowSelect.activeSelf);
		Assert.False(bay.RemovePanel1.activeSelf);
	}

	/// <summary>
	/// A button with a widget and a disabled alpha tween, so scripts can set the alpha without the
	/// tween changing it.
	/// </summary>
	static TweenAlpha Faded(string name)
	{
		GameObject go = Button(name);
		go.AddComponent<UIWidget>();
		TweenAlpha alpha = go.AddComponent<TweenAlpha>();
		alpha.enabled = false;
		return alpha;
	}

	[Fact]
	public void J7_FlipsPulsesDimsAndShakes()
	{
		SCR_FlipJaegerBuyCard flip = Build<SCR_FlipJaegerBuyCard>("BuyCard", f =>
		{
			f.gameObject.AddComponent<BoxCollider>();
			f.item = Go("Card");
			f.itemHide = Go("Front");
			f.timeFlip = 0.6f;
		});
		GameObject front = flip.itemHide, back = flip.itemShow;
		// The collider is off while the card turns, so clicks during the flip are ignored.
		Click(flip);
		Assert.False(flip.collider.enabled);
		EngineLoop.Run(10);
		// Halfway through, the back face has replaced the front.
		Assert.True(back.activeSelf && !front.activeSelf);
		EngineLoop.Run(10);
		// After 20 frames the card is at 180 and clickable again; a second click turns it back to
		// 0, read modulo 360.
		Assert.Equal(180f, flip.item.transform.eulerAngles.y, 1);
		Assert.True(flip.collider.enabled);
		Click(flip);
		EngineLoop.Run(25);
		Assert.True(front.activeSelf && !back.activeSelf);
		Assert.Equal(0f, flip.item.transform.eulerAngles.y % 360f, 1);

		TweenAlpha pulse = Faded("NewBadge");
		pulse.gameObject.AddComponent<SCR_OscilateAlpha>();
		float low = 1f;
		// Over 40 frames the pulse must dip close to 0; 20 frames later it must be bright again.
		for (int i = 0; i < 40; i++)
		{
			EngineLoop.Frame();
			low = Math.Min(low, pulse.alpha);
		}
		Assert.InRange(low, 0f, 0.1f);
		EngineLoop.Run(20);
		Assert.InRange(pulse.alpha, 0.6f, 1f);

		TweenAlpha[] buttons = { Faded("Store"), Faded("Stats") };
		// The list holds a null between the two buttons; both the dim and the reset scripts are
		// expected to pass over it.
		SCR_DimAlphaAndDisable dim = Build<SCR_DimAlphaAndDisable>("Dim", d => d.objectList = new GameObject[] { buttons[0].gameObject, null, buttons[1].gameObject });
		SCR_ResetAlphaAndColliders reset = Build<SCR_ResetAlphaAndColliders>("Reset", r => r.objectList = dim.objectList);
		Click(dim);
		// Dimming sets alpha 0.4 and turns the collider off.
		Assert.Equal(0.4f, buttons[1].alpha);
		Assert.False(buttons[1].collider.enabled);
		// While a transition blocks input the reset waits.
		GM.BlockInput();
		Click(reset);
		Assert.Equal(0.4f, buttons[0].alpha);
		GM.UnblockInput();
		Click(reset);
		Assert.Equal(1f, buttons[0].alpha);
		Assert.True(buttons[0].collider.enabled);

		// The frame to shake starts inactive; the ShakeObject message is expected to activate it.
		SCR_ShakeObjects shake = Build<SCR_ShakeObjects>("Tally", s => s.goShake = Go("Frame", null, false).AddComponent<Animation>());
		shake.SendMessage("ShakeObject");
		Assert.True(shake.goShake.gameObject.activeSelf);
	}
}
