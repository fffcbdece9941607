/*
 * A single long-lived component holds the player's profile and the state of whichever mode is
 * running, and links the menus to the fight scenes. Awake keeps one instance across scene loads,
 * then loads the profile and creates the story, survival, single-level and tutorial helpers. Menus
 * write selections through the setters, then call SetGameMode and StartSelectedGameMode, which
 * hand off to the helper for that mode. GetStageName records the stage scene so that
 * OnLevelWasLoaded can recognise it and start that mode's level, and GetEnemyName fixes the enemy
 * before SpawnCharacters builds both fighters. When a fight ends, OnFightFinished adds up the
 * partial scores, converts them into experience and money through the global factors, updates the
 * profile's counters and objectives, and saves.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's central object, created by the first scene and kept across scene loads. It owns the
/// profile and the mode helpers (story, survival, single level, tutorial), keeps the player's
/// selections, starts and ends the modes, and turns a finished fight into scores, experience,
/// money, objectives and achievements.
/// </summary>
public class TELBELOR_GameManager : MonoBehaviour
{
	#region Enums

	/// <summary>
	/// Profile arrays are indexed by this order; Any stays last (the robot bay walks every value but
	/// Any as an index).
	/// </summary>
	public enum PlayerType
	{
		/// <summary>
		/// These values are stored as plain ints in the profile (jaegerSelected and the per-robot
		/// arrays), so reordering them changes what saved data means, and it also moves the weapon
		/// blocks of three melee and two ranged weapons that each robot owns.
		/// </summary>
		CoyoteTango = 0,
		CrimsonTyphoon,
		GipsyDanger,
		ChernoAlpha,
		StrikerEureka,
		RomeoBlue,
		HorizonBrave,
		TacitRonin,
		BrawlerYukon,
		Any
	}

	/// <summary>
	/// The nine kaiju index the profile's kaiju arrays; Any stays last.
	/// </summary>
	public enum EnemyType
	{
		/// <summary>
		/// Prefab and skin paths are built from ToString() as "PFB_{name}_C{category}" and
		/// "TEX_{name}_C{category}", so renaming a value changes which asset is loaded; the int
		/// value indexes kaijuTypeDefeated and kaijuMaxLevelFighted.
		/// </summary>
		Axehead = 0,
		Knifehead,
		Mutavore,
		Otachi,
		Leatherback,
		Onibaba,
		Scunner,
		Raiju,
		Slattern,
		Any
	}

	/// <summary>
	/// The three cities first; the values after SanFrancisco are pools a stage is drawn from.
	/// </summary>
	public enum LocationType
	{
		/// <summary>
		/// ToString() forms the stage scene name "{location}_{id}", so each city value has to match
		/// its scene names exactly; GetStageName resolves any value above SanFrancisco into a city
		/// first.
		/// </summary>
		Sydney = 0,
		HongKong,
		SanFrancisco,
		HongKongOrSanFrancisco,
		Any
	}

	/// <summary>
	/// ScriptedMission has the same value as StoryMode, so a switch or comparison on StoryMode also
	/// matches it.
	/// </summary>
	public enum GameModeType
	{
		None = 0,
		StoryMode,
		SurvivalMode,
		SingleLevelMode,
		Tutorial,
		ChallengeMode,
		// The results screen's name for the story mode.
		ScriptedMission = StoryMode
	}

	/// <summary>
	/// Three melee weapons per robot, in PlayerType order; the value indexes meleeWeaponLevel.
	/// </summary>
	public enum OrderedMeleeWeapons
	{
		/// <summary>
		/// MeleeKindName turns a value into its weapon kind by cutting the name at "MK", so names
		/// must be kind plus mark. Robot n owns the values n*3 to n*3+2: GipsyDanger (2) owns 6, 7
		/// and 8, which are RetractileSword, PlasmaBladesMK3 and TigerClawsMK3.
		/// </summary>
		SingleBlade = 0,
		PowerKnucklesMK1,
		ChainsawMK1,
		CircularSaw,
		SerratedBladesMK2,
		TigerClawsMK2,
		RetractileSword,
		PlasmaBladesMK3,
		TigerClawsMK3,
		PowerKnucklesMK4,
		ChainsawMK4,
		ExplosiveFists,
		TwinBlades,
		SerratedBladesMK5,
		PlasmaBladesMK5,
		PowerKnucklesMK2,
		TigerClawsMK1,
		CircularSawMK1,
		ExplosiveFistsMK2,
		PlasmaBladesMK2,
		PowerKnucklesMK3,
		FangBlades,
		DaggerBlades,
		TwofoldBlades,
		SabreFists,
		DeepStrike,
		CycloneRazors,
		None
	}

	/// <summary>
	/// The sixteen weapon kinds (asset names); None is 16.
	/// </summary>
	public enum MeleeWeaponType
	{
		/// <summary>
		/// GetMeleeTypeFromOrdered matches these names as strings, and AttachWeapons uses them in
		/// paths such as "melee/PFB_TigerClaws_L2_L", so each name has to be both a kind prefix and
		/// an asset name.
		/// </summary>
		TwinBlades = 0,
		SerratedBlades,
		PlasmaBlades,
		PowerKnuckles,
		SingleBlade,
		Chainsaw,
		CircularSaw,
		TigerClaws,
		RetractileSword,
		ExplosiveFists,
		FangBlades,
		DaggerBlades,
		TwofoldBlades,
		SabreFists,
		DeepStrike,
		CycloneRazors,
		None
	}

	/// <summary>
	/// Two per robot in PlayerType order: robot n has n*2 and n*2+1. The value indexes
	/// rangeWeaponLevel and rangeWeaponAmmo.
	/// </summary>
	public enum ProjectileWeaponType
	{
		/// <summary>
		/// The full name, mark included, goes into the asset path, for example
		/// "projectiles/PFB_PlasmaCannon_L2_C". GipsyDanger (2) gets 4 and 5, which are
		/// DarkMatterOrbCannonMK2 and PlasmaCannon.
		/// </summary>
		MortarCannonMK2 = 0,
		EnergyCasterMK1,
		GatlingGunMK2,
		EnergyCasterMK2,
		DarkMatterOrbCannonMK2,
		PlasmaCannon,
		FlameThrower,
		EnergyCasterMK4,
		RocketLauncher,
		PulseCannon,
		GatlingGunMK1,
		DarkMatterOrbCannonMK1,
		CryoCannon,
		FreezeCannon,
		MortarCannonMK1,
		EnergyCasterMK3,
		SwarmMissile,
		Blunderbuss,
		None
	}

	/// <summary>
	/// The three items are 0 to 2 (the level-up rewards draw Random.Range(Shield, 3)).
	/// </summary>
	public enum SupportItemType
	{
		/// <summary>
		/// None's value (3) is also the item count: NewBetaTestEquipment takes lastItemTested
		/// modulo it to rotate through the three items.
		/// </summary>
		Shield = 0,
		RepairNanoBots,
		HeavySupportBeacons,
		None
	}

	public enum SupportItemSizeType
	{
		Small = 0,
		Medium,
		Large
	}

	/// <summary>
	/// m_partialScores has one slot per value, sized from the enum's length, and GetPlayerScore
	/// adds up every slot, so a new value gets a slot that counts toward the total.
	/// </summary>
	public enum ScoreType
	{
		Victory = 0,
		FlawlessFight,
		FightSkill,
		SpecialAttack,
		WeaponAttack,
		MainMissionComplete,
		SecondaryObjvsComplete,
		SideMissionComplete
	}

	#endregion

	#region Public vars

	public static Vector3 s_scaleZero = Vector3.zero;

	/// <summary>
	/// Awake sets this and OnDestroy of the same instance clears it. It stays null until the first
	/// Awake, and callers such as the enemy category button use it without a null check.
	/// </summary>
	private static TELBELOR_GameManager m_instance = null;
	public static TELBELOR_GameManager Instance
	{
		get { return m_instance; }
	}

	/// <summary>
	/// Awake creates and loads this before anything that reads it (achievements, selections, the
	/// next mission number). SaveProfile writes it back.
	/// </summary>
	public PlayerProfile					m_playerProfile;
	public AchievementManager				m_achievementManager;
	public ShareManager						m_shareManager;
	public SCR_WeaponsAssetsMap				m_weaponsAssetManager;
	public TELBELOR_RewardManager			m_rewardManager;

	public int								m_shareReward = 50;
	public string[]							AdColontZoneIds = new string[] { string.Empty };
	public bool								isMusicPlaying = false;

	public bool								m_goToBlackMarket = false;
	/// <summary>
	/// Set by the selection and equip setters. In this class only ResetPlayerSelectionAndWeapons
	/// clears it.
	/// </summary>
	public bool								m_profileInfoChanged = false;
	public bool								m_isAttackParriable = true;
	public int								m_lastMissionGeneratedNum = 0;

	// Current fight
	public EnemyType						m_currentEnemytype = EnemyType.Any;
	/// <summary>
	/// This can hold a weapon lent by EquipWeaponForMission that differs from the profile's choice.
	/// None together with level 0 means no ranged weapon is attached.
	/// </summary>
	public ProjectileWeaponType				m_selectedWeapon = ProjectileWeaponType.None;
	/// <summary>
	/// AttachWeapons fills these three and SpawnCharacters sets them to null first. With two hand
	/// anchors, only the left ranged piece is kept here, and StoryTutorialWeapon looks at this
	/// field to decide whether the robot has a ranged weapon.
	/// </summary>
	public GameObject						m_weaponObj;
	public GameObject						m_weaponMeleeLeftObj;
	public GameObject						m_weaponMeleeRightObj;
	/// <summary>
	/// Stays 1 except in single-level mode, where OnFightFinished sets the handicap before reading
	/// the score. ResetCurrentFight puts it back to 1, and GetPlayerScore applies it only in
	/// SingleLevelMode.
	/// </summary>
	public float							m_scoreMultiplier = 1f;

	// Current story mission
	public int								m_currentMissionFight = 0;
	/// <summary>
	/// Set by any lost fight of the mission and cleared only by ResetCurrentMission.
	/// </summary>
	public bool								m_lostFightInMission = false;
	public float[]							m_missionFightsTime = new float[0];
	public float							m_totalMissionTime = 0f;

	/// <summary>
	/// The next main mission to play, kept in the profile.
	/// </summary>
	public int m_nextMissionNum
	{
		get { return m_playerProfile.nextMissionNum; }
		set { m_playerProfile.nextMissionNum = value; }
	}

	// The briefing chosen last is the one deployed: a choice drops the side missions chosen before.
	public int SelectedMissionNum { get { return m_selectedMissionNum; } set { m_selectedMissionNum = value; SelectSide(-1, -1, -1); } }
	/// <summary>
	/// Each side setter writes -1 into the other two indexes, so at most one side index is
	/// non-negative. Side setters leave SelectedMissionNum alone, and StartStoryMission checks the
	/// side indexes first, so a side choice takes precedence over the main mission number.
	/// </summary>
	public int SelectedRandomMissionIdx { get { return m_selectedRandom; } set { SelectSide(value, -1, -1); } }
	public int SelectedBlackMarketMissionIdx { get { return m_selectedBlackMarket; } set { SelectSide(-1, value, -1); } }
	/// <summary>
	/// StartStoryMission starts the beta test only for a value above 0, while the random and
	/// black-market indexes count from 0.
	/// </summary>
	public int SelectedBetaMission { get { return m_selectedBeta; } set { SelectSide(-1, -1, value); } }

	/// <summary>
	/// Awake assigns SelectedMissionNum, which puts the three side indexes at -1; before that they
	/// are all 0.
	/// </summary>
	private int m_selectedMissionNum, m_selectedRandom, m_selectedBlackMarket, m_selectedBeta;

	private void SelectSide(int random, int blackMarket, int beta)
	{
		m_selectedRandom = random;
		m_selectedBlackMarket = blackMarket;
		m_selectedBeta = beta;
	}

	/// <summary>
	/// These mission totals add up across the mission's fights in OnStoryFightFinished and go back
	/// to zero in ResetCurrentMission.
	/// </summary>
	public int CurrentMissionNumParries { get { return m_missionParries; } }
	public int CurrentMissionNumSpecialAttacks { get { return m_missionSpecialAttacks; } }
	public int CurrentMissionNumWeaponAttacks { get { return m_missionWeaponAttacks; } }
	public int CurrentMissionNumKaijuParts { get { return m_missionKaijuParts; } }
	public int CurrentMissionWinsWithSpecial { get { return m_missionWinsWithSpecial; } }
	/// <summary>
	/// ResetCurrentMission sets this to true. It becomes false on any fight that is not won with a
	/// special, and a loss counts as such a fight.
	/// </summary>
	public bool AllFightsWonWithSpecial { get { return m_allFightsWonWithSpecial; } }
	public bool UsedRepairKit { get { return m_usedRepairKit; } }
	public bool WeaponForMissionOnly { get { return m_weaponForMissionOnly; } }

	/// <summary>
	/// The money the current score is worth.
	/// </summary>
	public int PPDAmountFromScore
	{
		// The result is truncated: a score of 1250 with a factor of 0.5 gives 625. The factor
		// stays 1 until the first fight end reads it from the global config.
		get { return (int)(GetPlayerScore() * m_moneyFactor); }
	}

	#endregion

	#region Private vars

	/// <summary>
	/// GetRandomStageId draws from 1 up to this value inclusive, because the integer Random.Range
	/// excludes its upper bound.
	/// </summary>
	private const int				m_stagesPerLocation = 6;
	/// <summary>
	/// The number of random events GenerateSideMissions builds each time a new main mission opens.
	/// </summary>
	private const int				m_randomEventsNum = 2;
	// Side missions open once the two tutorial missions are done.
	private const int				m_firstSideMissionNum = 3;
	// Used when no level table was found: experience needed per level.
	private const int				m_defaultExperiencePerLevel = 10000;

	/// <summary>
	/// StoryManager is added as a component on this object in Awake, so it lives as long as this
	/// object; the other three helpers are plain objects.
	/// </summary>
	private StoryManager			m_storyManager;
	private SurvivalManager			m_survivalManager;
	private SingleLevelManager		m_singleLevelManager;
	private TutorialManager			m_tutorialManager;
	/// <summary>
	/// Supplies the scoreForLevel threshold table and the level-up rewards and messages.
	/// </summary>
	private TELBELOR_LevelUpConfig	m_levelUpConfig;

	/// <summary>
	/// None until SetGameMode or StartSurvivalMode runs. Each End...Mode method clears it only when
	/// its own mode is the current one.
	/// </summary>
	private GameModeType			m_gameMode = GameModeType.None;

	// Selections
	private PlayerType				m_selectedPlayer = PlayerType.CoyoteTango;
	/// <summary>
	/// None with level 0 means no melee weapon is attached. The level comes from the profile and is
	/// 0 for a weapon the player does not own.
	/// </summary>
	private OrderedMeleeWeapons		m_selectedMeleeWeapon = OrderedMeleeWeapons.None;
	private int						m_selectedMeleeWeaponLevel = 0;
	private int						m_selectedWeaponLevel = 0;
	/// <summary>
	/// These custom-match choices are only read when StartSelectedGameMode starts SingleLevelMode.
	/// </summary>
	private EnemyType				m_selectedEnemy = EnemyType.Axehead;
	private int						m_selectedEnemyCategory = 1;
	private LocationType			m_selectedLocation = LocationType.HongKong;
	private int						m_selectedLocationId = 1;

	// Selections saved while a mission forces a robot or a weapon
	private bool					m_selectionSaved = false;
	private PlayerType				m_savedPlayer;
	/// <summary>
	/// While this is true, ammo comes at full capacity, UpdateTotalAmmoAmount leaves the profile's
	/// stock alone, and UpdateMeleeWeaponsEquipped keeps the lent ranged weapon.
	/// </summary>
	private bool					m_weaponForMissionOnly = false;

	// Current fight
	private int						m_currentEnemyCategory = 1;
	/// <summary>
	/// The enemy prefab SpawnCharacters falls back on when no mode helper provides a name.
	/// </summary>
	private string					m_prefabName = string.Empty;
	private Texture					m_enemySkin;
	/// <summary>
	/// GetStageName sets this, and OnLevelWasLoaded starts a level only when the loaded scene has
	/// this exact name.
	/// </summary>
	private string					m_stageName = string.Empty;
	private bool					m_lastFightWon = false;
	/// <summary>
	/// One slot per ScoreType; ResetCurrentFight zeroes the slots and AddPartialScoreValue adds
	/// into them.
	/// </summary>
	private int[]					m_partialScores = new int[System.Enum.GetValues(typeof(ScoreType)).Length];
	/// <summary>
	/// Both factors start at 1 and are refreshed from the global config at each fight end when it
	/// exists; otherwise they keep their last values.
	/// </summary>
	private float					m_expFactor = 1f;
	private float					m_moneyFactor = 1f;
	/// <summary>
	/// A snapshot taken before experience is added, so the results screen can show the progress
	/// from the old level and experience to the new.
	/// </summary>
	private int						m_previousLevel = 1;
	private int						m_previousExp = 0;

	// Current story mission
	private bool					m_storyMissionActive = false;
	private int						m_missionParries;
	private int						m_missionSpecialAttacks;
	private int						m_missionWeaponAttacks;
	private int						m_missionKaijuParts;
	private int						m_missionWinsWithSpecial;
	private bool					m_allFightsWonWithSpecial;
	private bool					m_usedRepairKit;
	/// <summary>
	/// Each melee weapon used in the mission appears once; CheckAllMeleeWeaponsUsed compares the
	/// owned weapons against this list.
	/// </summary>
	private List<OrderedMeleeWeapons>	m_missionMeleeWeaponsUsed = new List<OrderedMeleeWeapons>();

	// Side missions
	private List<StoryManager.MissionInfo>	m_randomEvents = new List<StoryManager.MissionInfo>();
	private List<StoryManager.MissionInfo>	m_blackMarketMissions = new List<StoryManager.MissionInfo>();
	private StoryManager.BlackMarketRequest	m_blackMarketRequest;
	private StoryManager.MissionInfo		m_betaTestMission = new StoryManager.MissionInfo();
	private StoryManager.BetaTestEquipment	m_betaTestEquipment;
	/// <summary>
	/// The next-mission number the side set was built for. Setting it to 0 makes the next
	/// PrepareStoryMode rebuild the set.
	/// </summary>
	private int								m_sideMissionsGeneratedNum = 0;
	/// <summary>
	/// The mission whose tutorial dialogs have all been shown; PrepareStoryMode uses it to stop
	/// them from coming back.
	/// </summary>
	private int								m_tutorialDialogsShownNum = 0;
	/// <summary>
	/// Restore data for the support item a beta test lends: whether one was given, the amount
	/// before the loan, and whether it was equipped.
	/// </summary>
	private bool							m_betaSupportGiven = false;
	private float							m_betaSupportSavedAmount;
	private bool							m_betaSupportSavedEquipped;

	// Survival run
	private bool					m_survivalRunOver = false;

	// Tutorials
	private int						m_currentTutorialScreen = -1;
	/// <summary>
	/// Allows the unparriable tutorial once per story mission; StartStoryMission resets it.
	/// </summary>
	private bool					m_unparriableTutorialShown = false;
	private bool					m_inputBlocked = false;

	/// <summary>
	/// Indexed by weapon level and clamped to 0 through 5: levels 0 and 1 are white, level 3 is
	/// blue, and level 7 uses the last entry.
	/// </summary>
	private static readonly Color[]	s_levelColors = new Color[]
	{
		Color.white,
		Color.white,
		new Color(0.3f, 0.85f, 0.3f),
		new Color(0.3f, 0.6f, 1f),
		new Color(0.75f, 0.4f, 1f),
		new Color(1f, 0.6f, 0.1f)
	};

	#endregion

	#region Unity LifeCycle

	/// <summary>
	/// The order matters here: the profile must be loaded before achievements read from it, before
	/// the next mission number is taken and before selections are loaded.
	/// </summary>
	void Awake()
	{
		// A second copy, for example one in a reloaded first scene, destroys its own object and
		// returns before touching any shared state.
		if (m_instance != null && m_instance != this)
		{
			Destroy(gameObject);
			return;
		}
		m_instance = this;
		DontDestroyOnLoad(gameObject);

		m_playerProfile = new PlayerProfile();
		m_playerProfile.LoadProfileData();

		m_storyManager = gameObject.AddComponent<StoryManager>();
		m_rewardManager = gameObject.AddComponent<TELBELOR_RewardManager>();
		m_levelUpConfig = gameObject.AddComponent<TELBELOR_LevelUpConfig>();

		m_survivalManager = new SurvivalManager();
		m_singleLevelManager = new SingleLevelManager();
		m_tutorialManager = new TutorialManager();
		m_shareManager = new ShareManager();

		m_achievementManager = new AchievementManager();
		m_achievementManager.ReadFromProfile();

		m_weaponsAssetManager = new SCR_WeaponsAssetsMap();
		// The weapon list is read from the Resources text asset "WeaponsList".
		m_weaponsAssetManager.LoadWeaponsInfo(Resources.Load("WeaponsList", typeof(TextAsset)) as TextAsset);

		// Going through the property also sets the three side selections to -1.
		SelectedMissionNum = GetNextMissionNum();

		LoadSelectionsFromProfile();
		m_previousLevel = m_playerProfile.playerLevel;
		m_previousExp = m_playerProfile.totalExp;
	}

	void Start()
	{
		// Start runs after every Awake, so the achievements are already read from the profile when
		// they are uploaded.
		m_achievementManager.UploadAllAchievements();
	}

	/// <summary>
	/// Menu scenes and the "tally" results scene never match a "{location}_{id}" stage name, so
	/// only the stage named by the last GetStageName call starts a level.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
		if (!string.IsNullOrEmpty(m_stageName) && Application.loadedLevelName == m_stageName)
		{
			StartLoadedStage();
		}
	}

	void OnDestroy()
	{
		// Only the live instance clears the static; a duplicate destroyed in Awake leaves it
		// pointing at the original.
		if (m_instance == this)
		{
			m_instance = null;
		}
	}

	#endregion

	#region Game modes

	public GameModeType GetGameMode()
	{
		return m_gameMode;
	}

	/// <summary>
	/// Story missions are rebuilt on entering story mode, or when no mission is running.
	/// Re-selecting story mode in the middle of a mission keeps its state: no change and an active
	/// mission skips the rebuild.
	/// </summary>
	public void SetGameMode(GameModeType mode)
	{
		bool changed = (mode != m_gameMode);
		m_gameMode = mode;
		if (mode == GameModeType.StoryMode && (changed || !m_storyMissionActive))
		{
			PrepareStoryMode();
		}
	}

	public bool IsTutorial()
	{
		return m_gameMode == GameModeType.Tutorial;
	}

	/// <summary>
	/// Starts the mode set by SetGameMode with the current selections.
	/// </summary>
	public void StartSelectedGameMode()
	{
		// Modes not listed here, ChallengeMode among them, do nothing.
		switch (m_gameMode)
		{
		case GameModeType.StoryMode:
			StartStoryMission();
			break;
		case GameModeType.SurvivalMode:
			StartSurvivalMode();
			break;
		case GameModeType.SingleLevelMode:
			ResetCurrentFight();
			m_singleLevelManager.m_totalScore = 0;
			m_singleLevelManager.StartNewLevel(m_selectedPlayer, m_selectedEnemy, m_selectedEnemyCategory, m_selectedLocation, m_selectedLocationId);
			break;
		case GameModeType.Tutorial:
			ResetCurrentFight();
			// A fresh TutorialManager each time, so nothing from an earlier tutorial run carries
			// over.
			m_tutorialManager = new TutorialManager();
			m_currentTutorialScreen = -1;
			m_tutorialManager.StartNewTutorial();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// This sets the mode itself, so it works without calling SetGameMode first; the revive count
	/// and the run-over guard start fresh.
	/// </summary>
	public void StartSurvivalMode()
	{
		m_gameMode = GameModeType.SurvivalMode;
		ResetCurrentFight();
		m_survivalRunOver = false;
		m_survivalManager.m_timesRevived = 0;
		m_survivalManager.StartNewSurvival();
	}

	/// <summary>
	/// Lets the preloaded tutorial stage activate.
	/// </summary>
	public void StartTutorialLevel()
	{
		// Null means the tutorial manager has not started a preload, and then there is nothing to
		// activate.
		if (m_tutorialManager.async != null)
		{
			m_tutorialManager.async.allowSceneActivation = true;
		}
	}

	public bool isTutorialLevelDone()
	{
		AsyncOperation async = m_tutorialManager.async;
		// Unity holds an async scene load at 0.9 progress while allowSceneActivation is false, so
		// 0.9 means the scene is loaded and waiting.
		return async != null && (async.isDone || async.progress >= 0.9f);
	}

	/// <summary>
	/// The next fight of the mission or of the survival run.
	/// </summary>
	public void StartNewFight()
	{
		// Story resets the partial scores for each fight. Survival does not, so its scores add up
		// over the whole run. Single-level starts the whole mode again.
		switch (m_gameMode)
		{
		case GameModeType.StoryMode:
			ResetCurrentFight();
			m_storyManager.StartNewFight();
			break;
		case GameModeType.SurvivalMode:
			m_survivalManager.StartNewFight();
			break;
		case GameModeType.SingleLevelMode:
			StartSelectedGameMode();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Outside an active story mission this only saves, if asked. Otherwise it takes back what a
	/// beta test lent, restores the robot, removes a side mission that was won, clears the side
	/// flags, rebuilds the missions and saves.
	/// </summary>
	public void EndStoryFight(bool saveProfile)
	{
		if (m_gameMode != GameModeType.StoryMode || !m_storyMissionActive)
		{
			if (saveProfile)
			{
				SaveProfile(false);
			}
			return;
		}

		if (m_storyManager.m_isBetaTest)
		{
			// Has no effect unless ApplyBetaTestEquipment actually gave an item.
			ResetSupportItemBetaTest(m_betaTestEquipment.supportItem);
		}
		if (m_storyManager.RestorePlayerSelections())
		{
			RestoreSelections();
		}

		// A side mission that was won is used up.
		if (m_storyManager.m_isSideMission && m_lastFightWon)
		{
			if (m_storyManager.m_isBlackMarketRequest)
			{
				// The index is -1 when nothing is selected, hence the bounds check.
				if (SelectedBlackMarketMissionIdx >= 0 && SelectedBlackMarketMissionIdx < m_blackMarketMissions.Count)
				{
					m_blackMarketMissions.RemoveAt(SelectedBlackMarketMissionIdx);
				}
				// A request that still wants parts offers another mission.
				if (m_blackMarketRequest.kaijuPartsCollected < m_blackMarketRequest.kaijuPartsRequested)
				{
					// The new mission goes to the end of the list, so the indexes of the missions
					// left in place do not change.
					m_blackMarketMissions.Add(m_storyManager.GenerateSideMission());
				}
			}
			else if (m_storyManager.m_isBetaTest)
			{
				// An empty mission has no stages, and StartStoryMission needs stageType.Count > 0,
				// so this beta test cannot be started again.
				m_betaTestMission = new StoryManager.MissionInfo();
			}
			else if (SelectedRandomMissionIdx >= 0 && SelectedRandomMissionIdx < m_randomEvents.Count)
			{
				m_randomEvents.RemoveAt(SelectedRandomMissionIdx);
			}
		}

		m_storyMissionActive = false;
		m_storyManager.m_isSideMission = false;
		m_storyManager.m_isBetaTest = false;
		m_storyManager.m_isBlackMarketRequest = false;
		// Through SelectSide this also sets the black-market and beta indexes to -1, which clears
		// the whole side selection.
		SelectedRandomMissionIdx = -1;

		// Side missions are rebuilt only if the next mission number changed, for example when main
		// mission 3 is won and the next becomes 4.
		PrepareStoryMode();
		if (saveProfile)
		{
			SaveProfile(false);
		}
	}

	/// <summary>
	/// Only leaves the mode; the mission state stays until StartStoryMission resets it.
	/// </summary>
	public void EndStoryMode()
	{
		if (m_gameMode == GameModeType.StoryMode)
		{
			m_gameMode = GameModeType.None;
		}
	}

	/// <summary>
	/// Marking the run over makes DontReviveSurvivalMode return early.
	/// </summary>
	public void EndSurvivalFight()
	{
		if (m_gameMode == GameModeType.SurvivalMode)
		{
			m_survivalRunOver = true;
		}
	}

	public void EndSurvivalMode()
	{
		if (m_gameMode == GameModeType.SurvivalMode)
		{
			m_gameMode = GameModeType.None;
		}
	}

	public void EndSingleLevelFight()
	{
		if (m_gameMode == GameModeType.SingleLevelMode)
		{
			m_singleLevelManager.m_totalScore = 0;
		}
	}

	public void EndSingleLevelMode()
	{
		if (m_gameMode == GameModeType.SingleLevelMode)
		{
			m_gameMode = GameModeType.None;
		}
	}

	public void EndTutorialMode()
	{
		if (m_gameMode == GameModeType.Tutorial)
		{
			m_gameMode = GameModeType.None;
			m_currentTutorialScreen = -1;
		}
	}

	public void EndChallengeFight()
	{
	}

	public void EndChallengeMode()
	{
		if (m_gameMode == GameModeType.ChallengeMode)
		{
			m_gameMode = GameModeType.None;
		}
	}

	/// <summary>
	/// Loads the results screen. The survival exits pass false (the run does not go on); the screen
	/// reads the mode and the scores from here either way.
	/// </summary>
	public void ShowScoreScreen(bool canContinue)
	{
		// The results scene loads asynchronously; its name does not match m_stageName, so
		// OnLevelWasLoaded ignores it.
		Application.LoadLevelAsync("tally");
	}

	#endregion

	#region Fight

	/// <summary>
	/// Called by the level when a fight ends: score is the victory score (0 on a loss), lifeRatio the
	/// robot's health left (0 on a loss).
	/// </summary>
	public void OnFightFinished(int score, float lifeRatio)
	{
		// Only the remaining health decides the result: a lifeRatio of 0.35 is a win and 0 is a
		// loss, whatever the score is.
		bool victory = lifeRatio > 0f;
		m_lastFightWon = victory;
		TELBELOR_LevelManager level = TELBELOR_LevelManager.Instance;

		if (TELBELOR_GlobalConfig.Instance != null)
		{
			m_expFactor = TELBELOR_GlobalConfig.Instance.GetExpConversionFactor();
			m_moneyFactor = TELBELOR_GlobalConfig.Instance.GetMoneyConversionFactor();
		}

		// Only a win adds this fight's scores and defeat statistics. After a loss the partial
		// scores stay as they were, which in survival means the run's total so far.
		if (victory)
		{
			AddFightScores(score, level);
			UpdateDefeatedEnemyStats();
		}

		switch (m_gameMode)
		{
		case GameModeType.StoryMode:
			// Story pays in OnStoryFightFinished, single-level and tutorial pay below on a win,
			// and survival pays once in DontReviveSurvivalMode when the run ends.
			OnStoryFightFinished(victory, lifeRatio, level);
			break;
		case GameModeType.SurvivalMode:
			m_survivalManager.m_playerWasDefeated = !victory;
			m_survivalManager.OnFightFinished(GetPlayerScore(), lifeRatio);
			if (victory)
			{
				m_achievementManager.UpdateWinSurvivalBattle();
			}
			break;
		case GameModeType.SingleLevelMode:
			// The handicap is set before GetPlayerScore is called, so both the helper's score and
			// the payment include it.
			m_scoreMultiplier = GetHandicapMultiplier();
			m_singleLevelManager.OnFightFinished(GetPlayerScore());
			if (victory)
			{
				PayScore(GetPlayerScore());
			}
			break;
		case GameModeType.Tutorial:
			m_tutorialManager.OnFightFinished(GetPlayerScore());
			if (victory)
			{
				PayScore(GetPlayerScore());
			}
			break;
		default:
			break;
		}

		// The profile is saved after every fight end in every mode.
		SaveProfile(true);
	}

	private void OnStoryFightFinished(bool victory, float lifeRatio, TELBELOR_LevelManager level)
	{
		// The story helper gets the result first; the counters and objectives below build on it.
		m_storyManager.OnFightFinished(GetPlayerScore(), lifeRatio);

		// Per-mission counters
		int fightIndex = (m_currentMissionFight > 0) ? m_currentMissionFight - 1 : 0;
		// The array grows if the mission has more fights than it was sized for; for example, a
		// side mission's single slot grows to 3 when fight 3 ends.
		if (fightIndex >= m_missionFightsTime.Length)
		{
			System.Array.Resize(ref m_missionFightsTime, fightIndex + 1);
		}
		if (level != null)
		{
			float fightTime = level.GetTimeElapsedSinceFightStarted();
			m_missionFightsTime[fightIndex] = fightTime;
			m_totalMissionTime += fightTime;
			m_missionParries += level.GetTimesParriedAttack();
			m_missionSpecialAttacks += level.GetTimesSpecialAttackUsed();
			m_missionWeaponAttacks += level.GetTimesWeaponAttackUsed();
			// A loss or a win without a special both clear the all-fights flag, but only a win
			// with a special adds to the count.
			if (victory && level.FinishedWithSpecial())
			{
				m_missionWinsWithSpecial++;
			}
			else
			{
				m_allFightsWonWithSpecial = false;
			}
		}
		// Counts the body-part entries in the reward manager's list, for losses as well as wins.
		int parts = CountKaijuPartsRewarded();
		m_missionKaijuParts += parts;
		if (m_selectedMeleeWeapon != OrderedMeleeWeapons.None && !m_missionMeleeWeaponsUsed.Contains(m_selectedMeleeWeapon))
		{
			m_missionMeleeWeaponsUsed.Add(m_selectedMeleeWeapon);
		}

		// A lost fight sets the mission-lost flag and skips objectives and payment.
		if (!victory)
		{
			m_lostFightInMission = true;
			return;
		}

		if (m_storyManager.m_isSideMission)
		{
			m_storyManager.CheckSideMissionObjectives();
			if (m_storyManager.m_isBlackMarketRequest)
			{
				// For example, with 5 parts requested, 3 already collected and 2 from this fight,
				// the total reaches 5 and the bonus is paid, shared and counted in total earnings.
				m_blackMarketRequest.kaijuPartsCollected += parts;
				if (m_blackMarketRequest.kaijuPartsCollected >= m_blackMarketRequest.kaijuPartsRequested && TELBELOR_GlobalConfig.Instance != null)
				{
					int bonus = TELBELOR_GlobalConfig.Instance.GetBlackMarketRequestMoneyBonus();
					m_playerProfile.PPD += bonus;
					m_playerProfile.totalPpdEarned += bonus;
					m_shareManager.ShareBlackMarketRequestCompleted(bonus);
				}
			}
		}
		else
		{
			// For a main mission, secondary objectives are saved only when all primary objectives
			// are complete.
			m_storyManager.CheckObjectives();
			if (m_storyManager.m_completedPrimaryObjectives)
			{
				SaveSecondaryObjectivesMet();
			}
		}

		// Only a won story fight reaches this point and pays its score.
		PayScore(GetPlayerScore());
	}

	/// <summary>
	/// The fight's own scores: victory, flawless, skill (health kept and melee), specials and weapon
	/// shots.
	/// </summary>
	private void AddFightScores(int victoryScore, TELBELOR_LevelManager level)
	{
		// The victory score is always added; without a level or a config it is the only part
		// added.
		AddPartialScoreValue(ScoreType.Victory, victoryScore);
		TELBELOR_GlobalConfig config = TELBELOR_GlobalConfig.Instance;
		if (level == null || config == null)
		{
			return;
		}
		if (!level.WasPlayerDamaged())
		{
			AddPartialScoreValue(ScoreType.FlawlessFight, config.GetFlawlessScore());
		}
		// The skill factor is a clamped percentage: with a preservation maximum of 1000 and a
		// skill of 80, this adds 800 plus the player's melee score.
		float skill = Mathf.Clamp(level.GetFightSkillFactor(), 0f, 100f);
		AddPartialScoreValue(ScoreType.FightSkill, (int)(config.GetPreservationMaxScore() * skill / 100f) + level.m_meleeScorePlayer);
		// Specials and weapon shots each earn a fixed score per use, multiplied by how many times
		// they were used.
		AddPartialScoreValue(ScoreType.SpecialAttack, level.GetTimesSpecialAttackUsed() * config.GetSpecialAttackScore());
		AddPartialScoreValue(ScoreType.WeaponAttack, level.GetTimesWeaponAttackUsed() * config.GetWeaponAttackScore());
	}

	private void UpdateDefeatedEnemyStats()
	{
		// Any means GetEnemyName has not set a concrete kind, so there is no array slot to update.
		if (m_currentEnemytype == EnemyType.Any)
		{
			return;
		}
		int type = (int)m_currentEnemytype;
		// Read before the increment, so it is true only for the first defeat of this kind.
		bool firstDefeat = m_playerProfile.kaijuTypeDefeated[type] == 0;

		m_playerProfile.kaijuTypeDefeated[type]++;
		m_playerProfile.totalKaijusDefeated++;
		// Keeps the highest category of this kind ever defeated.
		if (m_currentEnemyCategory > m_playerProfile.kaijuMaxLevelFighted[type])
		{
			m_playerProfile.kaijuMaxLevelFighted[type] = m_currentEnemyCategory;
		}

		m_achievementManager.UpdateEnemyCounter(m_currentEnemytype);
		// One intel file per kaiju kind defeated.
		int kindsDefeated = 0;
		for (int i = 0; i < m_playerProfile.kaijuTypeDefeated.Length; i++)
		{
			if (m_playerProfile.kaijuTypeDefeated[i] > 0)
			{
				kindsDefeated++;
			}
		}
		m_achievementManager.UpdateEnemyIntelFiles(kindsDefeated);

		if (firstDefeat)
		{
			// The kaiju's display name comes from the localization key "Kaiju_Name_" followed by
			// the enum name.
			m_shareManager.ShareNewKaijuEncountered(Localization.instance.Get("Kaiju_Name_" + m_currentEnemytype.ToString()));
		}
	}

	private int CountKaijuPartsRewarded()
	{
		int parts = 0;
		foreach (TELBELOR_RewardManager.Reward reward in m_rewardManager.rewardList)
		{
			if (reward.IsBodyPart)
			{
				parts++;
			}
		}
		return parts;
	}

	/// <summary>
	/// Keeps in the profile the secondary objectives met in this mission, by their slot in the
	/// mission's sorted list.
	/// </summary>
	private void SaveSecondaryObjectivesMet()
	{
		// The profile indexes missions from 0 and the story helper from 1.
		int missionIdx = m_storyManager.CurrentMissionNum - 1;
		SortedList<TELBELOR_MissionConfig.ObjectiveType, bool> objectives = m_storyManager.GetMissionObjectives(TELBELOR_MissionConfig.ObjectiveCategory.Secondary);
		// Slot i is the position in a SortedList sorted by ObjectiveType key, so the saved slots
		// follow the key order, not the order the objectives were written.
		for (int i = 0; i < objectives.Count; i++)
		{
			if (objectives.Values[i])
			{
				m_playerProfile.SetSecondaryMissionComplete(missionIdx, i);
			}
		}
	}

	/// <summary>
	/// Custom matches pay more against an enemy above the robot's mark.
	/// </summary>
	private float GetHandicapMultiplier()
	{
		// Clamping the mark to at least 1 avoids dividing by zero. A category-4 enemy against mark
		// 2 gives 2.0; category 1 against mark 3 gives 0.33, which is raised to 1.
		int mark = System.Math.Max(1, m_playerProfile.jaegerLevel[(int)m_selectedPlayer]);
		return System.Math.Max(1f, (float)m_currentEnemyCategory / mark);
	}

	/// <summary>
	/// Instantiates the robot and the enemy of the current fight on their markers, with the robot's
	/// equipped weapons.
	/// </summary>
	public void SpawnCharacters(GameObject playerPos, GameObject enemyPos)
	{
		// Cleared first, so the old scene's weapon objects are no longer referenced when the new
		// fighters spawn.
		m_weaponObj = null;
		m_weaponMeleeLeftObj = null;
		m_weaponMeleeRightObj = null;

		// The defaults come from the selections and the current enemy; each mode's helper replaces
		// them, and other modes keep the defaults.
		string playerName = GetPlayerName(m_selectedPlayer);
		string enemyName = m_prefabName;
		switch (m_gameMode)
		{
		case GameModeType.StoryMode:
			playerName = m_storyManager.m_basePlayerName;
			enemyName = m_storyManager.m_baseEnemyName;
			break;
		case GameModeType.SurvivalMode:
			playerName = m_survivalManager.m_basePlayerName;
			enemyName = m_survivalManager.m_baseEnemyName;
			break;
		case GameModeType.SingleLevelMode:
			playerName = m_singleLevelManager.m_basePlayerName;
			enemyName = m_singleLevelManager.m_baseEnemyName;
			break;
		case GameModeType.Tutorial:
			playerName = m_tutorialManager.m_basePlayerName;
			enemyName = m_tutorialManager.m_baseEnemyName;
			break;
		}

		// A missing prefab or marker skips that fighter without an error.
		GameObject playerPrefab = string.IsNullOrEmpty(playerName) ? null : Resources.Load(playerName) as GameObject;
		if (playerPrefab != null && playerPos != null)
		{
			GameObject player = Instantiate(playerPrefab, playerPos.transform.position, playerPos.transform.rotation) as GameObject;
			AttachWeapons(player.transform);
		}

		GameObject enemyPrefab = string.IsNullOrEmpty(enemyName) ? null : Resources.Load(enemyName) as GameObject;
		if (enemyPrefab != null && enemyPos != null)
		{
			GameObject enemy = Instantiate(enemyPrefab, enemyPos.transform.position, enemyPos.transform.rotation) as GameObject;
			// The skin comes from ChangeEnemySkin and stays until that is called again, so it can
			// carry over to later fights.
			if (m_enemySkin != null)
			{
				ApplyTextureToObject(enemy, m_enemySkin);
			}
		}
	}

	private void AttachWeapons(Transform model)
	{
		// Level 0 means the weapon is not owned, so nothing is attached.
		if (m_selectedMeleeWeapon != OrderedMeleeWeapons.None && m_selectedMeleeWeaponLevel > 0)
		{
			MeleeWeaponType type = GetMeleeTypeFromOrdered(m_selectedMeleeWeapon);
			string pathLeft;
			string pathRight;
			// PlasmaBlades load from the Resources root with a " 1" suffix: level 3 gives
			// "PFB_PlasmaBlades_L3_L 1", while TigerClaws level 2 gives
			// "melee/PFB_TigerClaws_L2_L".
			if (type == MeleeWeaponType.PlasmaBlades)
			{
				pathLeft = string.Format("PFB_{0}_L{1}_L 1", type, m_selectedMeleeWeaponLevel);
				pathRight = string.Format("PFB_{0}_L{1}_R 1", type, m_selectedMeleeWeaponLevel);
			}
			else
			{
				pathLeft = string.Format("melee/PFB_{0}_L{1}_L", type, m_selectedMeleeWeaponLevel);
				pathRight = string.Format("melee/PFB_{0}_L{1}_R", type, m_selectedMeleeWeaponLevel);
			}
			m_weaponMeleeLeftObj = InstantiateOnAnchor(pathLeft, FindObject(model, "Melee_Weapon_Anchor_L"));
			m_weaponMeleeRightObj = InstantiateOnAnchor(pathRight, FindObject(model, "Melee_Weapon_Anchor_R"));
		}

		if (m_selectedWeapon != ProjectileWeaponType.None && m_selectedWeaponLevel > 0)
		{
			TELBELOR_WeaponAnchorConfig anchorConfig = model.GetComponentInChildren<TELBELOR_WeaponAnchorConfig>();
			// A model set for the centre anchor takes a single piece; otherwise the ranged weapon
			// is split over the same two hand anchors the melee weapon uses.
			if (anchorConfig != null && anchorConfig.m_weaponAnchorPoint == TELBELOR_WeaponAnchorConfig.AnchorPointType.C)
			{
				string pathC = string.Format("projectiles/PFB_{0}_L{1}_C", m_selectedWeapon, m_selectedWeaponLevel);
				m_weaponObj = InstantiateOnAnchor(pathC, FindObject(model, "Weapon_Anchor_C"));
			}
			else
			{
				string pathLeft = string.Format("projectiles/PFB_{0}_L{1}_L", m_selectedWeapon, m_selectedWeaponLevel);
				string pathRight = string.Format("projectiles/PFB_{0}_L{1}_R", m_selectedWeapon, m_selectedWeaponLevel);
				m_weaponObj = InstantiateOnAnchor(pathLeft, FindObject(model, "Melee_Weapon_Anchor_L"));
				InstantiateOnAnchor(pathRight, FindObject(model, "Melee_Weapon_Anchor_R"));
			}
		}
	}

	/// <summary>
	/// Returns null when the prefab or the anchor is missing.
	/// </summary>
	private GameObject InstantiateOnAnchor(string path, GameObject anchor)
	{
		GameObject prefab = Resources.Load(path) as GameObject;
		if (prefab == null || anchor == null)
		{
			return null;
		}
		GameObject weapon = Instantiate(prefab, anchor.transform.position, anchor.transform.rotation) as GameObject;
		// Parenting to the anchor makes the weapon follow the model's bones.
		weapon.transform.parent = anchor.transform;
		return weapon;
	}

	public float GetPlayerHealthRatio()
	{
		switch (m_gameMode)
		{
		case GameModeType.StoryMode:
			return m_storyManager.GetPlayerLifeRatio();
		case GameModeType.SurvivalMode:
			return m_survivalManager.GetPlayerLifeRatio();
		default:
			// Modes without health carried between fights start at full health.
			return 1f;
		}
	}

	/// <summary>
	/// The repair kit: the robot starts the mission's next fight at full health.
	/// </summary>
	public void RepairJaeger()
	{
		// Only story mode carries health between fights; the flag is exposed as UsedRepairKit.
		if (m_gameMode == GameModeType.StoryMode)
		{
			m_storyManager.SetPlayerLifeRatio(1f);
			m_usedRepairKit = true;
		}
	}

	public bool WasVictory()
	{
		return m_lastFightWon;
	}

	public int GetEnemyCategory()
	{
		return m_currentEnemyCategory;
	}

	public string GetPrefabName()
	{
		return m_prefabName;
	}

	/// <summary>
	/// Integer division works in tens of kills: 37 defeats give 3, which is 0.03, and 150 defeats
	/// give min(15, 10), which is 0.10.
	/// </summary>
	public float GetEnemyDefeatedBonus(EnemyType type)
	{
		if (type == EnemyType.Any)
		{
			return 0f;
		}
		// 1% per ten kills, up to 10%.
		return System.Math.Min(m_playerProfile.kaijuTypeDefeated[(int)type] / 10, 10) / 100f;
	}

	public int GetEnemyTypeDefeatedNum(EnemyType type)
	{
		return m_playerProfile.kaijuTypeDefeated[(int)type];
	}

	public int GetAvailableProjectileAmmo(TELBELOR_WeaponConfig config)
	{
		// A lent weapon comes with a full magazine and does not touch the profile's stock.
		if (m_weaponForMissionOnly)
		{
			return config.m_ammoCapacity;
		}
		if (config.weaponType == ProjectileWeaponType.None)
		{
			return 0;
		}
		// Limited by both the magazine and the profile stock: a capacity of 20 with 7 rounds in
		// stock gives 7.
		return System.Math.Min(config.m_ammoCapacity, m_playerProfile.rangeWeaponAmmo[(int)config.weaponType]);
	}

	public void UpdateTotalAmmoAmount(int amount)
	{
		if (m_weaponForMissionOnly || m_selectedWeapon == ProjectileWeaponType.None)
		{
			return;
		}
		int index = (int)m_selectedWeapon;
		// amount is signed, so a negative value spends ammo, and the stock never drops below 0: 3
		// rounds with -5 gives 0.
		m_playerProfile.rangeWeaponAmmo[index] = System.Math.Max(0, m_playerProfile.rangeWeaponAmmo[index] + amount);
	}

	#endregion

	#region Scores, experience, level and money

	public void AddPartialScoreValue(ScoreType type, int value)
	{
		// Values add up until ResetCurrentFight zeroes them.
		m_partialScores[(int)type] += value;
	}

	public int GetPartialScoreValue(ScoreType type)
	{
		return m_partialScores[(int)type];
	}

	/// <summary>
	/// The sum of the partial scores; custom matches apply their handicap multiplier.
	/// </summary>
	public int GetPlayerScore()
	{
		// For example, victory 1000 plus flawless 500 plus skill 300 gives 1800; in single-level
		// mode a handicap of 1.5 makes it 2700.
		int total = 0;
		for (int i = 0; i < m_partialScores.Length; i++)
		{
			total += m_partialScores[i];
		}
		if (m_gameMode == GameModeType.SingleLevelMode)
		{
			total = (int)(total * m_scoreMultiplier);
		}
		return total;
	}

	public int GetPlayerExperienceGained()
	{
		// The same truncating conversion UpdatePlayerLevel applies to the experience it adds.
		return (int)(GetPlayerScore() * m_expFactor);
	}

	public int GetPlayerCurrentExperience()
	{
		return m_playerProfile.totalExp;
	}

	public int GetPlayerCurrentLevel()
	{
		return m_playerProfile.playerLevel;
	}

	public int GetPlayerPreviousLevel()
	{
		return m_previousLevel;
	}

	public int GetPlayerCurrentMoney()
	{
		return m_playerProfile.PPD;
	}

	/// <summary>
	/// How far the experience is into the current level, 0 to 1.
	/// </summary>
	public float GetPlayerExpProgression()
	{
		return GetExpProgression(m_playerProfile.playerLevel, m_playerProfile.totalExp);
	}

	public float GetPlayerPrevExpProgression()
	{
		return GetExpProgression(m_previousLevel, m_previousExp);
	}

	/// <summary>
	/// Adds the experience a score is worth; each level reached pays its level-up reward and queues
	/// its share message.
	/// </summary>
	public void UpdatePlayerLevel(int score)
	{
		// The snapshot is taken before experience is added, so the results screen can compare
		// before and after.
		m_previousLevel = m_playerProfile.playerLevel;
		m_previousExp = m_playerProfile.totalExp;

		m_playerProfile.totalExp += (int)(score * m_expFactor);
		// The loop allows several levels from one score. With the default of 10000 per level, 8000
		// experience plus 25000 gained reaches levels 2, 3 and 4 (at 10000, 20000 and 30000) and
		// stops below 40000; each level reached pays its reward.
		while (m_playerProfile.totalExp >= GetExperienceForLevel(m_playerProfile.playerLevel + 1))
		{
			m_playerProfile.playerLevel++;
			m_levelUpConfig.GiveLevelUpReward(m_playerProfile.playerLevel);
			m_shareManager.ShareLevelUp(m_playerProfile.playerLevel, m_levelUpConfig.GetLevelUpRewardMessage());
		}
	}

	/// <summary>
	/// Pays the money a score is worth.
	/// </summary>
	public void UpdatePlayerRewards(int score)
	{
		// Money is truncated like experience and counts toward both the balance and the lifetime
		// total.
		int money = (int)(score * m_moneyFactor);
		m_playerProfile.PPD += money;
		m_playerProfile.totalPpdEarned += money;
	}

	private void PayScore(int score)
	{
		// Experience comes first, so any level-up rewards are granted before the money for the
		// same score.
		UpdatePlayerLevel(score);
		UpdatePlayerRewards(score);
	}

	private float GetExpProgression(int level, int exp)
	{
		// With the default table, level 2 runs from 10000 to 20000, so 15000 experience gives 0.5.
		int from = GetExperienceForLevel(level);
		int to = GetExperienceForLevel(level + 1);
		// Guards against a table whose next threshold does not rise, which would otherwise divide
		// by zero or a negative number.
		if (to <= from)
		{
			return 0f;
		}
		return Mathf.Clamp01((float)(exp - from) / (to - from));
	}

	/// <summary>
	/// The experience at which a level starts: scoreForLevel[level - 1], the last step repeated
	/// past the table's end.
	/// </summary>
	private int GetExperienceForLevel(int level)
	{
		if (level <= 1)
		{
			return 0;
		}
		// Entry i is the experience needed to reach level i + 1.
		int[] table = m_levelUpConfig.scoreForLevel;
		if (table == null || table.Length == 0)
		{
			return (level - 1) * m_defaultExperiencePerLevel;
		}
		if (level - 1 < table.Length)
		{
			return table[level - 1];
		}
		// Past the table, the last step repeats. For the table {0, 1000, 3000}, level 4 starts at
		// 3000 + 1 × 2000 = 5000 and level 5 at 7000. A single-entry table or a step that does not
		// rise uses the default of 10000.
		int last = table[table.Length - 1];
		int step = (table.Length > 1) ? last - table[table.Length - 2] : m_defaultExperiencePerLevel;
		if (step <= 0)
		{
			step = m_defaultExperiencePerLevel;
		}
		return last + (level - table.Length) * step;
	}

	#endregion

	#region Story mode

	/// <summary>
	/// Builds the main missions up to the next one and, with each newly opened main mission, a new
	/// set of side missions.
	/// </summary>
	private void PrepareStoryMode()
	{
		// The main missions are rebuilt on every call.
		m_storyManager.GenerateMissions();
		// A mission's tutorial dialogs run once; a rebuild of the same missions does not bring them back.
		if (m_tutorialDialogsShownNum == GetNextMissionNum())
		{
			m_storyManager.m_tutorialsToShow = 0;
		}
		// Side missions belong to one next-mission number and are rebuilt only when it changes.
		if (m_sideMissionsGeneratedNum != GetNextMissionNum())
		{
			GenerateSideMissions();
		}
	}

	private void GenerateSideMissions()
	{
		// The number is recorded before the early return, so missions below the first side mission
		// are not checked again.
		m_sideMissionsGeneratedNum = GetNextMissionNum();
		m_randomEvents.Clear();
		m_blackMarketMissions.Clear();
		m_betaTestMission = new StoryManager.MissionInfo();
		// Missions 1 and 2 offer no side missions: the lists stay empty and the beta mission has
		// no stages.
		if (GetNextMissionNum() < m_firstSideMissionNum)
		{
			return;
		}

		for (int i = 0; i < m_randomEventsNum; i++)
		{
			m_randomEvents.Add(m_storyManager.GenerateSideMission());
		}

		// Every set has one black-market request and starts with a single mission for it.
		m_blackMarketRequest = m_storyManager.NewBlackMarketRequest();
		m_blackMarketMissions.Add(m_storyManager.GenerateSideMission());

		m_betaTestMission = m_storyManager.GenerateSideMission();
		m_betaTestEquipment = NewBetaTestEquipment();
	}

	/// <summary>
	/// A beta test lends the first robot not owned yet; with every robot owned, a support item.
	/// </summary>
	private StoryManager.BetaTestEquipment NewBetaTestEquipment()
	{
		StoryManager.BetaTestEquipment equipment = new StoryManager.BetaTestEquipment();
		// The counter carries over from the previous equipment, which makes the lent support item
		// rotate: lastItemTested 4 becomes 5, and 5 % 3 = 2 gives HeavySupportBeacons.
		equipment.lastItemTested = m_betaTestEquipment.lastItemTested + 1;
		equipment.jaeger = PlayerType.Any;
		equipment.weaponMelee = OrderedMeleeWeapons.None;
		equipment.weaponProjectile = ProjectileWeaponType.None;
		equipment.supportItem = SupportItemType.None;

		for (int i = 0; i < (int)PlayerType.Any; i++)
		{
			// Lends the first locked robot in PlayerType order, at the level the profile holds for
			// it.
			if (!IsJaegerUnlocked((PlayerType)i))
			{
				equipment.jaeger = (PlayerType)i;
				equipment.jaegerLevel = m_playerProfile.jaegerLevel[i];
				break;
			}
		}
		if (equipment.jaeger == PlayerType.Any)
		{
			equipment.supportItem = (SupportItemType)(equipment.lastItemTested % (int)SupportItemType.None);
		}
		return equipment;
	}

	private void StartStoryMission()
	{
		// Each mission starts with fresh fight scores and mission counters.
		ResetCurrentFight();
		ResetCurrentMission();
		m_storyMissionActive = true;
		m_unparriableTutorialShown = false;
		m_storyManager.m_isSideMission = false;
		m_storyManager.m_isBetaTest = false;
		m_storyManager.m_isBlackMarketRequest = false;

		// The order of precedence is random event, then black market, then beta test, then main
		// mission.
		if (SelectedRandomMissionIdx >= 0 && SelectedRandomMissionIdx < m_randomEvents.Count)
		{
			StartSideMission(m_randomEvents[SelectedRandomMissionIdx]);
		}
		else if (SelectedBlackMarketMissionIdx >= 0 && SelectedBlackMarketMissionIdx < m_blackMarketMissions.Count)
		{
			m_storyManager.m_isBlackMarketRequest = true;
			StartSideMission(m_blackMarketMissions[SelectedBlackMarketMissionIdx]);
		}
		else if (SelectedBetaMission > 0 && m_betaTestMission.stageType.Count > 0)
		{
			m_storyManager.m_isBetaTest = true;
			ApplyBetaTestEquipment();
			StartSideMission(m_betaTestMission);
		}
		else
		{
			// A selected main mission number above 0 wins; otherwise the next one is played.
			int missionNum = (SelectedMissionNum > 0) ? SelectedMissionNum : GetNextMissionNum();
			// One time slot for each fight of the mission.
			m_missionFightsTime = new float[m_storyManager.GetTotalFightsInMission(missionNum)];
			m_storyManager.StartMission(missionNum);
		}
	}

	private void StartSideMission(StoryManager.MissionInfo mission)
	{
		m_storyManager.m_isSideMission = true;
		// StoryManager clears these only for a main mission; the map reads them after this fight.
		m_storyManager.m_playerWasDefeated = m_storyManager.m_failedMission = false;
		// A side mission is a single fight, so it gets one time slot.
		m_missionFightsTime = new float[1];
		m_storyManager.StartSideMission(mission);
	}

	private void ApplyBetaTestEquipment()
	{
		// EquipJaegerForMission saves the current robot first, so EndStoryFight can restore it.
		if (m_betaTestEquipment.jaeger != PlayerType.Any)
		{
			EquipJaegerForMission(m_betaTestEquipment.jaeger);
		}
		SupportItemType item = m_betaTestEquipment.supportItem;
		if (item != SupportItemType.None)
		{
			// The amount and equipped state are saved before the loan so ResetSupportItemBetaTest
			// can put them back.
			m_betaSupportSavedAmount = GetSupportItemAmount(item);
			m_betaSupportSavedEquipped = IsSupportItemEquipped(item);
			m_betaSupportGiven = true;
			UpdateSupportItemCount(item, 1f);
			EquipSupportItem(item, true);
		}
	}

	/// <summary>
	/// Takes back the support item lent by a beta test.
	/// </summary>
	public void ResetSupportItemBetaTest(SupportItemType item)
	{
		if (!m_betaSupportGiven || item == SupportItemType.None)
		{
			return;
		}
		m_betaSupportGiven = false;
		// The minimum returns the loan without refunding items used: saved 2, lent up to 3, used
		// 2, leaves 1 and min gives 1; if none were used, 3 drops back to 2.
		SetSupportItemCount(item, System.Math.Min(GetSupportItemAmount(item), m_betaSupportSavedAmount));
		EquipSupportItem(item, m_betaSupportSavedEquipped);
	}

	public int GetNextMissionNum()
	{
		return m_nextMissionNum;
	}

	public int GetCurrentMissionNum()
	{
		return m_storyManager.CurrentMissionNum;
	}

	public StoryManager.MissionInfo GetMissionInfo(int missionNum)
	{
		return m_storyManager.GetMissionInfo(missionNum);
	}

	public SortedList<TELBELOR_MissionConfig.ObjectiveType, bool> GetMissionObjectives(TELBELOR_MissionConfig.ObjectiveCategory category)
	{
		return m_storyManager.GetMissionObjectives(category);
	}

	public string[] GetMissionPrimaryObjectivesDescriptions(int missionNum)
	{
		return m_storyManager.GetMissionPrimaryObjectivesDescriptions(missionNum);
	}

	public string[] GetMissionSecondaryObjectivesDescriptions(int missionNum)
	{
		return m_storyManager.GetMissionSecondaryObjectivesDescriptions(missionNum);
	}

	/// <summary>
	/// A cleared mission is worth 50 (the history shows its primaries complete from 50) and its
	/// secondary objectives share the other 50, e.g. cleared with one of two met gives 75.
	/// </summary>
	public float GetMissionProgressPercentage(int missionNum)
	{
		// A mission counts as cleared when it comes before the next one, or when every main
		// mission is finished.
		bool cleared = missionNum < GetNextMissionNum() || AllMainMissionsFinished();
		if (!cleared || missionNum < 1 || missionNum > m_storyManager.m_mainMissions.Count)
		{
			return 0f;
		}
		StoryManager.MissionInfo mission = m_storyManager.GetMissionInfo(missionNum);
		int objectives = (mission.secondaryObjectives != null) ? mission.secondaryObjectives.AvailableObjectives.Count : 0;
		int met = 0;
		for (int i = 0; i < objectives; i++)
		{
			if (m_playerProfile.IsSecondaryMissionsComplete(missionNum - 1, i))
			{
				met++;
			}
		}
		// Without secondary objectives a cleared mission shows 100; with two of three met it shows
		// round(50 + 33.3), which is 83.
		return (objectives == 0) ? 100f : (float)System.Math.Round(50f + 50f * met / objectives);
	}

	public bool IsMissionFinished()
	{
		if (m_gameMode != GameModeType.StoryMode)
		{
			return true;
		}
		return m_storyManager.IsMissionFinished();
	}

	public bool AllMainMissionsFinished()
	{
		// Both the next mission number and the profile's last completed level must have reached
		// the maximum.
		return GetNextMissionNum() >= m_storyManager.MaxMissionsNum && m_playerProfile.lastStoryLevelCompleted >= m_storyManager.MaxMissionsNum;
	}

	/// <summary>
	/// Every melee weapon the robot owns has fought in this mission.
	/// </summary>
	public bool CheckAllMeleeWeaponsUsed()
	{
		// Weapons at level 0 are not owned and are skipped. If the robot owns none, the result is
		// false.
		int owned = 0;
		foreach (OrderedMeleeWeapons weapon in GetEquippableMeleeWeaponsForJaeger(m_selectedPlayer))
		{
			if (weapon == OrderedMeleeWeapons.None || m_playerProfile.meleeWeaponLevel[(int)weapon] <= 0)
			{
				continue;
			}
			owned++;
			if (!m_missionMeleeWeaponsUsed.Contains(weapon))
			{
				return false;
			}
		}
		return owned > 0;
	}

	public bool IsMainMission()
	{
		return m_gameMode == GameModeType.StoryMode && !m_storyManager.m_isSideMission;
	}

	public bool IsInSideMission()
	{
		return m_gameMode == GameModeType.StoryMode && m_storyManager.m_isSideMission;
	}

	public bool IsInBlackMarketMission()
	{
		return IsInSideMission() && m_storyManager.m_isBlackMarketRequest;
	}

	public bool IsBetaMission()
	{
		return IsInSideMission() && m_storyManager.m_isBetaTest;
	}

	public bool IsFinishingLastMission()
	{
		return IsMainMission() && m_storyManager.IsFinishingLastMission();
	}

	public bool MustPlaySimpleDeathInStory()
	{
		return IsMainMission() && m_storyManager.MustPlaySimpleDeath();
	}

	public bool WasMissionFailed()
	{
		return m_storyManager.m_failedMission;
	}

	public bool WasPlayerDefeated()
	{
		if (m_gameMode == GameModeType.SurvivalMode)
		{
			return m_survivalManager.m_playerWasDefeated;
		}
		// Every mode other than survival reads the story helper's flag.
		return m_storyManager.m_playerWasDefeated;
	}

	public string GetStoryEventBaseName()
	{
		return m_storyManager.m_eventNameBase ?? string.Empty;
	}

	public StoryManager.MissionInfo GetStoryMissionFromProfile(int totalFights)
	{
		return m_playerProfile.GetStoryMission(GetNextMissionNum(), totalFights);
	}

	public void UpdateStoryMissionInProfile(int missionNum, StoryManager.MissionInfo mission)
	{
		m_playerProfile.UpdateStoryMission(missionNum, mission);
	}

	public List<StoryManager.MissionInfo> GetRandomEventsInfo()
	{
		return m_randomEvents;
	}

	public List<StoryManager.MissionInfo> GetBlackMarketMissionsInfo()
	{
		return m_blackMarketMissions;
	}

	public StoryManager.BlackMarketRequest GetBlackMarketRequestInfo()
	{
		return m_blackMarketRequest;
	}

	public StoryManager.MissionInfo GetBetaTestMissionInfo()
	{
		return m_betaTestMission;
	}

	public StoryManager.BetaTestEquipment GetBetaTestEquipmentInfo()
	{
		return m_betaTestEquipment;
	}

	/// <summary>
	/// A stage is free when no main or side mission already has its marker there.
	/// </summary>
	public bool IsLocationAvailable(LocationType location, int stageId)
	{
		// Only the last main mission, the one still to be played, is checked against the stage.
		if (m_storyManager.m_mainMissions.Count > 0)
		{
			StoryManager.MissionInfo next = m_storyManager.m_mainMissions[m_storyManager.m_mainMissions.Count - 1];
			if (UsesStage(next, location, stageId))
			{
				return false;
			}
		}
		foreach (StoryManager.MissionInfo mission in m_randomEvents)
		{
			if (UsesStage(mission, location, stageId))
			{
				return false;
			}
		}
		foreach (StoryManager.MissionInfo mission in m_blackMarketMissions)
		{
			if (UsesStage(mission, location, stageId))
			{
				return false;
			}
		}
		return !UsesStage(m_betaTestMission, location, stageId);
	}

	private bool UsesStage(StoryManager.MissionInfo mission, LocationType location, int stageId)
	{
		// Only a mission's first stage is compared; an empty mission uses no stage.
		return mission != null && mission.stageType.Count > 0 && mission.stageType[0] == location && mission.stageId[0] == stageId;
	}

	public LocationType GetRandomStageType(LocationType location)
	{
		switch (location)
		{
		case LocationType.Any:
			// Draws Sydney, HongKong or SanFrancisco, because the integer Random.Range excludes
			// its upper bound.
			return (LocationType)Random.Range((int)LocationType.Sydney, (int)LocationType.SanFrancisco + 1);
		case LocationType.HongKongOrSanFrancisco:
			return (Random.Range(0, 2) == 0) ? LocationType.HongKong : LocationType.SanFrancisco;
		default:
			return location;
		}
	}

	public int GetRandomStageId(LocationType location)
	{
		// Draws 1 through 6 for any location.
		return Random.Range(1, m_stagesPerLocation + 1);
	}

	/// <summary>
	/// The scene of a stage, e.g. "HongKong_3"; a pool or id 0 draws a stage at random.
	/// </summary>
	public string GetStageName(int stageId, LocationType location)
	{
		// A pool value is resolved to a single city before the name is built.
		if (location > LocationType.SanFrancisco)
		{
			location = GetRandomStageType(location);
		}
		if (stageId <= 0)
		{
			stageId = GetRandomStageId(location);
		}
		// The stage name is stored as well as returned; this call must come before the scene load
		// so OnLevelWasLoaded recognises the stage.
		m_stageName = string.Format("{0}_{1}", location, stageId);
		return m_stageName;
	}

	public void EquipJaegerForMission(PlayerType player)
	{
		// The saved robot is the one chosen before the first forced equip.
		SaveSelections();
		SetSelectedPlayer(player);
	}

	/// <summary>
	/// A mission that asks for weapon shots lends the robot's first ranged weapon, with full ammo,
	/// when none is equipped.
	/// </summary>
	public void EquipWeaponForMission()
	{
		if (m_selectedWeapon != ProjectileWeaponType.None && m_selectedWeaponLevel > 0)
		{
			return;
		}
		SaveSelections();
		// Lends the first of the robot's two ranged weapons (for GipsyDanger,
		// DarkMatterOrbCannonMK2) at level 1 or higher, even if the player does not own it.
		ProjectileWeaponType weapon = GetEquippableProjectileWeaponsForJaeger(m_selectedPlayer)[0];
		m_selectedWeapon = weapon;
		m_selectedWeaponLevel = System.Math.Max(1, m_playerProfile.rangeWeaponLevel[(int)weapon]);
		m_weaponForMissionOnly = true;
	}

	/// <summary>
	/// Takes the equipped weapons of the selected robot from the profile (a weapon lent for the
	/// mission stays).
	/// </summary>
	public void UpdateMeleeWeaponsEquipped()
	{
		int player = (int)m_selectedPlayer;
		// The clamp keeps a bad saved value in range: a negative value becomes the first weapon
		// and a value that is too large becomes None.
		m_selectedMeleeWeapon = (OrderedMeleeWeapons)Mathf.Clamp(m_playerProfile.m_meleeWeaponsSelectedArray[player], 0, (int)OrderedMeleeWeapons.None);
		m_selectedMeleeWeaponLevel = (m_selectedMeleeWeapon == OrderedMeleeWeapons.None) ? 0 : m_playerProfile.meleeWeaponLevel[(int)m_selectedMeleeWeapon];
		// None goes into the profile's single selected-weapon field as 999 rather than its enum
		// value.
		m_playerProfile.meleeWeaponSelected = (m_selectedMeleeWeapon == OrderedMeleeWeapons.None) ? 999 : (int)m_selectedMeleeWeapon;
		if (!m_weaponForMissionOnly)
		{
			m_selectedWeapon = (ProjectileWeaponType)Mathf.Clamp(m_playerProfile.m_rangeWeaponsSelectedArray[player], 0, (int)ProjectileWeaponType.None);
			m_selectedWeaponLevel = (m_selectedWeapon == ProjectileWeaponType.None) ? 0 : m_playerProfile.rangeWeaponLevel[(int)m_selectedWeapon];
			m_playerProfile.rangeWeaponSelected = (m_selectedWeapon == ProjectileWeaponType.None) ? 999 : (int)m_selectedWeapon;
		}
	}

	private void SaveSelections()
	{
		if (m_selectionSaved)
		{
			return;
		}
		m_selectionSaved = true;
		m_savedPlayer = m_selectedPlayer;
	}

	private void RestoreSelections()
	{
		// Returning the robot makes SetSelectedPlayer read its weapons again; without a saved
		// robot they are read directly, so a lent weapon is replaced by the profile's choice
		// either way.
		m_weaponForMissionOnly = false;
		if (m_selectionSaved)
		{
			m_selectionSaved = false;
			SetSelectedPlayer(m_savedPlayer);
		}
		else
		{
			UpdateMeleeWeaponsEquipped();
		}
	}

	/// <summary>
	/// Clears the fight's scores and results.
	/// </summary>
	public void ResetCurrentFight()
	{
		for (int i = 0; i < m_partialScores.Length; i++)
		{
			m_partialScores[i] = 0;
		}
		m_lastFightWon = false;
		m_scoreMultiplier = 1f;
		// A fresh snapshot, so the results screen's "before" matches the start of this fight.
		m_previousLevel = m_playerProfile.playerLevel;
		m_previousExp = m_playerProfile.totalExp;
	}

	/// <summary>
	/// Clears the counters of the mission in progress.
	/// </summary>
	public void ResetCurrentMission()
	{
		m_currentMissionFight = 0;
		m_lostFightInMission = false;
		m_missionFightsTime = new float[0];
		m_totalMissionTime = 0f;
		m_missionParries = 0;
		m_missionSpecialAttacks = 0;
		m_missionWeaponAttacks = 0;
		m_missionKaijuParts = 0;
		m_missionWinsWithSpecial = 0;
		// Starts true; any fight not won with a special clears it.
		m_allFightsWonWithSpecial = true;
		m_usedRepairKit = false;
		m_missionMeleeWeaponsUsed.Clear();
	}

	public void ResetSideMissions()
	{
		m_randomEvents.Clear();
		m_blackMarketMissions.Clear();
		m_betaTestMission = new StoryManager.MissionInfo();
		// Clearing the number forces PrepareStoryMode to build a new set of side missions.
		m_sideMissionsGeneratedNum = 0;
		// Assigning the property also clears the side selections.
		SelectedMissionNum = GetNextMissionNum();
		if (m_gameMode == GameModeType.StoryMode)
		{
			PrepareStoryMode();
		}
	}

	#endregion

	#region Survival mode

	public void ReviveSurvivalMode()
	{
		if (m_gameMode == GameModeType.SurvivalMode)
		{
			m_survivalManager.RestartLastFight();
		}
	}

	/// <summary>
	/// Ends a run lost without a revive: the best score and fights are kept and the run's score is
	/// paid.
	/// </summary>
	public void DontReviveSurvivalMode()
	{
		// Acts only after a lost survival fight, and only once per run.
		if (m_gameMode != GameModeType.SurvivalMode || m_survivalRunOver || !m_survivalManager.m_playerWasDefeated)
		{
			return;
		}
		m_survivalRunOver = true;
		m_survivalManager.PlayerNotRevived();
		// The score gathered over the whole run is paid here, in one payment.
		PayScore(GetPlayerScore());
		SaveProfile(false);
	}

	public int GetTimerRevived()
	{
		return m_survivalManager.m_timesRevived;
	}

	public int GetSurvivalFightsCount()
	{
		return m_survivalManager.GetCurrentFight();
	}

	public bool GetSurvivalWasVictory()
	{
		return !m_survivalManager.m_playerWasDefeated;
	}

	public int GetSurvivalEnemyCategory()
	{
		return m_survivalManager.m_enemyCategory;
	}

	public string GetSurvivalEventBaseName()
	{
		return m_survivalManager.m_eventNameBase ?? string.Empty;
	}

	#endregion

	#region Selections

	public PlayerType GetSelectedPlayer()
	{
		return m_selectedPlayer;
	}

	public void SetSelectedPlayer(PlayerType player)
	{
		// Any is not a robot and is ignored.
		if (player == PlayerType.Any)
		{
			return;
		}
		m_selectedPlayer = player;
		m_playerProfile.jaegerSelected = (int)player;
		// The new robot's saved weapons are loaded along with it.
		UpdateMeleeWeaponsEquipped();
		m_profileInfoChanged = true;
	}

	public void SetSelectedEnemy(EnemyType enemy)
	{
		m_selectedEnemy = enemy;
	}

	public void SetSelectedEnemyCategory(int category)
	{
		m_selectedEnemyCategory = category;
	}

	public void SetSelectedLocation(LocationType location, int stageId)
	{
		m_selectedLocation = location;
		m_selectedLocationId = stageId;
	}

	public EnemyType GetSingleLevelEnemyType()
	{
		return m_singleLevelManager.m_enemyType;
	}

	public bool IsJaegerUnlocked(PlayerType player)
	{
		return player != PlayerType.Any && m_playerProfile.IsJaegerUnlocked((int)player);
	}

	public bool CanBuyJaeger(PlayerType player)
	{
		return player != PlayerType.Any && !IsJaegerUnlocked(player);
	}

	public List<PlayerType> GetPlayerUnlockedJaegers()
	{
		List<PlayerType> unlocked = new List<PlayerType>();
		for (int i = 0; i < (int)PlayerType.Any; i++)
		{
			if (IsJaegerUnlocked((PlayerType)i))
			{
				unlocked.Add((PlayerType)i);
			}
		}
		return unlocked;
	}

	public int GetJaegerLevel(PlayerType player)
	{
		return m_playerProfile.jaegerLevel[(int)player];
	}

	/// <summary>
	/// Equips a ranged weapon on the selected robot.
	/// </summary>
	public void OnSelectWeapon(ProjectileWeaponType weapon, int level)
	{
		m_selectedWeapon = weapon;
		// None always gets level 0, whatever level is passed.
		m_selectedWeaponLevel = (weapon == ProjectileWeaponType.None) ? 0 : level;
		m_playerProfile.m_rangeWeaponsSelectedArray[(int)m_selectedPlayer] = (int)weapon;
		m_playerProfile.rangeWeaponSelected = (weapon == ProjectileWeaponType.None) ? 999 : (int)weapon;
		m_profileInfoChanged = true;
	}

	/// <summary>
	/// Equips a melee weapon on the selected robot.
	/// </summary>
	public void OnSelectWeaponMelee(OrderedMeleeWeapons weapon, int level)
	{
		m_selectedMeleeWeapon = weapon;
		m_selectedMeleeWeaponLevel = (weapon == OrderedMeleeWeapons.None) ? 0 : level;
		m_playerProfile.m_meleeWeaponsSelectedArray[(int)m_selectedPlayer] = (int)weapon;
		m_playerProfile.meleeWeaponSelected = (weapon == OrderedMeleeWeapons.None) ? 999 : (int)weapon;
		m_profileInfoChanged = true;
	}

	/// <summary>
	/// Equips the selected robot's melee weapon of that kind.
	/// </summary>
	public void OnSelectWeaponMelee(MeleeWeaponType type, int level)
	{
		// If several weapons match, the last one wins; a kind the robot does not have gives None,
		// which unequips the melee weapon.
		OrderedMeleeWeapons weapon = OrderedMeleeWeapons.None;
		foreach (OrderedMeleeWeapons melee in GetEquippableMeleeWeaponsForJaeger(m_selectedPlayer))
		{
			if (GetMeleeTypeFromOrdered(melee) == type)
			{
				weapon = melee;
			}
		}
		OnSelectWeaponMelee(weapon, level);
	}

	public MeleeWeaponType GetSelectedMeleeWeapon()
	{
		return GetMeleeTypeFromOrdered(m_selectedMeleeWeapon);
	}

	public ProjectileWeaponType GetSelectedWeapon()
	{
		return m_selectedWeapon;
	}

	public Color GetSelectedMeleeWeaponColor()
	{
		return GetLevelColor(m_selectedMeleeWeaponLevel);
	}

	public Color GetSelectedWeaponColor()
	{
		return GetLevelColor(m_selectedWeaponLevel);
	}

	public Color GetMeleeWeaponColor(int weapon)
	{
		return GetLevelColor(m_playerProfile.meleeWeaponLevel[weapon]);
	}

	public Color GetWeaponColor(int weapon)
	{
		return GetLevelColor(m_playerProfile.rangeWeaponLevel[weapon]);
	}

	private Color GetLevelColor(int level)
	{
		return s_levelColors[Mathf.Clamp(level, 0, s_levelColors.Length - 1)];
	}

	public int GetMeleeWeaponLevelUnlocked()
	{
		// Never returns less than 1, even when no weapon is owned.
		int max = 1;
		for (int i = 0; i < m_playerProfile.meleeWeaponLevel.Length; i++)
		{
			max = System.Math.Max(max, m_playerProfile.meleeWeaponLevel[i]);
		}
		return max;
	}

	public OrderedMeleeWeapons[] GetEquippableMeleeWeaponsForJaeger(PlayerType player)
	{
		return MeleeWeaponsOf(player);
	}

	public ProjectileWeaponType[] GetEquippableProjectileWeaponsForJaeger(PlayerType player)
	{
		if (player == PlayerType.Any)
		{
			return new ProjectileWeaponType[] { ProjectileWeaponType.None };
		}
		// Robot n gets ranged weapons n*2 and n*2+1.
		int first = (int)player * 2;
		return new ProjectileWeaponType[] { (ProjectileWeaponType)first, (ProjectileWeaponType)(first + 1) };
	}

	private static OrderedMeleeWeapons[] MeleeWeaponsOf(PlayerType player)
	{
		if (player == PlayerType.Any)
		{
			return new OrderedMeleeWeapons[] { OrderedMeleeWeapons.None };
		}
		int first = (int)player * 3;
		return new OrderedMeleeWeapons[] { (OrderedMeleeWeapons)first, (OrderedMeleeWeapons)(first + 1), (OrderedMeleeWeapons)(first + 2) };
	}

	/// <summary>
	/// The weapon kind of a robot's weapon: its name without the mark, e.g. TigerClawsMK2 is
	/// TigerClaws.
	/// </summary>
	public static MeleeWeaponType GetMeleeTypeFromOrdered(OrderedMeleeWeapons weapon)
	{
		if (weapon == OrderedMeleeWeapons.None)
		{
			return MeleeWeaponType.None;
		}
		// "ChainsawMK4" gives "Chainsaw"; a name without "MK" is used as it is.
		string name = MeleeKindName(weapon);
		foreach (MeleeWeaponType type in System.Enum.GetValues(typeof(MeleeWeaponType)))
		{
			if (type.ToString() == name)
			{
				return type;
			}
		}
		return MeleeWeaponType.None;
	}

	/// <summary>
	/// The robot's weapon whose kind appears in an asset name such as "PFB_TigerClaws_L2_L".
	/// </summary>
	public static OrderedMeleeWeapons GetOrderedFromMeleeName(PlayerType player, string itemName)
	{
		// Matching is case-insensitive and only looks at the player's own three weapons.
		string upperName = itemName.ToUpper();
		foreach (OrderedMeleeWeapons weapon in MeleeWeaponsOf(player))
		{
			if (weapon != OrderedMeleeWeapons.None && upperName.Contains(MeleeKindName(weapon).ToUpper()))
			{
				return weapon;
			}
		}
		return OrderedMeleeWeapons.None;
	}

	/// <summary>
	/// The level in a weapon asset name: "PFB_SingleBlade_L3_L" gives 3; 0 without one.
	/// </summary>
	public static int GetLevelFromWeaponName(string itemName)
	{
		// Each "_L" is tried in turn, skipping any not followed by a digit.
		// "melee/PFB_TigerClaws_L2_L" gives 2, and "PFB_Sword_Left_L3" skips "_Left" and gives 3.
		int index = itemName.IndexOf("_L");
		while (index >= 0)
		{
			int start = index + 2;
			int end = start;
			while (end < itemName.Length && char.IsDigit(itemName[end]))
			{
				end++;
			}
			if (end > start)
			{
				return int.Parse(itemName.Substring(start, end - start));
			}
			index = itemName.IndexOf("_L", start);
		}
		return 0;
	}

	private static string MeleeKindName(OrderedMeleeWeapons weapon)
	{
		string name = weapon.ToString();
		int mark = name.IndexOf("MK");
		return (mark > 0) ? name.Substring(0, mark) : name;
	}

	private void LoadSelectionsFromProfile()
	{
		int player = m_playerProfile.jaegerSelected;
		// A saved robot out of range falls back to CoyoteTango, and the profile is corrected.
		if (player < 0 || player >= (int)PlayerType.Any)
		{
			player = (int)PlayerType.CoyoteTango;
			m_playerProfile.jaegerSelected = player;
		}
		m_selectedPlayer = (PlayerType)player;
		// Loading from the profile drops any lent weapon and any saved robot.
		m_weaponForMissionOnly = false;
		m_selectionSaved = false;
		UpdateMeleeWeaponsEquipped();
	}

	public void ResetPlayerSelectionAndWeapons()
	{
		LoadSelectionsFromProfile();
		m_profileInfoChanged = false;
	}

	public void SaveProfile(bool updateData)
	{
		m_playerProfile.SaveProfileData(updateData);
	}

	#endregion

	#region Names of prefabs and stages

	public string GetPlayerBaseName(PlayerType player)
	{
		switch (player)
		{
		// These base names appear in prefab and texture paths such as "PFB_Gipsy" and
		// "TEX_Gipsy_Skin2". Any gives an empty string.
		case PlayerType.CoyoteTango:	return "Coyote";
		case PlayerType.CrimsonTyphoon:	return "Crimson";
		case PlayerType.GipsyDanger:	return "Gipsy";
		case PlayerType.ChernoAlpha:	return "Cherno";
		case PlayerType.StrikerEureka:	return "Striker";
		case PlayerType.RomeoBlue:		return "Romeo";
		case PlayerType.HorizonBrave:	return "Horizon";
		case PlayerType.TacitRonin:		return "Tacit";
		case PlayerType.BrawlerYukon:	return "Brawler";
		default:						return string.Empty;
		}
	}

	/// <summary>
	/// Resources path of the robot's fighter prefab.
	/// </summary>
	public string GetPlayerName(PlayerType player)
	{
		return "PFB_" + GetPlayerBaseName(player);
	}

	public string GetEnemyBaseName(EnemyType enemy)
	{
		return enemy.ToString();
	}

	/// <summary>
	/// Resources path of the enemy's prefab for a category, e.g. "PFB_Slattern_C4"; Any draws a kind
	/// that has the category. It becomes the current fight's enemy.
	/// </summary>
	public string GetEnemyName(int category, EnemyType enemy)
	{
		// Any is resolved to a concrete kind that has this category.
		if (enemy == EnemyType.Any)
		{
			enemy = GetRandomEnemyType(category);
		}
		// Setting the current enemy here is what the defeat statistics, the handicap and
		// ChangeEnemySkin later read.
		m_currentEnemytype = enemy;
		m_currentEnemyCategory = category;
		m_prefabName = EnemyPrefabName(enemy, category);
		return m_prefabName;
	}

	private string EnemyPrefabName(EnemyType enemy, int category)
	{
		return string.Format("PFB_{0}_C{1}", GetEnemyBaseName(enemy), category);
	}

	/// <summary>
	/// Picks the current enemy's skin, applied when it spawns.
	/// </summary>
	public void ChangeEnemySkin()
	{
		// The texture path is built like the prefab path, for example "TEX_Otachi_C3". A missing
		// texture leaves null, and SpawnCharacters then skips the skin.
		m_enemySkin = Resources.Load(string.Format("TEX_{0}_C{1}", GetEnemyBaseName(m_currentEnemytype), m_currentEnemyCategory), typeof(Texture)) as Texture;
	}

	public EnemyType GetRandomEnemyType(int category)
	{
		return GetRandomEnemyType(category, null);
	}

	/// <summary>
	/// A random kind that comes in this category, leaving out the unavailable ones.
	/// </summary>
	public EnemyType GetRandomEnemyType(int category, EnemyType[] unavailable)
	{
		List<EnemyType> candidates = new List<EnemyType>();
		// Any is excluded, so only the nine real kinds are candidates.
		for (int i = 0; i < (int)EnemyType.Any; i++)
		{
			EnemyType enemy = (EnemyType)i;
			if (unavailable != null && System.Array.IndexOf(unavailable, enemy) >= 0)
			{
				continue;
			}
			// A kind qualifies when its lowest available category is at or below the request; a
			// kind that starts at 2 is left out for category 1.
			if (GetMinEnemyCategory(enemy) <= category)
			{
				candidates.Add(enemy);
			}
		}
		if (candidates.Count == 0)
		{
			// Leatherback is the fallback when nothing qualifies, for example when every kind is
			// excluded.
			return EnemyType.Leatherback;
		}
		return candidates[Random.Range(0, candidates.Count)];
	}

	/// <summary>
	/// The lowest category a kaiju has a prefab for (1 when none is found).
	/// </summary>
	public int GetMinEnemyCategory(EnemyType enemy)
	{
		// Tries up to five Resources loads per kind, so one random draw can load up to 45 prefabs.
		for (int category = 1; category <= 5; category++)
		{
			if (Resources.Load(EnemyPrefabName(enemy, category)) != null)
			{
				return category;
			}
		}
		return 1;
	}

	#endregion

	#region Support items

	public bool IsSupportItemEquipped(SupportItemType item)
	{
		switch (item)
		{
		// The profile stores the equipped state as 1 or 0.
		case SupportItemType.Shield:				return m_playerProfile.ShieldEquipped == 1;
		case SupportItemType.RepairNanoBots:		return m_playerProfile.NanoBotsEquipped == 1;
		case SupportItemType.HeavySupportBeacons:	return m_playerProfile.AirSupportEquipped == 1;
		default:									return false;
		}
	}

	public void EquipSupportItem(SupportItemType item, bool equip)
	{
		int value = equip ? 1 : 0;
		switch (item)
		{
		case SupportItemType.Shield:				m_playerProfile.ShieldEquipped = value; break;
		case SupportItemType.RepairNanoBots:		m_playerProfile.NanoBotsEquipped = value; break;
		case SupportItemType.HeavySupportBeacons:	m_playerProfile.AirSupportEquipped = value; break;
		// An unknown item returns before the change flag is set.
		default:									return;
		}
		m_profileInfoChanged = true;
	}

	public float GetSupportItemAmount(SupportItemType item)
	{
		switch (item)
		{
		case SupportItemType.Shield:				return m_playerProfile.ShieldAmount;
		case SupportItemType.RepairNanoBots:		return m_playerProfile.NanoBotsAmount;
		// Beacons are a whole-number count; the other two items are float amounts.
		case SupportItemType.HeavySupportBeacons:	return m_playerProfile.AirSupportCount;
		default:									return 0f;
		}
	}

	public void SetSupportItemCount(SupportItemType item, float amount)
	{
		// Amounts never go below 0, and the beacon count is truncated to a whole number.
		amount = System.Math.Max(0f, amount);
		switch (item)
		{
		case SupportItemType.Shield:				m_playerProfile.ShieldAmount = amount; break;
		case SupportItemType.RepairNanoBots:		m_playerProfile.NanoBotsAmount = amount; break;
		case SupportItemType.HeavySupportBeacons:	m_playerProfile.AirSupportCount = (int)amount; break;
		}
	}

	public void UpdateSupportItemCount(SupportItemType item, float amount)
	{
		SetSupportItemCount(item, GetSupportItemAmount(item) + amount);
	}

	/// <summary>
	/// Consumable prizes are replaced by money in the tutorial and in beta tests.
	/// </summary>
	public bool ConsumableRewardsBlocked()
	{
		return IsTutorial() || IsBetaMission();
	}

	#endregion

	#region Tutorials

	/// <summary>
	/// Shows the fight tutorial screen at index.
	/// </summary>
	public void ShowTutorial(int index)
	{
		m_currentTutorialScreen = index;
		if (TELBELOR_GuiInstance.Instance != null)
		{
			TELBELOR_GuiInstance.Instance.ShowTutorial(index);
		}
	}

	/// <summary>
	/// The tutorial fight's next step; boundOnly: only while the scripted part is running.
	/// </summary>
	public void ShowTutorial(bool isOpenState, bool boundOnly)
	{
		if (!IsTutorial() || (boundOnly && !m_tutorialManager.m_isTutorialBound))
		{
			return;
		}
		m_tutorialManager.ShowNextTutorial(isOpenState);
	}

	public void HideTutorial()
	{
		// The screen is copied before the field is reset, so the follow-up check below still sees
		// it.
		int screen = m_currentTutorialScreen;
		if (screen < 0)
		{
			return;
		}
		m_currentTutorialScreen = -1;
		TELBELOR_GuiInstance gui = TELBELOR_GuiInstance.Instance;
		// The bounds check keeps an index past the GUI's screen list from reaching HideTutorial.
		if (gui != null && screen < gui.m_tutorialScreens.Length)
		{
			gui.HideTutorial(screen);
		}
		// Leaving the weapon tutorial shows its follow-up.
		if (screen == 15 && IsMainMission())
		{
			m_storyManager.TutorialWeaponEnd();
		}
	}

	/// <summary>
	/// The first unblockable attack of a story fight explains itself once per mission.
	/// </summary>
	public void ShowTutorialUnparriable()
	{
		TELBELOR_GuiInstance gui = TELBELOR_GuiInstance.Instance;
		// Does nothing when the GUI has no screen 17, when it is not a main mission, or when it
		// was already shown this mission.
		if (m_unparriableTutorialShown || !IsMainMission() || gui == null || gui.m_tutorialScreens.Length <= 17)
		{
			return;
		}
		m_unparriableTutorialShown = true;
		ShowTutorial(17);
	}

	public bool IsTutorialBound()
	{
		return IsTutorial() && m_tutorialManager.m_isTutorialBound;
	}

	/// <summary>
	/// The enemy's scripted combo: the tutorial's attack number (openings shown so far).
	/// </summary>
	public int GetTutorialAttack()
	{
		return m_tutorialManager.GetAttackNumber();
	}

	public bool CanParry()
	{
		// Outside the tutorial, parrying is always allowed; inside it, the tutorial manager
		// decides.
		return !IsTutorial() || m_tutorialManager.m_canParry;
	}

	public bool AddExtraDamageTutorial()
	{
		return IsTutorial() && m_tutorialManager.AddExtraDamageTutorial();
	}

	/// <summary>
	/// Mission 1 teaches the special attack, with momentum filling faster.
	/// </summary>
	public bool InSpecialTutorialFight()
	{
		return IsMainMission() && m_storyManager.CurrentMissionNum == 1;
	}

	public void StoryTutorialStartFight()
	{
		if (IsMainMission())
		{
			m_storyManager.TutorialStartFight();
		}
	}

	public void StoryTutorialSpecialCharged()
	{
		if (IsMainMission())
		{
			m_storyManager.TutorialSpecialCharged();
		}
	}

	public void StoryTutorialWeapon()
	{
		if (IsMainMission() && m_weaponObj != null)
		{
			m_storyManager.TutorialWeapon();
		}
	}

	public void StoryIgnoreTutorialWeapon()
	{
		if (IsMainMission())
		{
			m_storyManager.IgnoreTutorialWeapon();
		}
	}

	public bool CanShowTimer()
	{
		return !IsTutorial();
	}

	/// <summary>
	/// Key of the next story tutorial dialog, e.g. "Shatterdome_Dialog_Mission2_Tutorial3".
	/// </summary>
	public string GetKeyForNextTutorial()
	{
		return string.Format("Shatterdome_Dialog_Mission{0}_Tutorial{1}", GetNextMissionNum(), m_storyManager.m_nextTutorialIndex);
	}

	/// <summary>
	/// A mission's tutorial dialogs run while their texts exist.
	/// </summary>
	private bool HasTutorialDialogPending()
	{
		// Needs story mode, tutorials still to show and an index of at least 1.
		if (m_gameMode != GameModeType.StoryMode || m_storyManager.m_tutorialsToShow <= 0 || m_storyManager.m_nextTutorialIndex <= 0)
		{
			return false;
		}
		if (Localization.instance == null)
		{
			return false;
		}
		string key = GetKeyForNextTutorial();
		// A localization lookup that returns the key itself counts as a missing text, which ends
		// the dialog chain.
		return Localization.instance.Get(key) != key;
	}

	public bool CanShowMissionDialog()
	{
		return !HasTutorialDialogPending();
	}

	public bool MustShowTutorialFromDialog()
	{
		return HasTutorialDialogPending();
	}

	public bool MustShowTutorialWhenEnteringMenu()
	{
		return HasTutorialDialogPending();
	}

	public void ShowNextTutorialDialog()
	{
		if (!HasTutorialDialogPending() || SCR_LoccentGetDialogue.Instance == null)
		{
			return;
		}
		SCR_LoccentGetDialogue.Instance.m_storyDialogUp = false;
		SCR_LoccentGetDialogue.Instance.ShowDialogWithMessage(GetKeyForNextTutorial());
		// The index advances after the dialog is shown. When the next text is missing, the chain
		// closes and the mission is recorded so PrepareStoryMode does not bring the dialogs back.
		m_storyManager.m_nextTutorialIndex++;
		if (!HasTutorialDialogPending())
		{
			m_storyManager.m_tutorialsToShow = 0;
			m_tutorialDialogsShownNum = GetNextMissionNum();
		}
	}

	/// <summary>
	/// After the first mission's dialogs only the mission marker is left to press.
	/// </summary>
	public void DisableButtonsForTutorial()
	{
		SCR_LoccentGetDialogue dialogue = SCR_LoccentGetDialogue.Instance;
		if (dialogue == null || m_gameMode != GameModeType.StoryMode)
		{
			return;
		}
		dialogue.TurnOnButtonGlow(-1);
		// Only mission 1 turns on the tutorial mission target.
		if (GetNextMissionNum() == 1 && dialogue.m_tutorialMissionTarget != null)
		{
			dialogue.m_tutorialMissionTarget.SetActive(true);
		}
	}

	public void BlockInput()
	{
		m_inputBlocked = true;
	}

	public void UnblockInput()
	{
		m_inputBlocked = false;
	}

	public bool IsInputBlocked()
	{
		return m_inputBlocked;
	}

	#endregion

	#region Menus, skins and objects

	/// <summary>
	/// Menu scenes keep the listener at the profile's volume.
	/// </summary>
	public void CheckForMusic()
	{
		// Applies the profile's volume to the global audio listener.
		AudioListener.volume = m_playerProfile.audioVolume;
	}

	public bool IsGooglePlayBuild()
	{
		// Any Android build counts as this build.
		return Application.platform == RuntimePlatform.Android;
	}

	/// <summary>
	/// The equipped skin's texture, e.g. "TEX_Gipsy_Skin2" (skin 0 is the default paint).
	/// </summary>
	public Texture GetSelectedTextureForJaeger(PlayerType player)
	{
		int skin = m_playerProfile.jaegersSkinsEquipped[(int)player];
		// Skin 0 keeps the default paint (Skin0); other skins are mapped to a per-robot number by
		// JaegerSkins.
		int skinNumber = (skin == 0) ? 0 : JaegerSkins.GetSkinNumberInJaeger(skin);
		return Resources.Load(string.Format("TEX_{0}_Skin{1}", GetPlayerBaseName(player), skinNumber), typeof(Texture)) as Texture;
	}

	/// <summary>
	/// The mark lights of the robot's current mark, e.g. "TEX_Brawler_MK3_Light".
	/// </summary>
	public Texture GetSelectedLightTextureForJaeger(PlayerType player)
	{
		return Resources.Load(string.Format("TEX_{0}_MK{1}_Light", GetPlayerBaseName(player), m_playerProfile.jaegerLevel[(int)player]), typeof(Texture)) as Texture;
	}

	/// <summary>
	/// Paints the selected robot's skin (and mark lights) on a model.
	/// </summary>
	public void ChangeSkinColor(GameObject model)
	{
		ApplyTextureToObject(model, GetSelectedTextureForJaeger(m_selectedPlayer));
		// Only BrawlerYukon gets the mark light texture on top of its skin.
		if (m_selectedPlayer == PlayerType.BrawlerYukon)
		{
			ApplyMakTextureToJaeger(model, GetSelectedLightTextureForJaeger(m_selectedPlayer));
		}
	}

	/// <summary>
	/// Puts the texture on every renderer of the model but its weapons.
	/// </summary>
	public void ApplyTextureToObject(GameObject model, Texture texture)
	{
		if (model == null || texture == null)
		{
			return;
		}
		// Includes inactive children. Objects tagged "Weapon" are skipped, and using
		// renderer.material gives each renderer its own material copy, so other models sharing the
		// material are not repainted.
		foreach (Renderer renderer in model.GetComponentsInChildren<Renderer>(true))
		{
			if (renderer.gameObject.tag != "Weapon" && renderer.sharedMaterial != null)
			{
				renderer.material.mainTexture = texture;
			}
		}
	}

	/// <summary>
	/// Puts the mark lights texture on the model's materials.
	/// </summary>
	public void ApplyMakTextureToJaeger(GameObject model, Texture texture)
	{
		if (model == null || texture == null)
		{
			return;
		}
		foreach (Renderer renderer in model.GetComponentsInChildren<Renderer>(true))
		{
			if (renderer.gameObject.tag != "Weapon" && renderer.sharedMaterial != null)
			{
				// Sets the "_DecalTex" slot rather than the main texture.
				renderer.material.SetTexture("_DecalTex", texture);
			}
		}
	}

	/// <summary>
	/// The object of that name under root (root included), or null.
	/// </summary>
	public static GameObject FindObject(Transform root, string objectName)
	{
		// A depth-first search that returns the first match found.
		if (root == null)
		{
			return null;
		}
		if (root.name == objectName)
		{
			return root.gameObject;
		}
		foreach (Transform child in root)
		{
			GameObject found = FindObject(child, objectName);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	public static void MoveToLayer(Transform root, int layer)
	{
		root.gameObject.layer = layer;
		// Sets the layer on every descendant, recursively.
		foreach (Transform child in root)
		{
			MoveToLayer(child, layer);
		}
	}

	#endregion

	#region Stage loading

	/// <summary>
	/// A stage of the active mode has loaded: its mode starts the level.
	/// </summary>
	private void StartLoadedStage()
	{
		// Without a level manager in the loaded scene, no mode is started.
		if (TELBELOR_LevelManager.Instance == null)
		{
			return;
		}
		switch (m_gameMode)
		{
		case GameModeType.StoryMode:
			m_storyManager.LevelEndLoading();
			break;
		case GameModeType.SurvivalMode:
			m_survivalManager.LevelEndLoading();
			break;
		case GameModeType.SingleLevelMode:
			m_singleLevelManager.LevelEndLoading();
			break;
		case GameModeType.Tutorial:
			m_tutorialManager.LevelEndLoading();
			break;
		default:
			break;
		}
	}

	#endregion
}
