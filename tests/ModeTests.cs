/*
 * Runs whole game flows end to end: the custom match screen, the preset match, mission history,
 * the results tally, achievements, the tutorial and level-up rewards. Each test sets fields on the
 * shared Profile and GM, then fires the UI scripts' handlers with SendMessage("OnClick") or
 * ("OnPress", bool). It moves the simulated engine with EngineLoop.Frame, Run or RunUntil and
 * asserts on the loaded scene, labels, active objects and GM state. Scene loads and many screen
 * updates only show after the next frame, so a frame usually follows an action before its asserts.
 * Done reads one achievement flag, and Answer gives one tutorial reply.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static MenuScene;
using static ModeScene;
using GMT = TELBELOR_GameManager;

public class ModeTests : GameTest
{
	[Fact]
	public void J13_CustomMatchPushesTheCentredRobotEnemyTierAndArenaAndDeploys()
	{
		// ORs in the bit at GipsyDanger's index so that robot counts as unlocked; Cherno Alpha's
		// bit stays clear, which the locked-robot check further down relies on.
		Profile.jaegersUnlockedMask |= 1 << (int)GMT.PlayerType.GipsyDanger;
		// Sword at level 2, equipped on Gipsy Danger, and plasma cannon at level 3: these are the
		// values the melee and gun level labels must show once the robot is centred.
		Profile.meleeWeaponLevel[(int)GMT.OrderedMeleeWeapons.RetractileSword] = 2;
		Profile.m_meleeWeaponsSelectedArray[(int)GMT.PlayerType.GipsyDanger] = (int)GMT.OrderedMeleeWeapons.RetractileSword;
		Profile.rangeWeaponLevel[(int)GMT.ProjectileWeaponType.PlasmaCannon] = 3;
		// Highest tier fought is 4, so the checkbox at index 3 (tier 4) is enabled and the one at
		// index 4 (tier 5) is not.
		Profile.kaijuMaxLevelFighted[(int)GMT.EnemyType.Onibaba] = 4;
		// Loads the "custom" scene in SingleLevelMode; the load only happens on the next frame.
		LoadButton("BUT_Custom", "custom", GMT.GameModeType.SingleLevelMode).SendMessage("OnClick");
		EngineLoop.Frame();
		Assert.Equal("custom", Application.loadedLevelName);
		SCR_CustomMatchManager m = CustomMatch();
		// The deploy handler is added by the test; its loading logo starts inactive so the later
		// deploy can be seen switching it on.
		TELBELOR_LoadGameModeOnClick deploy = m._deployButton.AddComponent<TELBELOR_LoadGameModeOnClick>();
		deploy.loadingLogo = Go("Loading", null, false);
		deploy.thisScene = m.gameObject;
		// A frame lets the manager fill its labels for the robot centred by default, Coyote Tango.
		EngineLoop.Frame();
		Assert.Equal("Coyote Tango", m._jaegerName.text);
		// Axehead was never fought: locked, no deploy.
		Assert.True(m._lockKaiju.activeSelf);
		Assert.False(m._deployButton.GetComponent<Collider>().enabled);

		// Drag centres the carousel entry with this object name; the selection is read on the next
		// frame.
		Drag(m._jaegerSelected, "6 Gipsy Danger");
		Drag(m._kaijuSelected, "3 Onibaba");
		Drag(m._levelSelected, "09 HongKong 3");
		EngineLoop.Frame();
		Assert.Equal("Gipsy Danger", m._jaegerName.text);
		Assert.Equal(GMT.PlayerType.GipsyDanger, GM.GetSelectedPlayer());
		// A levelled weapon's slot label shows its level, and an unlevelled one shows an empty
		// string.
		Assert.Equal("2", m._meleeWeapons[6].GetComponentInChildren<UILabel>().text);
		Assert.Equal("", m._meleeWeapons[7].GetComponentInChildren<UILabel>().text);
		// the equipped sword: its level and its marker
		Assert.Equal("2", m._levelMelee.text);
		Assert.True(m._selectedMeleeWeapon[(int)GMT.OrderedMeleeWeapons.RetractileSword].activeSelf);
		Assert.False(m._meleeWeapons[0].activeSelf);
		Assert.Equal("Onibaba", m._kaijuName.text);
		// Onibaba comes from tier 2; tiers 2-4 fought, the lowest is checked.
		Assert.False(m._kaijuCats[0].gameObject.activeSelf);
		Assert.True(m._kaijuCats[1].GetComponent<UICheckbox>().isChecked);
		Assert.True(m._kaijuCats[3].enabled);
		Assert.False(m._kaijuCats[4].enabled);
		Assert.Equal("HONG KONG 3", m._levelName.text);
		Assert.True(m._deployButton.GetComponent<Collider>().enabled);

		// A locked robot shows the lock and keeps the last robot in GM.
		Drag(m._jaegerSelected, "8 Cherno Alpha");
		EngineLoop.Frame();
		Assert.True(m._lockJaeger.activeSelf);
		Assert.False(m._deployButton.GetComponent<Collider>().enabled);
		Assert.Equal(GMT.PlayerType.GipsyDanger, GM.GetSelectedPlayer());
		// Gipsy Danger is centred again so the deploy button is enabled for the rest of the test.
		Drag(m._jaegerSelected, "6 Gipsy Danger");
		EngineLoop.Frame();

		// The arrow opens and closes the weapon list; the hide collider behind the list closes it too.
		GameObject list = Go("WeaponList", null, false);
		SCR_ButtonDisplayWeapons arrow = Go("Arrow").AddComponent<SCR_ButtonDisplayWeapons>();
		SCR_ButtonDisplayWeapons hide = Go("Hide", list.transform).AddComponent<SCR_ButtonDisplayWeapons>();
		arrow._displayWeapons = hide._displayWeapons = list;
		arrow._rotateArrow = hide._rotateArrow = arrow.gameObject;
		// With _hideCollider set, a click on this button only closes the list. That is why the
		// arrow click after it opens the list rather than closing it.
		hide._hideCollider = true;
		Click(arrow);
		Assert.True(list.activeSelf);
		Click(arrow);
		Assert.False(list.activeSelf);
		Click(arrow);
		Click(hide);
		Assert.False(list.activeSelf);
		Click(arrow);
		Assert.True(list.activeSelf);

		TELBELOR_CustomSelectWeaponButton gun = Go("Plasma").AddComponent<TELBELOR_CustomSelectWeaponButton>();
		gun.weaponType = GMT.ProjectileWeaponType.PlasmaCannon;
		gun.SendMessage("OnClick");
		Assert.Equal("3", m._levelGuns.text);
		// The gun markers are indexed by weapon; index 18 is the marker the no-gun case switches
		// on.
		Assert.True(m._selectedGunWeapon[5].activeSelf);
		Assert.False(m._selectedGunWeapon[18].activeSelf);
		// No gun: the automatic marker, no level.
		gun.weaponType = GMT.ProjectileWeaponType.None;
		gun.SendMessage("OnClick");
		Assert.Equal("", m._levelGuns.text);
		Assert.True(m._selectedGunWeapon[18].activeSelf && !m._selectedGunWeapon[5].activeSelf);
		// Plasma is chosen again so that deploy hands it to GM, as the final assert expects.
		gun.weaponType = GMT.ProjectileWeaponType.PlasmaCannon;
		gun.SendMessage("OnClick");

		// The player checks tier 3; the dimmed tier 5 takes no touch.
		Click(m._kaijuCats[2]);
		Click(m._kaijuCats[4]);
		Assert.True(m._kaijuCats[2].GetComponent<UICheckbox>().isChecked);
		Assert.False(m._kaijuCats[4].GetComponent<UICheckbox>().isChecked);

		// The logo turns on at once; the arena scene loads on the next frame.
		deploy.SendMessage("OnClick");
		Assert.True(deploy.loadingLogo.activeSelf);
		EngineLoop.Frame();
		Assert.Equal("HongKong_3", Application.loadedLevelName);
		// The prefab name joins the kaiju with the checked tier: tier 3 checked gives "_C3".
		Assert.Equal("PFB_Onibaba_C3", GM.GetPrefabName());
		Assert.Equal(GMT.ProjectileWeaponType.PlasmaCannon, GM.GetSelectedWeapon());
	}

	[Fact]
	public void J13_PerfectFightButtonStartsThePresetMatch()
	{
		// Choosing Striker first shows that the preset replaces the robot already in GM.
		GM.SetGameMode(GMT.GameModeType.SingleLevelMode);
		TELBELOR_CustomSelectPlayerButton striker = Go("Striker").AddComponent<TELBELOR_CustomSelectPlayerButton>();
		striker.player = GMT.PlayerType.StrikerEureka;
		striker.SendMessage("OnClick");
		Assert.Equal(GMT.PlayerType.StrikerEureka, GM.GetSelectedPlayer());
		// The preset sets arena, enemy and tier, robot, sword and gun together, and stores the gun
		// in the profile's per-robot selection.
		Go("Perfect").AddComponent<TELBELOR_CustomSelectPerfectFight>().SendMessage("OnClick");
		EngineLoop.Frame();
		Assert.Equal("HongKong_1", Application.loadedLevelName);
		Assert.Equal("PFB_Leatherback_C3", GM.GetPrefabName());
		Assert.Equal(GMT.PlayerType.GipsyDanger, GM.GetSelectedPlayer());
		Assert.Equal(GMT.MeleeWeaponType.RetractileSword, GM.GetSelectedMeleeWeapon());
		Assert.Equal((int)GMT.ProjectileWeaponType.PlasmaCannon, Profile.m_rangeWeaponsSelectedArray[(int)GMT.PlayerType.GipsyDanger]);
	}

	[Fact]
	public void J16_MissionHistoryListsProgressShowsBriefingsAndReplays()
	{
		// With nextMissionNum 3, rows 0 to 2 are reachable and row 3 is locked. Marking mission
		// 0's first secondary complete raises it to 100%, while mission 1, whose secondary is not
		// done, stays at 50%.
		Profile.nextMissionNum = 3;
		Profile.SetSecondaryMissionComplete(0, 0);
		GM.SetGameMode(GMT.GameModeType.StoryMode);
		// Three objective slots: mission 2 (2 primaries, heading, 1 secondary) overflows them.
		SCR_MissionHistoryManager m = MissionHistory(3);
		EngineLoop.Frame();
		Assert.Equal(new[] { "Complete", "Incomplete", "Incomplete", "Locked" }, m.missions.Take(4).Select(t => t.missionStatus.text));
		Assert.Equal(new[] { "100%", "50%", "0%", "N/A" }, m.missions.Take(4).Select(t => t.missionPercent.text));
		Assert.Equal("HONG KONG: KNIFEHEAD", m.missions[0].missionName.text);
		Assert.True(m.missions[2].buttonInfo.collider.enabled);
		Assert.False(m.missions[3].buttonInfo.collider.enabled);

		// Opening a row fills the popup with that mission's name, status and objectives. In
		// mission 0's list, entry 1 is the "Secondary objectives" heading, so the ticks are at 0
		// and 2.
		m.missions[0].buttonInfo.SendMessage("OnClick");
		Assert.Equal("HONG KONG: KNIFEHEAD", m.popUpMissionName.text);
		Assert.Equal("Complete", m.popUpSatus.text);
		Assert.Equal(new[] { "Win the battle", "Secondary objectives", "Evade 2 attacks" }, m.popUpObjectives.Select(l => l.text));
		Assert.True(m.m_objectivesComplete[0].activeSelf && m.m_objectivesComplete[2].activeSelf);

		// Mission 1 has two primaries, so its secondary, shown incomplete, takes the third slot
		// and no heading is shown.
		m.missions[1].buttonInfo.SendMessage("OnClick");
		Assert.Equal("50%", m.popUpPercent.text);
		Assert.Equal("Incomplete", m.popUpSatus.text);
		Assert.Equal(new[] { "Win the battle", "Fire your ranged weapon once", "Block 2 attacks" }, m.popUpObjectives.Select(l => l.text));
		Assert.True(m.m_objectivesComplete[1].activeSelf);
		Assert.True(m.m_objectivesIncomplete[2].activeSelf);

		// Redeploy replays the last mission opened in the popup (mission 2 in GM's numbering). It
		// does not change the next mission number, which stays 3.
		Go("Redeploy").AddComponent<SCR_MissionHistoryReActivate>().manager = m;
		GameObject.Find("Redeploy").SendMessage("OnClick");
		Assert.True(m.loadingLogo.activeSelf);
		Assert.False(m.thisScene.activeSelf);
		EngineLoop.Frame();
		Assert.Equal("SanFrancisco_2", Application.loadedLevelName);
		Assert.Equal(2, GM.GetCurrentMissionNum());
		Assert.Equal(3, GM.GetNextMissionNum());
	}

	[Fact]
	public void J15_ResultsScreenCountsUpSkipsAndPaysLevelUpAndFinisherPrizes()
	{
		// Starting money is 100, so the final balance is 100 + 250 level reward + 15000 score +
		// prizes.
		Profile.PPD = 100;
		GM.SetGameMode(GMT.GameModeType.SingleLevelMode);
		GM.SetSelectedEnemy(GMT.EnemyType.Leatherback);
		// Category 3 against a mark 1 robot gives the 3x handicap checked below.
		GM.SetSelectedEnemyCategory(3);
		GM.StartSelectedGameMode();
		EngineLoop.Frame();
		// The finisher bar earned its three prizes; the outro reports the won fight (5000, 80% health).
		GM.m_rewardManager.RewardRandomKaijuPart();
		GM.m_rewardManager.RewardRandomKaijuPart();
		GM.m_rewardManager.RewardConsumable();
		// Score 5000 with 80% health left. Times the 3x handicap, this gives the 15000 total and
		// experience seen later.
		GM.OnFightFinished(5000, 0.8f);
		// The outro's timeline opens the results (engine data: nothing in src does after a won fight).
		GM.ShowScoreScreen(true);
		EngineLoop.Frame();
		Assert.Equal("tally", Application.loadedLevelName);

		Tally t = TallyScene();
		SCR_TallyManager m = t.tally;
		// The mode's total counts up beside the tally, under its own skip.
		SCR_TallyGetScoreNow scoreNow = Go("ScoreNow", t.root.transform).AddComponent<SCR_TallyGetScoreNow>();
		UILabel byMode = Label("TotalByMode", scoreNow.transform);
		byMode.gameObject.AddComponent<SCR_TallyGetTotalScoreByMode>();
		Assert.True(t.modes.singleLevelModeObjects.activeSelf);
		Assert.Equal("VICTORIES", t.modes.winItSingleLevel.text);
		EngineLoop.Frame();
		Assert.True(m.scoreScreens[2].activeSelf);
		Assert.Equal("1", m.lblLevel.text);
		// The first Leatherback defeated is the first share message.
		Assert.True(t.popUp.gameObject.activeSelf);
		Assert.Contains("Leatherback", t.popUp.messageLabel.text);
		// A category 3 enemy against a mark 1 robot: handicap 3x, shown at once.
		Assert.True(EngineLoop.RunUntil(() => m.lblTotalStory.text != "", 100));
		Assert.Equal("3.0x", m.lblObjectivesStory.text);
		EngineLoop.Run(20);
		// Midway through the count, both totals lie strictly between 0 and the final 15000.
		Assert.InRange(int.Parse(m.lblTotalStory.text), 1, 14999);
		Assert.InRange(int.Parse(byMode.text), 1, 14999);

		// Both counts are skipped. The skip button hides at once, and the totals jump to their
		// final values on the next frame.
		m.SkipButton.SendMessage("OnClick");
		scoreNow.SendMessage("OnClick");
		Assert.False(m.SkipButton.activeSelf);
		EngineLoop.Frame();
		Assert.Equal("15000", m.lblTotalStory.text);
		Assert.Equal("15000", byMode.text);
		// The money total is 100 start + 15000 score + 250 level reward = 15350.
		Assert.True(EngineLoop.RunUntil(() => m.lblMoneyTotal.text == "PP$ 15350", 600), m.lblMoneyTotal.text);
		Assert.Equal("15000", m.lblExperience.text);
		Assert.Equal("2", m.lblLevel.text);
		// The progress bar is about half full.
		Assert.InRange(m.lvlProgressStory.sliderValue, 0.45f, 0.55f);
		// Level 2 reached: its reward (250) was paid with the score's money; the prizes pay in when shown.
		t.rewards.gameObject.SetActive(true);
		EngineLoop.Frame();
		// Sums the money prizes: each slot text starting with "PP$" is split at spaces and its
		// last word parsed, so "PP$ 500" adds 500.
		int prizes = t.rewards.m_rewardSlots.Select(r => r.rewardGift.text).Where(g => g.StartsWith("PP$")).Sum(g => int.Parse(g.Split(' ').Last()));
		Assert.Equal(100 + 250 + 15000 + prizes, Profile.PPD);
		Assert.Equal(2, Profile.playerLevel);
		Assert.Equal("PP$ " + Profile.PPD, t.rewards.m_money.text);
		Assert.False(t.rewards.m_rewardSlots[2].rewardLoseBack.activeSelf);
		Assert.Equal("PP$ 15000", m.lblMoneyScore.text);
	}

	/// <summary>
	/// achievementsCompleted holds one character per achievement type; '1' marks it complete.
	/// </summary>
	static bool Done(PlayerProfile profile, EAchievementType type)
	{
		return profile.achievementsCompleted[(int)type] == '1';
	}

	[Fact]
	public void J17_AchievementsRiseOnFightEventsAndAreKeptInTheProfile()
	{
		// An earlier session: two kaiju kinds beaten, 99 blocks.
		Profile.kaijuTypeDefeated[(int)GMT.EnemyType.Knifehead] = 1;
		Profile.kaijuTypeDefeated[(int)GMT.EnemyType.Mutavore] = 1;
		Profile.kaijuIntelFiles = 2;
		Profile.gameBlocksCounter = 99;
		// The profile is saved, and GM is destroyed and made again, so the counts below must come
		// from the saved data.
		Profile.SaveProfileData(false);
		UnityEngine.Object.Destroy(GM.gameObject);
		EngineLoop.Frame();
		new GameObject("TELBELOR_GameManager").AddComponent<TELBELOR_GameManager>();

		FightScene.StartCustomMatch();
		TELBELOR_LevelManager level = FightScene.Build();
		FightScene.EndSequence();
		// Holding defence while the enemy attacks, then releasing, counts one block. The profile
		// counter goes from 99 to 100, which completes RockSolidFighter.
		GameObject.Find("BUT_Defense").SendMessage("OnPress", true);
		EngineLoop.Frame();
		FightScene.EnemyAttack();
		GameObject.Find("BUT_Defense").SendMessage("OnPress", false);
		Assert.Equal(1, level.GetTimesBlocked());
		Assert.Equal(100, Profile.gameBlocksCounter);
		Assert.True(Done(Profile, EAchievementType.RockSolidFighter));
		// A completed achievement counts no further.
		GameObject.Find("BUT_Defense").SendMessage("OnPress", true);
		// The 40 frames give the defence press time before the second attack. The level's count
		// rises to 2, but the completed achievement's counter stays at 100.
		EngineLoop.Run(40);
		FightScene.EnemyAttack();
		GameObject.Find("BUT_Defense").SendMessage("OnPress", false);
		Assert.Equal(2, level.GetTimesBlocked());
		Assert.Equal(100, Profile.gameBlocksCounter);

		// The win adds one intel file (2 to 3) and records the defeated kaiju in the saved
		// profile.
		FightScene.Win();
		Assert.True(GM.WasVictory());
		Assert.Equal(3, Profile.kaijuIntelFiles);
		// Three intel files complete the Seeker (3), not the Collector (6).
		PlayerProfile saved = Saved();
		Assert.True(Done(saved, EAchievementType.KaijuSeeker));
		Assert.False(Done(saved, EAchievementType.KaijuCollector));
		Assert.True(Done(saved, EAchievementType.RockSolidFighter));
		Assert.False(Done(saved, EAchievementType.AxeheadKiller));
		Assert.Equal(3, saved.kaijuIntelFiles);
		Assert.Equal(100, saved.gameBlocksCounter);
		Assert.Equal(1, saved.kaijuTypeDefeated[(int)GMT.EnemyType.Axehead]);
	}

	/// <summary>
	/// Performs one tutorial reply. For "swipe" it waits out the ignored frames, then strikes. For
	/// "click" it clicks the screen. Any other value names a button, pressed for one frame and
	/// released. The last frame lets the step close.
	/// </summary>
	static void Answer(GameObject screen, string how)
	{
		if (how == "swipe")
		{
			// The step ignores swipes in its first 20 frames.
			EngineLoop.Run(21);
			FightScene.Strike(0);
		}
		else if (how == "click")
			screen.SendMessage("OnClick");
		else
		{
			GameObject.Find(how).SendMessage("OnPress", true);
			EngineLoop.Frame();
			GameObject.Find(how).SendMessage("OnPress", false);
		}
		EngineLoop.Frame();
	}

	[Fact]
	public void J14_TutorialRunsFromTheMenuThroughItsScriptedStepsAndEndsPassed()
	{
		GameObject menu = Go("MainMenu");
		TELBELOR_StartStoryMode story = Go("BUT_Story", menu.transform).AddComponent<TELBELOR_StartStoryMode>();
		story.thisScene = menu;
		story.m_loadingScreen = Go("Loading", null, false);
		story.m_tutorialLoadingLogo = Go("TutorialLoading", null, false);
		GameObject deploy = Go("BUT_Deploy", story.m_tutorialLoadingLogo.transform, false);
		deploy.AddComponent<BoxCollider>();
		deploy.AddComponent<SCR_StartTutorial>();
		story.m_tutorialLoadingLogo.AddComponent<SCR_CheckForTutorialState>().button = deploy;
		// Story mode starts the tutorial: the menu hides and the tutorial loading screen with its
		// deploy button shows.
		story.SendMessage("OnClick");
		EngineLoop.Frame();
		Assert.True(GM.IsTutorial());
		Assert.False(menu.activeSelf);
		// The stage is preloaded, held until the deploy button is pressed.
		Assert.True(deploy.activeSelf);
		// No scene is loaded yet; the stage loads only after deploy is clicked.
		Assert.Equal("", Application.loadedLevelName);
		deploy.SendMessage("OnClick");
		// The deploy collider turns off once pressed, so a second click cannot start the stage
		// again.
		Assert.False(deploy.GetComponent<Collider>().enabled);
		FightScene.Build();
		Assert.Equal("SanFrancisco_5", Application.loadedLevelName);
		Assert.Equal(GMT.PlayerType.GipsyDanger, GM.GetSelectedPlayer());
		Assert.Equal("PFB_Leatherback_C1", GM.GetPrefabName());
		// One reply per tutorial screen, 12 in all. Entries starting with "BUT" name the HUD
		// button the step expects.
		string[] answers = { "BUT_EvadeRight", "BUT_EvadeLeft", "swipe", "BUT_Defense", "click", "swipe", "swipe", "swipe", "swipe", "swipe", "click", "click" };
		TELBELOR_GuiInstance gui = TELBELOR_GuiInstance.Instance;
		gui.m_hideOnTutorial = new[] { "BUT_EvadeRight", "BUT_EvadeLeft", "BUT_Defense" }.Select(GameObject.Find).ToArray();
		// Builds the 12 screens inactive. A button step is tied to its button; step 10 is the
		// special-attack step; every step but 11 blocks attacks; swipe steps get a
		// SwipeRecognizer.
		gui.m_tutorialScreens = Many(12, i =>
		{
			GameObject screen = Go("Tutorial" + i, gui.transform, false);
			TutorialScreenHandler step = screen.AddComponent<TutorialScreenHandler>();
			step.m_HudElementAssociated = answers[i].StartsWith("BUT") ? new[] { GameObject.Find(answers[i]) } : new GameObject[0];
			step.m_activeOnTutorial = new GameObject[0];
			step.m_isSpecial = i == 10;
			step.m_blockAttacks = i != 11;
			if (answers[i] == "swipe")
				screen.AddComponent<SwipeRecognizer>();
			return screen;
		});
		FightScene.EndSequence();
		Assert.False(GameObject.Find("BUT_EvadeRight").GetComponent<UIButton>().isEnabled);

		// Ten scripted steps: the enemy's attacks and openings each bring up the next screen, the player answers it.
		bool[] open = { false, false, true, false, false, true, false, false, false, true };
		for (int i = 0; i < 10; i++)
		{
			if (open[i])
				FightScene.OpenEnemy();
			else
			{
				// The enemy picks the scripted combo of its attack number: two attacks, two attacks, three.
				int combo = open.Take(i).Count(o => o);
				Assert.True(EngineLoop.RunUntil(() => FightScene.Enemy.m_animator.GetBool("combo" + combo), 200), "combo " + combo);
				FightScene.StartAttack();
				// Its AttackSpeed curve slows the attack down for a few frames.
				FightScene.Enemy.m_animator.SetFloat("AttackSpeed", 1f);
				EngineLoop.Run(4);
				FightScene.Enemy.m_animator.SetFloat("AttackSpeed", 0f);
				EngineLoop.Frame();
			}
			GameObject screen = gui.m_tutorialScreens[i];
			Assert.True(screen.activeSelf, "step " + i);
			Assert.Equal(1, gui.m_tutorialScreens.Count(t => t.activeSelf));
			// The first step enables only the right evade button.
			if (i == 0)
				Assert.Equal(new[] { true, false }, new[] { "BUT_EvadeRight", "BUT_EvadeLeft" }.Select(b => GameObject.Find(b).GetComponent<UIButton>().isEnabled));
			// The tenth step lifts the script's bound.
			Assert.Equal(i < 9, GM.IsTutorialBound());
			Answer(screen, answers[i]);
			Assert.False(screen.activeSelf, "step " + i);
			// The enemy is returned to its Start state for the next scripted step; after the last
			// one the fight goes on freely.
			if (i < 9)
				FightScene.Animate("Base Layer.Start");
		}
		Assert.False(GM.IsTutorialBound());
		Assert.True(GM.CanParry());
		// The tutorial is not marked passed until the fight is won.
		Assert.Equal(0, Profile.passedTutorial);

		// After the phase change the special attack step shows, with momentum full.
		bool special = false;
		// The callback runs during the win sequence, while the special screen is up, and answers
		// it there.
		FightScene.Win(() =>
		{
			special = gui.m_tutorialScreens[10].activeSelf && FightScene.Player.GetCurrentMomentum() > 0f;
			Answer(gui.m_tutorialScreens[10], "click");
		});
		Assert.True(special);
		Assert.True(gui.m_tutorialScreens[11].activeSelf);
		Assert.True(GM.WasVictory());
		Assert.Equal(1, Profile.passedTutorial);
		// After the tutorial, the selected robot becomes Coyote Tango, and the passed flag is
		// saved.
		Assert.Equal(GMT.PlayerType.CoyoteTango, GM.GetSelectedPlayer());
		PlayerProfile saved = Saved();
		Assert.Equal(1, saved.passedTutorial);

		// The results' continue takes the player on into story mode.
		LoadButton("Continue", "shatterdome").SendMessage("OnClick");
		EngineLoop.Frame();
		Assert.Equal("shatterdome", Application.loadedLevelName);
		Assert.Equal(GMT.GameModeType.StoryMode, GM.GetGameMode());
	}

	[Fact]
	public void J15_StoryResultsShowTheObjectivesFirstAndCountOnContinue()
	{
		GM.SetGameMode(GMT.GameModeType.StoryMode);
		GM.StartSelectedGameMode();
		FightScene.Build();
		FightScene.EndSequence();
		FightScene.Win();
		// Winning mission 1 moves the next mission to 2 and records level 1 as completed.
		Assert.Equal(2, Profile.nextMissionNum);
		Assert.Equal(1, Profile.lastStoryLevelCompleted);
		int total = GM.GetPlayerScore();
		int objectives = GM.GetPartialScoreValue(GMT.ScoreType.MainMissionComplete);
		Assert.True(objectives > 0);

		GM.ShowScoreScreen(true);
		EngineLoop.Frame();
		Tally t = TallyScene();
		SCR_TallyManager m = t.tally;
		EngineLoop.Frame();
		Assert.True(t.modes.storyModeObjects.activeSelf);
		Assert.True(t.modes.sideMissionInactiveObjects[0].activeSelf);
		// Mission 1: won the battle (check), did not evade twice (cross); the count waits.
		Assert.True(m.scoreScreens[0].activeSelf);
		Assert.Equal("Win the battle", m.primaryLabels[0].text);
		Assert.Equal("Evade 2 attacks", m.secondLabels[0].text);
		Assert.Equal(new[] { true, false }, m.checksAndCrossPrim.Take(2).Select(g => g.activeSelf));
		Assert.Equal(new[] { false, true }, m.checksAndCrossSeco.Take(2).Select(g => g.activeSelf));
		Assert.True(m.WinOrFail[0].activeSelf && m.missionComplete);
		// While the objectives screen is up, the count does not start even after 60 frames.
		EngineLoop.Run(60);
		Assert.Equal("", m.lblTotalStory.text);

		Go("Continue").AddComponent<TELBELOR_ContinueObjectivesScreen>().SendMessage("OnClick");
		// The money count ends at the profile balance, and the objective and total labels then
		// match GM's score.
		Assert.True(EngineLoop.RunUntil(() => m.lblMoneyTotal.text == "PP$ " + Profile.PPD, 900), m.lblMoneyTotal.text);
		Assert.Equal(objectives.ToString(), m.lblObjectivesStory.text);
		Assert.Equal(total.ToString(), m.lblTotalStory.text);
		Assert.Equal(Profile.playerLevel.ToString(), m.lblLevel.text);
		// The skip button hides by itself once the count finishes.
		Assert.True(EngineLoop.RunUntil(() => !m.SkipButton.activeSelf, 30));
	}

	[Fact]
	public void J15_LevelUpRewardsFollowTheirBandsAndTheBarWrapsEachLevel()
	{
		// A level table of 100 experience a level (levels up to 31).
		GM.GetComponent<TELBELOR_LevelUpConfig>().scoreForLevel = Many(31, i => i * 100);
		GM.SetGameMode(GMT.GameModeType.SingleLevelMode);
		GM.OnFightFinished(1050, 1f);
		// Levels 2-5 pay 250, 6 a medium shield, 7-10 pay 300, 11 medium nanobots.
		Assert.Equal(11, Profile.playerLevel);
		// 1050 score, plus 250 for each of levels 2-5, plus 300 for each of levels 7-10; level 6
		// pays a shield, level 11 nanobots.
		Assert.Equal(1050 + 4 * 250 + 4 * 300, Profile.PPD);
		Assert.Equal(0.6f, Profile.ShieldAmount, 3);
		Assert.Equal(0.6f, Profile.NanoBotsAmount, 3);

		GM.ShowScoreScreen(true);
		EngineLoop.Frame();
		Tally t = TallyScene();
		EngineLoop.Frame();
		// The level label starts at the old level 1 and counts up to 11.
		Assert.Equal("1", t.tally.lblLevel.text);
		Assert.True(EngineLoop.RunUntil(() => t.tally.lblMoneyTotal.text == "PP$ " + Profile.PPD, 1500), t.tally.lblMoneyTotal.text);
		Assert.Equal("11", t.tally.lblLevel.text);
		Assert.InRange(t.tally.lvlProgressStory.sliderValue, 0.45f, 0.55f);
		// Each level reached queued its share message; the first waits in the popup.
		Assert.True(t.popUp.gameObject.activeSelf);
		Assert.StartsWith("You reached level 2! Reward: 250 PP$", t.popUp.messageLabel.text);

		// The fight is reset so the next result counts as a new fight. 500 more gives 1550
		// experience, which is level 16.
		GM.ResetCurrentFight();
		GM.OnFightFinished(500, 1f);
		// 12-15 pay 350, 16 four air strikes.
		Assert.Equal(16, Profile.playerLevel);
		Assert.Equal(1050 + 1000 + 1200 + 500 + 4 * 350, Profile.PPD);
		Assert.Equal(4, Profile.AirSupportCount);
	}
}
