/*
 * Builds the object trees that the custom match, mission history and tally scripts read, setting
 * each public field of a script to a new child object. Lists are draggable panels over centring
 * grids, and Drag imitates a player's drag by moving the panel so the named item lies at its
 * origin before recentring. The counts fixed here (27 melee and 18 gun icons, 32 mission tiles,
 * three reward slots, 11 tally animations) are the sizes the scripts get. TallyScene keeps its
 * root inactive until every field is set and only then turns it on.
 */
using com.sellaria;
using UnityEngine;
using static MenuScene;

// Scene objects of the mode screens (custom match, tally, mission history), as their scenes hold them.
public static class ModeScene
{
	// A scrolling list: a draggable panel over a centring grid whose items stand 500 apart.
	public static UICenterOnChild List(string name, Transform parent, params string[] items)
	{
		// Items sit at x = 500 × index, so the third item is at 1000.
		GameObject panel = Go(name, parent);
		panel.AddComponent<UIDraggablePanel>();
		GameObject grid = Go("Grid", panel.transform);
		for (int i = 0; i < items.Length; i++)
			Go(items[i], grid.transform).transform.localPosition = new Vector3(500 * i, 0, 0);
		return grid.AddComponent<UICenterOnChild>();
	}

	// The player's drag: the panel scrolls and, when it stops, centres the nearest item.
	public static void Drag(UICenterOnChild list, string item)
	{
		Transform target = list.transform.Find(item);
		UIDraggablePanel panel = list.transform.parent.GetComponent<UIDraggablePanel>();
		// The move is minus the panel's x minus the item's x: with the panel at 0 and the item at
		// 1000 it moves by -1000; if the panel already stands at -500 it moves by -500. Either way
		// the item lands on the panel's origin, and Recenter then settles on it.
		panel.MoveRelative(new Vector3(-panel.transform.localPosition.x - target.localPosition.x, 0, 0));
		list.Recenter();
	}

	public static GameObject WeaponIcon(int i, Transform parent)
	{
		GameObject icon = Go("Weapon" + i, parent);
		Label("Level", icon.transform);
		Go("Button", icon.transform).AddComponent<BoxCollider>();
		return icon;
	}

	public static SCR_CustomMatchManager CustomMatch()
	{
		Transform root = Go("Custom").transform;
		SCR_CustomMatchManager m = root.gameObject.AddComponent<SCR_CustomMatchManager>();
		// Item names are a leading number and a display name; the lists hold 9 robots, 5 kaiju and
		// 4 levels.
		m._jaegerSelected = List("Jaegers", root, "1 Coyote Tango", "2 Romeo Blue", "3 Yukon Brawler", "4 Crimson Typhoon",
			"5 Horizon Brave", "6 Gipsy Danger", "7 Tacit Ronin", "8 Cherno Alpha", "9 Striker Eureka");
		m._kaijuSelected = List("Kaijus", root, "1 Axehead", "2 Mutavore", "3 Onibaba", "4 Leatherback", "5 Knifehead");
		m._levelSelected = List("Levels", root, "01 Sydney 1", "02 Sydney 2", "07 HongKong 1", "09 HongKong 3");
		// The drag panels are the lists' parents, as List builds them.
		m._dragJaegers = m._jaegerSelected.transform.parent.GetComponent<UIDraggablePanel>();
		m._dragKaijus = m._kaijuSelected.transform.parent.GetComponent<UIDraggablePanel>();
		m._dragLevels = m._levelSelected.transform.parent.GetComponent<UIDraggablePanel>();
		m._jaegerName = Label("JaegerName", root);
		m._kaijuName = Label("KaijuName", root);
		m._levelName = Label("LevelName", root);
		m._levelGuns = Label("LevelGuns", root);
		m._levelMelee = Label("LevelMelee", root);
		m._gridGuns = Go("Guns", root).AddComponent<UIGrid>();
		m._gridMelee = Go("Melee", root).AddComponent<UIGrid>();
		m._gridKaijuCat = Go("Cats", root).AddComponent<UIGrid>();
		m._lockJaeger = Go("LockJaeger", root);
		m._lockKaiju = Go("LockKaiju", root);
		m._deployButton = Go("Deploy", root);
		m._deployButton.AddComponent<BoxCollider>();
		m._deployButtonEffect = Go("DeployEffect", root);
		m._meleeWeapons = Many(27, i => WeaponIcon(i, m._gridMelee.transform));
		m._gunsWeapons = Many(18, i => WeaponIcon(i, m._gridGuns.transform));
		m._selectedMeleeWeapon = Inactive("MeleeMark", 17, root);
		m._selectedGunWeapon = Inactive("GunMark", 19, root);
		// Five category buttons form one radio group rooted at the grid, numbered from 1, so
		// button i gets category i + 1.
		m._kaijuCats = Many<Collider>(5, i =>
		{
			GameObject cat = Go("Cat" + (i + 1), m._gridKaijuCat.transform);
			cat.AddComponent<UICheckbox>().radioButtonRoot = m._gridKaijuCat.transform;
			cat.AddComponent<TELBELOR_CustomSelectEnemyCategoryButton>().category = i + 1;
			return cat.AddComponent<BoxCollider>();
		});
		return m;
	}

	public static SCR_MissionHistoryManager MissionHistory(int slots)
	{
		Transform root = Go("MissionHistory").transform;
		SCR_MissionHistoryManager m = root.gameObject.AddComponent<SCR_MissionHistoryManager>();
		// 32 tiles whose info buttons carry IDs 1 to 32 and start with their colliders off.
		m.missions = Many(32, i =>
		{
			SCR_MissionHistoryManager.MissionTiles tile = new SCR_MissionHistoryManager.MissionTiles();
			Transform t = Go("Mission" + (i + 1), root).transform;
			tile.missionStatus = Label("Status", t);
			tile.missionPercent = Label("Percent", t);
			tile.missionName = Label("Name", t);
			tile.buttonInfo = Go("Info", t);
			tile.buttonInfo.AddComponent<BoxCollider>().enabled = false;
			SCR_MissionHistoryButtonInfo info = tile.buttonInfo.AddComponent<SCR_MissionHistoryButtonInfo>();
			info.manager = m;
			info.ID = i + 1;
			return tile;
		});
		m.popUpMissionName = Label("PopUpName", root);
		m.popUpPercent = Label("PopUpPercent", root);
		m.popUpSatus = Label("PopUpStatus", root);
		m.popUpDeploy = Label("PopUpDeploy", root);
		m.popUpBriefingTitle = Label("PopUpTitle", root);
		// The objective labels and both the complete and incomplete marks all take their count
		// from slots.
		m.popUpObjectives = Many(slots, i => Label("Objective" + i, root));
		m.m_objectivesComplete = Inactive("Complete", slots, root);
		m.m_objectivesIncomplete = Inactive("Incomplete", slots, root);
		m.loadingLogo = Go("Loading", null, false);
		m.thisScene = root.gameObject;
		return m;
	}

	/// <summary>
	/// Returns the root and the scripts on it so a test can reach each part of the tally screen.
	/// </summary>
	public class Tally
	{
		public GameObject root;
		public SCR_TallyModeHandler modes;
		public SCR_TallyManager tally;
		public SCR_PopUpManager popUp;
		public TELBELOR_Rewards rewards;
	}

	// The results scene ("tally"): mode panels, the count-up, the share popup and the prize slots (a panel shown later).
	public static Tally TallyScene()
	{
		Tally t = new Tally();
		// The root stays inactive while it is built; Unity does not call Awake on components of an
		// inactive object, so the scripts first run at the end, with every field set.
		t.root = Go("Tally", null, false);
		Transform root = t.root.transform;
		t.rewards = Go("Rewards", root, false).AddComponent<TELBELOR_Rewards>();
		t.rewards.m_money = Label("RewardsMoney", root);
		// Three prize slots, each with name and gift labels and win, lose and cross objects.
		t.rewards.m_rewardSlots = Many(3, i => new TELBELOR_Rewards.RewardSlot
		{
			rewardName = Label("RewardName" + i, root), rewardGift = Label("RewardGift" + i, root),
			rewardWinBack = Go("WinBack" + i, root), rewardLoseBack = Go("LoseBack" + i, root), rewardLoseX = Go("LoseX" + i, root)
		});
		t.popUp = Go("PopUp", root, false).AddComponent<SCR_PopUpManager>();
		t.popUp.messageLabel = Label("Message", t.popUp.transform);
		t.popUp.m_buttonShare = Go("Share", t.popUp.transform);
		t.popUp.m_dialogueBoxStacker = Go("Stacker", t.popUp.transform);
		t.popUp.m_dialogueBoxChau = Go("Chau", t.popUp.transform);
		Go("Window", t.popUp.transform, false);

		t.modes = t.root.AddComponent<SCR_TallyModeHandler>();
		t.modes.storyModeObjects = Go("Story", root, false);
		t.modes.survivalModeObjects = Go("Survival", root, false);
		t.modes.singleLevelModeObjects = Go("SingleLevel", root, false);
		// The side-mission objects start the opposite way round: the active set hidden, the
		// inactive set shown.
		t.modes.sideMissionActiveObjects = new GameObject[] { Go("SideOn", root, false) };
		t.modes.sideMissionInactiveObjects = new GameObject[] { Go("SideOff", root) };
		t.modes.victoryAd = Go("VictoryAd", root);
		t.modes.failedAd = Go("FailedAd", root);
		t.modes.victoryAd.AddComponent<PlayHavenContentRequester>();
		t.modes.failedAd.AddComponent<PlayHavenContentRequester>();
		t.modes.popUp = t.popUp.gameObject;
		t.modes.winItSurvival = Label("WinItSurvival", root);
		t.modes.winItSingleLevel = Label("WinItSingleLevel", root);

		SCR_TallyManager m = t.tally = t.root.AddComponent<SCR_TallyManager>();
		m.timeForAnimations = 2f;
		m.PrimaryTiles = Inactive("PrimaryTile", 3, root);
		m.SecondaryTiles = Inactive("SecondaryTile", 3, root);
		m.primaryLabels = Many(3, i => Label("Primary" + i, root));
		m.secondLabels = Many(3, i => Label("Secondary" + i, root));
		m.checksAndCrossPrim = Inactive("PrimaryMark", 6, root);
		m.checksAndCrossSeco = Inactive("SecondaryMark", 6, root);
		m.WinOrFail = Inactive("WinOrFail", 2, root);
		m.scoreScreens = Inactive("ScoreScreen", 3, root);
		m.SkipButton = Go("Skip", root);
		m.SkipButton.AddComponent<TELBELOR_But_TallySkip>();
		m.lvlProgressStory = Go("ProgressStory", root).AddComponent<UISlider>();
		m.lvlProgressSurv = Go("ProgressSurvival", root).AddComponent<UISlider>();
		m.popUp = t.popUp;
		// Every public UILabel field of the tally manager gets a label named after the field. None
		// of the fields set by hand above is a UILabel, so this loop replaces none of them.
		foreach (System.Reflection.FieldInfo f in typeof(SCR_TallyManager).GetFields())
			if (f.FieldType == typeof(UILabel))
				f.SetValue(m, Label(f.Name, root));
		m.animTally = Many(11, i => Go("Anim" + i, root).AddComponent<Animation>());
		m.audioTally = Many(2, i => Go("Audio" + i, root).AddComponent<AudioSource>());
		// Turning the root on last lets the tally scripts start with all their references in
		// place.
		t.root.SetActive(true);
		return t;
	}
}
