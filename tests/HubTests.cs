/*
 * xUnit tests that play the hub's journeys end to end: the story map, the briefings, fights and
 * their results, side missions, survival runs and the black market. Each test sets up the profile,
 * usually through StoryAt and Restart, and then builds a HubScene. It clicks a marker and Deploy,
 * builds the fight with FightScene, and reports the outcome through GM.OnFightFinished with a
 * score and the remaining health fraction. It returns through BackToHub. Every level load needs a
 * newly built HubScene, because the previous scene's objects are not reused; assertions read the
 * profile, the game manager and the rebuilt scene objects.
 */
using UnityEngine;
using Xunit;
using static MenuScene;
using GM_ = TELBELOR_GameManager;

public class HubTests : GameTest
{
	// A saved profile that has cleared the missions before nextMission, the game restarted on it, in story
	// mode (as TELBELOR_StartStoryMode leaves it).
	static void StoryAt(int nextMission)
	{
		// StoryAt(3) gives nextMissionNum 3 and lastStoryLevelCompleted 2.
		Profile.nextMissionNum = nextMission;
		Profile.lastStoryLevelCompleted = nextMission - 1;
		// The edited profile is restarted on before the mode is set, so the mode belongs to the
		// game manager created by the restart.
		Restart();
		GM.SetGameMode(GM_.GameModeType.StoryMode);
	}

	// The game started again on the saved profile.
	static void Restart()
	{
		// Saving comes before the engine reset, so the profile fields just set are what the new
		// manager starts from.
		GM.SaveProfile(false);
		EngineLoop.Reset();
		new GameObject("TELBELOR_GameManager").AddComponent<GM_>();
	}

	[Fact]
	public void J8_CityMapShowsNextMissionAndSideMissionMarkers()
	{
		StoryAt(3);
		HubScene hub = new HubScene();

		StoryManager.MissionInfo next = GM.GetMissionInfo(3);
		Assert.Equal(GM_.LocationType.HongKong, next.stageType[0]);
		// Mission 3's first stage is in Hong Kong, so its marker and the pointer in slot 0 must
		// both be lit.
		Assert.True(hub.Marker(hub.m_main, next).activeSelf);
		Assert.True(hub.m_pointers[0].activeSelf);
		Assert.True(hub.m_story[0].activeSelf && hub.m_story[3].activeSelf);
		Assert.Equal(2, GM.GetRandomEventsInfo().Count);
		for (int i = 0; i < 2; i++)
		{
			GameObject marker = hub.Marker(hub.m_random, GM.GetRandomEventsInfo()[i]);
			Assert.True(marker.activeSelf);
			// Each random-event marker must report its own index in GetRandomEventsInfo as its ID.
			Assert.Equal(i, marker.GetComponent<SCR_RandomMissionID>().getMyID());
		}
		Assert.True(hub.Marker(hub.m_bmr, GM.GetBlackMarketMissionsInfo()[0]).activeSelf);
		Assert.True(hub.Marker(hub.m_beta, GM.GetBetaTestMissionInfo()).activeSelf);
		// Mission 3's intro dialogue, once.
		Assert.True(hub.m_storyDialogue.activeSelf && hub.m_missionTab.activeSelf);
		Assert.Equal("Mutavore has surfaced near Hong Kong. It is fast: block and strike back.", Read(hub.m_storyText));
		Assert.Equal("STACKER PENTECOST ///", hub.m_speaker.text);
		// Showing the intro raises the dialogue counter to 1, which later visits use to skip the
		// intro.
		Assert.Equal(1, Profile.currentMissionDialogsShown);
	}

	// The text a player reads on a dialogue label.
	static string Read(UILocalize text)
	{
		// The localize script and its label share one object; the label holds what the localize
		// step wrote.
		return text.GetComponent<UILabel>().text;
	}

	[Fact]
	public void J8_NewProfileHearsTheTutorialThenTheMissionThenTheDefeat()
	{
		// No StoryAt here, so the profile is the fresh default one.
		GM.SetGameMode(GM_.GameModeType.StoryMode);
		HubScene hub = new HubScene();
		Assert.Equal("Welcome to the Shatterdome, pilot. Tap the mission marker on the map to deploy.", Read(hub.m_storyText));
		Assert.False(hub.m_missionTab.activeSelf);
		// The tutorial text neither opens the mission tab nor counts as a mission dialogue.
		Assert.Equal(0, Profile.currentMissionDialogsShown);

		// Lost fights: the mission's own dialogue on the next visit, then mission 1's defeat text.
		Click(hub.m_deploy);
		// A score of 0 with 0 health left is reported as a lost fight.
		GM.OnFightFinished(0, 0f);
		hub = BackToHub();
		Assert.Equal("Knifehead is heading for Hong Kong. Deploy and stop it at the coast.", Read(hub.m_storyText));
		Click(hub.m_deploy);
		GM.OnFightFinished(0, 0f);
		hub = BackToHub();
		Assert.Equal("Your jaeger went down. Block and evade, and try again.", Read(hub.m_storyText));
	}

	// Mission 2's tutorial: its second dialogue grants repair nanobots and equips them, once per profile.
	[Fact]
	public void J8_Mission2TutorialGrantsNanobotsOnce()
	{
		// The second pass repeats the visit on the same profile, where the tutorial grant already
		// happened: the amount stays 0.3 and nothing new is equipped.
		for (int pass = 0; pass < 2; pass++)
		{
			StoryAt(2);
			HubScene hub = new HubScene();
			SCR_GetSetLoccentPlayerInfo info = Build<SCR_GetSetLoccentPlayerInfo>("ProfileInfo");
			// The nano icon's parent object gets the button sound component, so the info panel's
			// refresh has it when the grant updates it.
			info.m_nanoIcon.transform.parent.gameObject.AddComponent<UIButtonSound>();
			Assert.Equal("HANNIBAL CHAU ///", hub.m_speaker.text);
			// Cleared before the click so that the equip done by the grant can be observed.
			Profile.NanoBotsEquipped = 0;

			Click(hub.m_next);
			// Forty engine steps are enough in this harness for the dialogue to slide out and the
			// next one to show.
			EngineLoop.Run(40);
			Assert.Equal("Repair nanobots have been added to your support items, pilot.", Read(hub.m_storyText));
			Assert.Equal("STACKER PENTECOST ///", hub.m_speaker.text);
			// Compared to three decimal places because the amount is a float.
			Assert.Equal(0.3f, Profile.NanoBotsAmount, 3);
			Assert.Equal(1, Profile.tutorialNanoBotsGiven);
			Assert.Equal(pass == 0 ? 1 : 0, Profile.NanoBotsEquipped);
			Assert.Equal("0.3", info.m_nanoValue.text);
		}
	}

	[Fact]
	public void Map_SurvivalCitiesUnclickableAndDefeatPicksItsDialogue()
	{
		GM.SetGameMode(GM_.GameModeType.SurvivalMode);
		HubScene hub = new HubScene();
		foreach (GameObject city in hub.m_survival)
			Assert.True(city.activeSelf && !city.collider.enabled);
		Assert.False(hub.m_story[3].activeSelf || hub.m_storyDialogue.activeSelf);
		Assert.True(hub.m_survivalDialogue.activeSelf);
		Assert.Contains(Read(hub.m_survivalText), new[] { "The kaiju will keep coming. Hold out as long as you can.", "One fight after another. How long can you last?" });

		// Back from a lost story fight: the intro was shown already, a defeat text is picked.
		StoryAt(3);
		Click(new HubScene().m_deploy);
		GM.OnFightFinished(0, 0f);
		hub = BackToHub();
		// The defeat text is drawn from five keys, so only the key pattern is checked, not the
		// text.
		Assert.Matches("^Shatterdome_Dialog_Mision_Defeated[1-5]$", hub.m_storyText.key);
		Assert.False(hub.m_missionTab.activeSelf);
	}

	// kaijuIcons order of the briefing panels
	static readonly string[] s_icons = { "Axehead", "Mutavore", "Onibaba", "Leatherback", "Knifehead", "Otachi", "Raiju", "Scunner", "Slattern" };

	static void AssertKaiju(HubScene hub, StoryManager.MissionInfo mission)
	{
		Assert.Equal(mission.enemyType[0].ToString(), hub.m_kaijuName.text);
		// A name not in the list gives -1, and Only then passes only if no icon is active.
		Assert.True(HubScene.Only(hub.m_icons, System.Array.IndexOf(s_icons, hub.m_kaijuName.text)));
		Assert.True(HubScene.Only(hub.m_cats, mission.enemyCategory[0] - 1));
	}

	[Fact]
	public void J9_BriefingsFillAndSelectTheMission()
	{
		StoryAt(3);
		HubScene hub = new HubScene();
		StoryManager.MissionInfo random = GM.GetRandomEventsInfo()[1];
		// SendMessage reaches the marker directly and skips Click's active and collider check.
		hub.Marker(hub.m_random, random).SendMessage("OnClick");
		Assert.Equal("Kaiju event", hub.m_missionName.text);
		Assert.Equal("Defeat the kaiju", hub.m_description.text);
		// Random-event briefings hide the objectives title, and the main-mission briefing turns it
		// back on.
		Assert.False(hub.m_descriptionTitle.activeSelf);
		AssertKaiju(hub, random);
		Assert.Equal(1, GM.SelectedRandomMissionIdx);

		hub.Marker(hub.m_main, GM.GetMissionInfo(3)).SendMessage("OnClick");
		Assert.Equal("Mission 3: ", hub.m_missionLbl.text);
		Assert.Equal("HONG KONG: MUTAVORE", hub.m_missionName.text);
		Assert.Equal("Win the battle", hub.m_description.text);
		Assert.Equal("Block 3 attacks", hub.m_secondary.text);
		Assert.True(hub.m_descriptionTitle.activeSelf);
		AssertKaiju(hub, GM.GetMissionInfo(3));
		Assert.Equal(3, GM.SelectedMissionNum);
		// Choosing a main mission clears the random selection to -1.
		Assert.Equal(-1, GM.SelectedRandomMissionIdx);

		StoryManager.MissionInfo market = GM.GetBlackMarketMissionsInfo()[0];
		hub.Marker(hub.m_bmr, market).SendMessage("OnClick");
		Assert.Equal("Black market request", hub.m_missionName.text);
		Assert.Equal("Collect " + GM.GetBlackMarketRequestInfo().kaijuPartsRequested + " kaiju parts (0 collected)", hub.m_description.text);
		AssertKaiju(hub, market);
		Assert.Equal(0, GM.SelectedBlackMarketMissionIdx);

		// The beta test lends the first robot not owned.
		hub.Marker(hub.m_beta, GM.GetBetaTestMissionInfo()).SendMessage("OnClick");
		Assert.Equal("Beta test", hub.m_missionName.text);
		Assert.Equal("Test Crimson Typhoon level: 2  in battle", hub.m_description.text);
		AssertKaiju(hub, GM.GetBetaTestMissionInfo());
		Assert.Equal(1, GM.SelectedBetaMission);
	}

	static GameObject Button<T>(string name) where T : Component
	{
		return Make<T>(name).gameObject;
	}

	[Fact]
	public void J10_StoryMissionFightsInTurnRepairsAndUnlocksTheNext()
	{
		StoryAt(4);
		HubScene hub = new HubScene();
		// Mission 4 is San Francisco's and has two fights; the level name is the stage type
		// followed by the stage id.
		Click(hub.Marker(hub.m_main, GM.GetMissionInfo(4)));
		Click(hub.m_deploy);
		Assert.True(hub.m_loadingLogo.activeSelf);
		TELBELOR_LevelManager level = FightScene.Build();
		Assert.Equal("SanFrancisco_4", Application.loadedLevelName);
		Assert.True(level.m_introSequence.IsPlaying);
		Assert.Equal(GM_.EnemyType.Leatherback, GM.m_currentEnemytype);
		FightScene.EndSequence();

		// Fight 1 of 2 won at half health; the results screen offers the repair kit.
		GM.OnFightFinished(TELBELOR_GlobalConfig.Instance.GetVictoryScore(), 0.5f);
		Assert.Equal(4, Profile.nextMissionNum);
		Make<StoreManager>("StoreManager");
		UILabel money = Make<UILabel>("Money");
		GameObject repairPanel = new GameObject("RepairPanel");
		TELBELOR_BuyRepairKit repair = Make<TELBELOR_BuyRepairKit>("BUT_Repair");
		repair.m_playerCurrencyLbl = money;
		repair.m_objectsToDisableOnPurchase = new GameObject[] { repairPanel };
		Assert.True(Profile.PPD > 0);
		// 999 is too little, so the first click changes nothing. With 1500 the kit leaves 500, so
		// it costs 1000; buying it hides the button and the panel.
		Profile.PPD = 999;
		Click(repair.gameObject);
		Assert.True(repair.gameObject.activeSelf);
		Assert.Equal(999, Profile.PPD);
		Profile.PPD = 1500;
		Click(repair.gameObject);
		Assert.Equal("500", money.text);
		Assert.False(repair.gameObject.activeSelf || repairPanel.activeSelf);

		// After the repair, the second fight must start at full health.
		Click(Button<TELBELOR_LoadNextLevelOnClick>("BUT_NextFight"));
		level = FightScene.Build();
		Assert.Equal("SanFrancisco_4", Application.loadedLevelName);
		Assert.Equal(2, GM.m_currentMissionFight);
		Assert.Equal(FightScene.Player.m_startHealth, FightScene.Player.m_health);
		FightScene.EndSequence();
		GM.OnFightFinished(TELBELOR_GlobalConfig.Instance.GetVictoryScore(), 1f);

		Assert.Equal(5, Profile.nextMissionNum);
		Assert.True(GM.GetPartialScoreValue(GM_.ScoreType.MainMissionComplete) > 0);
		// The score's money, with any level-up bonus on top.
		Assert.InRange(Profile.PPD - 500, (int)(GM.GetPlayerScore() * TELBELOR_GlobalConfig.Instance.GetMoneyConversionFactor()), int.MaxValue);
		Assert.True(Profile.IsSecondaryMissionsComplete(3, 0));
		// Two means one defeat of this kaiju counted for each of the mission's two fights.
		Assert.Equal(2, Profile.kaijuTypeDefeated[(int)GM_.EnemyType.Leatherback]);
		Assert.Equal(4, Profile.lastStoryLevelCompleted);
	}

	// The results screen's Continue: back to the city map, built anew.
	static HubScene BackToHub()
	{
		// Continue loads the shatterdome level; a frame lets the load complete before the hub is
		// rebuilt.
		Click(LoadButton("BUT_Continue", "shatterdome"));
		EngineLoop.Frame();
		Assert.Equal("shatterdome", Application.loadedLevelName);
		return new HubScene();
	}

	/// <summary>
	/// Clicks the mission's marker to select it, deploys, and ends the fight's opening sequence so
	/// a result can be reported.
	/// </summary>
	static void Deploy(HubScene hub, int mission)
	{
		Click(hub.Marker(hub.m_main, GM.GetMissionInfo(mission)));
		Click(hub.m_deploy);
		FightScene.Build();
		FightScene.EndSequence();
	}

	/// <summary>
	/// The score that counts as a won fight.
	/// </summary>
	static int Victory { get { return TELBELOR_GlobalConfig.Instance.GetVictoryScore(); } }

	[Fact]
	public void StoryMission_MissedObjectiveOrLostFightFailsAndReplayPaysNoCompletion()
	{
		// Mission 2 asks for a weapon shot: it lends a ranged weapon; won without a shot, it fails.
		StoryAt(2);
		// Marks the mission's dialogues as already seen, so the visit goes straight to deploying.
		Profile.currentMissionDialogsShown = 1; // its dialogues were seen before this visit
		Deploy(new HubScene(), 2);
		Assert.Equal("SanFrancisco_2", Application.loadedLevelName);
		// The lent mortar is selected for the fight and deselected once the player is back at the
		// hub.
		Assert.Equal(GM_.ProjectileWeaponType.MortarCannonMK2, GM.GetSelectedWeapon());
		// Winning without firing the weapon fails the mission, and no completion score is given.
		GM.OnFightFinished(Victory, 1f);
		Assert.True(GM.WasMissionFailed());
		Assert.Equal(0, GM.GetPartialScoreValue(GM_.ScoreType.MainMissionComplete));
		HubScene hub = BackToHub();
		Assert.Equal(2, Profile.nextMissionNum);
		Assert.Equal(GM_.ProjectileWeaponType.None, GM.GetSelectedWeapon());
		Assert.Matches("^Shatterdome_Dialog_Mision_Failed[1-5]$", hub.m_storyText.key);

		// Mission 4's first fight lost: no pay, the mission is not cleared.
		StoryAt(4);
		Deploy(new HubScene(), 4);
		int money = Profile.PPD;
		GM.OnFightFinished(0, 0f);
		Assert.True(GM.WasPlayerDefeated());
		Assert.Equal(money, Profile.PPD);
		Assert.Equal(4, Profile.nextMissionNum);

		hub = BackToHub();
		Assert.Matches("^Shatterdome_Dialog_Mision_Defeated[1-5]$", hub.m_storyText.key);
		// A side mission won next brings no defeat text back.
		Fight(hub.Marker(hub.m_random, GM.GetRandomEventsInfo()[0]), hub);
		GM.OnFightFinished(Victory, 1f);
		hub = BackToHub();
		Assert.False(hub.m_storyDialogue.activeSelf);

		// Mission 1 replayed (as the mission history selects it): won, but no completion score, no unlock.
		GM.SelectedMissionNum = 1;
		Click(hub.m_deploy);
		FightScene.Build();
		Assert.Equal("HongKong_1", Application.loadedLevelName);
		GM.OnFightFinished(Victory, 1f);
		Assert.True(GM.GetPlayerScore() > 0);
		Assert.Equal(0, GM.GetPartialScoreValue(GM_.ScoreType.MainMissionComplete));
		// Replaying a cleared mission pays the fight score but does not move nextMissionNum.
		Assert.Equal(4, Profile.nextMissionNum);
	}

	/// <summary>
	/// Like Deploy, but for any marker, such as random, black-market or beta markers.
	/// </summary>
	static void Fight(GameObject marker, HubScene hub)
	{
		Click(marker);
		Click(hub.m_deploy);
		FightScene.Build();
		FightScene.EndSequence();
	}

	[Fact]
	public void J11_SideMissionsPayTheirBonusAndAreUsedUp()
	{
		StoryAt(3);
		HubScene hub = new HubScene();
		StoryManager.MissionInfo random = GM.GetRandomEventsInfo()[0], other = GM.GetRandomEventsInfo()[1];
		Fight(hub.Marker(hub.m_random, random), hub);
		Assert.Equal(random.stageType[0] + "_" + random.stageId[0], Application.loadedLevelName);
		Assert.Equal(random.enemyType[0], GM.m_currentEnemytype);
		int earned = Profile.totalPpdEarned;
		GM.OnFightFinished(Victory, 1f);
		Assert.Equal(TELBELOR_GlobalConfig.Instance.GetSideMissionCompleted(), GM.GetPartialScoreValue(GM_.ScoreType.SideMissionComplete));
		// Total earnings grow by the score times the conversion factor, truncated to int.
		Assert.Equal(earned + (int)(GM.GetPlayerScore() * TELBELOR_GlobalConfig.Instance.GetMoneyConversionFactor()), Profile.totalPpdEarned);
		hub = BackToHub();
		Assert.Equal(3, Profile.nextMissionNum);
		// The used event's marker is hidden, while the other event stays on offer.
		Assert.False(hub.Marker(hub.m_random, random).activeSelf);
		Assert.True(hub.Marker(hub.m_random, other).activeSelf);

		// Black market: the finisher's two body parts go to the request; the bonus once it is met.
		StoryManager.BlackMarketRequest request = GM.GetBlackMarketRequestInfo();
		Fight(hub.Marker(hub.m_bmr, GM.GetBlackMarketMissionsInfo()[0]), hub);
		Assert.True(GM.IsInBlackMarketMission());
		// The finisher bar is filled before the result; the request is then expected to hold two
		// collected parts.
		SCR_HUDFinisherHandler.Instance.UpdateFinisherBar(0.7f);
		earned = Profile.totalPpdEarned;
		GM.OnFightFinished(Victory, 1f);
		// The bonus comes only when this fight meets the request. If 2 parts are requested, the
		// bonus is paid; if 3 are requested, it is 0 and the request stays open.
		int bonus = request.kaijuPartsRequested <= 2 ? TELBELOR_GlobalConfig.Instance.GetBlackMarketRequestMoneyBonus() : 0;
		Assert.Equal(earned + bonus + (int)(GM.GetPlayerScore() * TELBELOR_GlobalConfig.Instance.GetMoneyConversionFactor()), Profile.totalPpdEarned);
		Assert.Equal(2, GM.GetBlackMarketRequestInfo().kaijuPartsCollected);
		hub = BackToHub();
		// An open request offers another black market mission.
		Assert.Equal(bonus == 0 ? 1 : 0, GM.GetBlackMarketMissionsInfo().Count);

		// Beta test, chosen after looking at the other event: lends Crimson Typhoon for the fight.
		Click(hub.Marker(hub.m_random, other));
		Fight(hub.Marker(hub.m_beta, GM.GetBetaTestMissionInfo()), hub);
		Assert.Equal(GM_.PlayerType.CrimsonTyphoon, GM.GetSelectedPlayer());
		Assert.True(GM.IsBetaMission());
		GM.OnFightFinished(Victory, 1f);
		hub = BackToHub();
		// After the beta fight, the lent jaeger is taken back, it stays locked, and the beta
		// mission is used up.
		Assert.Equal(GM_.PlayerType.CoyoteTango, GM.GetSelectedPlayer());
		Assert.False(GM.IsJaegerUnlocked(GM_.PlayerType.CrimsonTyphoon));
		Assert.Empty(GM.GetBetaTestMissionInfo().stageType);
		Assert.True(hub.Marker(hub.m_random, other).activeSelf);
	}

	// From the main menu's Survival button to the first fight, with Striker Eureka (survival level 5).
	static TELBELOR_LevelManager StartSurvival()
	{
		// Sets Striker Eureka's bit in the unlock mask so that it can be selected.
		Profile.jaegersUnlockedMask |= 1 << (int)GM_.PlayerType.StrikerEureka;
		Profile.jaegerSelected = (int)GM_.PlayerType.StrikerEureka;
		Restart();
		// The menu button loads the shatterdome and selects survival mode in the same click.
		Click(LoadButton("BUT_Survival", "shatterdome", GM_.GameModeType.SurvivalMode));
		EngineLoop.Frame();
		HubScene hub = new HubScene();
		Click(hub.m_deploy);
		TELBELOR_LevelManager level = FightScene.Build();
		FightScene.EndSequence();
		return level;
	}

	static void NextFight()
	{
		Click(Button<TELBELOR_LoadNextLevelOnClick>("BUT_NextFight"));
		FightScene.Build();
		FightScene.EndSequence();
	}

	[Fact]
	public void J12_SurvivalRunCarriesHealthRevivesByKitAndKeepsTheBest()
	{
		StartSurvival();
		// Survival starts at enemy category 3 and is expected to reach 4 by the third fight.
		Assert.Equal(3, GM.GetSurvivalEnemyCategory());
		GM.OnFightFinished(Victory, 0.5f);
		NextFight();
		// Health carries between fights: ending a fight at half health means the next one starts
		// at 0.8 of full health.
		Assert.Equal(0.8f * FightScene.Player.m_startHealth, FightScene.Player.m_health, 3);
		GM.OnFightFinished(Victory, 1f);
		NextFight();
		Assert.Equal(4, GM.GetSurvivalEnemyCategory());
		string stage = Application.loadedLevelName;
		// The third fight is lost, which opens the revive offer.
		GM.OnFightFinished(0, 0f);

		// The revive offer: too little money first.
		Make<StoreManager>("StoreManager");
		SCR_RevivalKitHandler revive = Make<SCR_RevivalKitHandler>("BUT_Revive");
		revive.m_OnClickOption = SCR_RevivalKitHandler.SurvivalOptions.Revive;
		UILabel price = Make<UILabel>("Price", revive.transform);
		revive.m_discountObject = Go("Discount", revive.transform, false);
		EngineLoop.Frame();
		// The first kit is priced 500, so 600 leaves 100; the failed click before that leaves the
		// revive count at 0.
		Assert.Equal("PP$ 500", price.text);
		Click(revive.gameObject);
		Assert.Equal(0, GM.GetTimerRevived());
		Profile.PPD = 600;
		Click(revive.gameObject);
		Assert.Equal(100, Profile.PPD);
		Assert.Equal(1, GM.GetTimerRevived());
		FightScene.Build();
		// A revive replays the same stage at full health.
		Assert.Equal(stage, Application.loadedLevelName);
		Assert.Equal(FightScene.Player.m_startHealth, FightScene.Player.m_health);
		FightScene.EndSequence();

		// Lost again: let die ends the run with its score and fights kept.
		GM.OnFightFinished(0, 0f);
		SCR_RevivalKitHandler letDie = Make<SCR_RevivalKitHandler>("BUT_LetDie");
		EngineLoop.Frame();
		int score = GM.GetPlayerScore(), earned = Profile.totalPpdEarned;
		Click(letDie.gameObject);
		Assert.Equal(score, Profile.survivalMaxScore);
		// Three fights counted: two wins and the lost one that was revived.
		Assert.Equal(3, Profile.survivalMaxFights);
		Assert.Equal(earned + (int)(score * TELBELOR_GlobalConfig.Instance.GetMoneyConversionFactor()), Profile.totalPpdEarned);
		EngineLoop.Frame();
		Assert.Equal("tally", Application.loadedLevelName);
	}

	[Fact]
	public void Survival_KitPriceRisesWithRevivesAndExitPaysTheRunOnce()
	{
		StartSurvival();
		GM.OnFightFinished(Victory, 1f);
		NextFight();
		GM.OnFightFinished(0, 0f);
		// Kept across the level loads, so one store serves both purchases.
		Make<StoreManager>("StoreManager").gameObject.AddComponent<SCR_DontDestroyOnLoad>();
		Profile.PPD = 1400;
		Click(Button<TELBELOR_BuyRevivalKit>("BUT_BuyRevive"));
		// 1400 minus the first kit's 500 leaves 900, which is short of the second kit's 1000.
		Assert.Equal(900, Profile.PPD);
		FightScene.Build();
		FightScene.EndSequence();
		GM.OnFightFinished(0, 0f);
		// The second kit costs 1000.
		Click(Button<TELBELOR_BuyRevivalKit>("BUT_BuyRevive"));
		Assert.Equal(900, Profile.PPD);
		Assert.Equal(1, GM.GetTimerRevived());

		int score = GM.GetPlayerScore(), earned = Profile.totalPpdEarned;
		Click(Button<TELBELOR_ExitSurvival>("BUT_Exit"));
		Assert.Equal(earned + (int)(score * TELBELOR_GlobalConfig.Instance.GetMoneyConversionFactor()), Profile.totalPpdEarned);
		Assert.Equal(score, Profile.survivalMaxScore);
		// Two fights counted: one win and one loss.
		Assert.Equal(2, Profile.survivalMaxFights);

		// A new run left after a won fight pays its score too.
		EngineLoop.Frame();
		// The second run is started through the game manager, not the menu.
		GM.SetGameMode(GM_.GameModeType.SurvivalMode);
		GM.StartSelectedGameMode();
		FightScene.Build();
		FightScene.EndSequence();
		GM.OnFightFinished(Victory, 1f);
		earned = Profile.totalPpdEarned;
		Click(Button<TELBELOR_ExitSurvival>("BUT_Exit"));
		Assert.Equal(earned + (int)(GM.GetPlayerScore() * TELBELOR_GlobalConfig.Instance.GetMoneyConversionFactor()), Profile.totalPpdEarned);
	}

	[Fact]
	public void BlackMarket_FromMainMenuOpensOnTheMapWithoutStoryDialogue()
	{
		SCR_LoadSceneWithBlackMarket button = Make<SCR_LoadSceneWithBlackMarket>("BUT_BlackMarket");
		button.gameObject.AddComponent<BoxCollider>();
		button.m_loadingScreen = Go("Loading", null, false);
		Click(button.gameObject);
		// The click turns the button's collider off and shows the loading screen until the level
		// loads.
		Assert.False(button.collider.enabled);
		Assert.True(button.m_loadingScreen.activeSelf);
		EngineLoop.Frame();
		Assert.Equal("shatterdome", Application.loadedLevelName);

		HubScene hub = new HubScene();
		Assert.True(hub.m_blackMarket.activeSelf);
		GameObject banner = GameObject.Find("UpperBanner");
		Assert.False(banner.collider.enabled);
		// The banner comes up dimmed to 0.4 alpha with its collider off.
		Assert.Equal(0.4f, banner.GetComponent<TweenAlpha>().alpha);
		Assert.False(hub.m_storyDialogue.activeSelf || hub.m_story[3].activeSelf);
		// Opening on the black market counts no mission dialogue.
		Assert.Equal(0, Profile.currentMissionDialogsShown);
	}

	[Fact]
	public void Story_NextMissionKeepsItsDrawnKaijuAndTheLastClearEndsTheMap()
	{
		// Mission 8 draws its two kaiju; a restart shows the same ones.
		StoryAt(8);
		new HubScene();
		// The kaiju drawn for mission 8 are recorded so they can be compared after a restart.
		string drawn = string.Join(",", GM.GetMissionInfo(8).enemyType);
		Restart();
		GM.SetGameMode(GM_.GameModeType.StoryMode);
		Assert.Equal(drawn, string.Join(",", GM.GetMissionInfo(8).enemyType));

		StoryAt(32);
		Deploy(new HubScene(), 32);
		Assert.Equal("Sydney_5", Application.loadedLevelName);
		Assert.True(GM.IsFinishingLastMission());
		GM.OnFightFinished(Victory, 1f);
		// Clearing the last mission leaves nextMissionNum at 32 and marks every main mission
		// finished.
		Assert.Equal(32, Profile.nextMissionNum);
		Assert.True(GM.AllMainMissionsFinished());
		Assert.Equal(100f, GM.GetMissionProgressPercentage(32));
		// Mission 14 cleared with neither of its two secondaries: the clear alone is half.
		Assert.Equal(50f, GM.GetMissionProgressPercentage(14));
		HubScene hub = BackToHub();
		// Once every main mission is finished, no main marker and no pointer is shown.
		foreach (GameObject[] city in hub.m_main)
			Assert.All(city, marker => Assert.False(marker.activeSelf));
		Assert.All(hub.m_pointers, pointer => Assert.False(pointer.activeSelf));
	}
}
