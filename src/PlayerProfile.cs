using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

/// <summary>
/// The player's saved progress. Kept in PlayerPrefs as one JSON string (key "PlayerProfile") of
/// the public fields below.
/// </summary>
public class PlayerProfile
{
	public const string PrefsKey = "PlayerProfile";
	public const int MaxAchievements = 33;
	public const int MaxStoryMissions = 32;

	//Money and support items
	public int PPD;
	public float ShieldAmount;
	public float NanoBotsAmount;
	public int AirSupportCount;
	public int ShieldEquipped;
	public int NanoBotsEquipped;
	public int AirSupportEquipped;
	public int tutorialNanoBotsGiven;

	//Robots, indexed by PlayerType
	public int jaegersUnlockedMask;
	public int jaegerSelected;
	public int[] jaegerLevel;
	public int[] hullPlatesLevel;
	public int[] energyCoreLevel;
	public int[] inertialDampersLevel;
	public int[] ponsSystemLevel;
	public int[] jaegerUsed;
	public int[] jaegersSkinsEquipped;
	public long jaegersSkinsUnlockedMask;
	public Dictionary<JaegerSkins.EType, bool> m_skinUnlockData;

	//Weapons: levels by OrderedMeleeWeapons / ProjectileWeaponType, equipped ones by PlayerType
	public int[] meleeWeaponLevel;
	public int[] rangeWeaponLevel;
	public int[] rangeWeaponAmmo;
	public int meleeWeaponSelected;
	public int rangeWeaponSelected;
	public int[] m_meleeWeaponsSelectedArray;
	public int[] m_rangeWeaponsSelectedArray;

	//Story
	public int passedTutorial;
	public int nextMissionNum;
	public int currentMissionDialogsShown;
	public int[] secondaryMissionsComplete;
	public int storyMissionNum;
	public string storyMissionName;
	public int[] storyMissionStageType;
	public int[] storyMissionStageId;
	public int[] storyMissionEnemyType;
	public int[] storyMissionEnemyCategory;

	//Survival
	public int survivalMaxScore;
	public int survivalMaxFights;
	public int survivalBattlesCompleted;

	//Statistics, kaiju arrays indexed by EnemyType
	public int playerLevel;
	public int totalExp;
	public int totalBattles;
	public int totalKaijusDefeated;
	public int totalPpdEarned;
	public int totalPpdSpent;
	public float totalTimePlayed;
	public int timesStarted;
	public int[] kaijuTypeDefeated;
	public int[] kaijuTypeVictory;
	public int[] kaijuMaxLevelFighted;

	//Achievements
	public string achievementsCompleted;
	public int kaijuIntelFiles;
	public int lastStoryLevelCompleted;
	public int gameSpecialAttacksCounter;
	public int gameWeaponAttacksCounter;
	public int gameParriesCounter;
	public int gameBlocksCounter;
	public int heavySupportWinCounter;

	//Settings
	public float audioVolume;
	public string language;

	private float m_lastTimeUpdate;
	private static readonly JsonSerializerOptions s_jsonOptions = new JsonSerializerOptions { IncludeFields = true };

	public PlayerProfile()
	{
		SetDefaults();
	}

	/// <summary>
	/// A new profile: the starter robot (CoyoteTango) only, no robot or weapon chosen (999),
	/// tutorial not passed, mission 1 next.
	/// </summary>
	private void SetDefaults()
	{
		int players = System.Enum.GetValues(typeof(TELBELOR_GameManager.PlayerType)).Length;
		int enemies = System.Enum.GetValues(typeof(TELBELOR_GameManager.EnemyType)).Length;
		// One entry per weapon; None follows the weapons.
		int melees = (int)TELBELOR_GameManager.OrderedMeleeWeapons.None;
		int ranges = (int)TELBELOR_GameManager.ProjectileWeaponType.None;

		PPD = 0;
		ShieldAmount = 0f;
		NanoBotsAmount = 0f;
		AirSupportCount = 0;
		ShieldEquipped = 0;
		NanoBotsEquipped = 0;
		AirSupportEquipped = 0;
		tutorialNanoBotsGiven = 0;

		jaegersUnlockedMask = 1 << (int)TELBELOR_GameManager.PlayerType.CoyoteTango;
		jaegerSelected = 999;
		jaegerLevel = new int[players];
		// Each robot starts at its base mark.
		SetBaseMark(TELBELOR_GameManager.PlayerType.CoyoteTango, 1);
		SetBaseMark(TELBELOR_GameManager.PlayerType.CrimsonTyphoon, 2);
		SetBaseMark(TELBELOR_GameManager.PlayerType.GipsyDanger, 3);
		SetBaseMark(TELBELOR_GameManager.PlayerType.ChernoAlpha, 4);
		SetBaseMark(TELBELOR_GameManager.PlayerType.StrikerEureka, 5);
		SetBaseMark(TELBELOR_GameManager.PlayerType.RomeoBlue, 1);
		SetBaseMark(TELBELOR_GameManager.PlayerType.HorizonBrave, 2);
		SetBaseMark(TELBELOR_GameManager.PlayerType.TacitRonin, 3);
		SetBaseMark(TELBELOR_GameManager.PlayerType.BrawlerYukon, 1);
		hullPlatesLevel = new int[players];
		energyCoreLevel = new int[players];
		inertialDampersLevel = new int[players];
		ponsSystemLevel = new int[players];
		jaegerUsed = new int[players];
		jaegersSkinsEquipped = new int[players];
		jaegersSkinsUnlockedMask = 0;
		m_skinUnlockData = new Dictionary<JaegerSkins.EType, bool>();

		meleeWeaponLevel = new int[melees];
		rangeWeaponLevel = new int[ranges];
		rangeWeaponAmmo = new int[ranges];
		meleeWeaponSelected = 999;
		rangeWeaponSelected = 999;
		m_meleeWeaponsSelectedArray = new int[players];
		m_rangeWeaponsSelectedArray = new int[players];
		for (int i = 0; i < players; i++)
		{
			m_meleeWeaponsSelectedArray[i] = (int)TELBELOR_GameManager.OrderedMeleeWeapons.None;
			m_rangeWeaponsSelectedArray[i] = (int)TELBELOR_GameManager.ProjectileWeaponType.None;
		}

		passedTutorial = 0;
		ClearStory();

		survivalMaxScore = 0;
		survivalMaxFights = 0;
		survivalBattlesCompleted = 0;

		playerLevel = 1;
		totalExp = 0;
		totalBattles = 0;
		totalKaijusDefeated = 0;
		totalPpdEarned = 0;
		totalPpdSpent = 0;
		totalTimePlayed = 0f;
		timesStarted = 0;
		kaijuTypeDefeated = new int[enemies];
		kaijuTypeVictory = new int[enemies];
		kaijuMaxLevelFighted = new int[enemies];

		achievementsCompleted = new string('0', MaxAchievements);
		kaijuIntelFiles = 0;
		lastStoryLevelCompleted = 0;
		gameSpecialAttacksCounter = 0;
		gameWeaponAttacksCounter = 0;
		gameParriesCounter = 0;
		gameBlocksCounter = 0;
		heavySupportWinCounter = 0;

		audioVolume = 1f;
		language = string.Empty;

		m_lastTimeUpdate = Time.realtimeSinceStartup;
	}

	private void SetBaseMark(TELBELOR_GameManager.PlayerType player, int mark)
	{
		jaegerLevel[(int)player] = mark;
	}

	private void ClearStory()
	{
		nextMissionNum = 1;
		currentMissionDialogsShown = 0;
		secondaryMissionsComplete = new int[MaxStoryMissions];
		storyMissionNum = 0;
		storyMissionName = string.Empty;
		storyMissionStageType = new int[0];
		storyMissionStageId = new int[0];
		storyMissionEnemyType = new int[0];
		storyMissionEnemyCategory = new int[0];
	}

	/// <summary>
	/// Reads the saved profile from PlayerPrefs; with none saved the profile stays new.
	/// </summary>
	public void LoadProfileData()
	{
		string json = PlayerPrefs.GetString(PrefsKey, string.Empty);
		if (string.IsNullOrEmpty(json))
			return;
		PlayerProfile saved = JsonSerializer.Deserialize<PlayerProfile>(json, s_jsonOptions);
		if (saved == null)
			return;
		// Fields missing from the saved data keep their new-profile value.
		foreach (FieldInfo field in typeof(PlayerProfile).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object value = field.GetValue(saved);
			if (value != null)
				field.SetValue(this, value);
		}
	}

	/// <summary>
	/// Writes the profile to PlayerPrefs; updateData first adds the play time since the last
	/// update.
	/// </summary>
	public void SaveProfileData(bool updateData)
	{
		if (updateData)
			UpdateData();
		PlayerPrefs.SetString(PrefsKey, JsonSerializer.Serialize(this, s_jsonOptions));
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Adds the play time since the last update to totalTimePlayed.
	/// </summary>
	public void UpdateData()
	{
		float now = Time.realtimeSinceStartup;
		if (now > m_lastTimeUpdate)
			totalTimePlayed += now - m_lastTimeUpdate;
		m_lastTimeUpdate = now;
	}

	/// <summary>
	/// Back to a new profile; the settings (volume, language) stay.
	/// </summary>
	public void ResetProfileData()
	{
		float volume = audioVolume;
		string currentLanguage = language;
		SetDefaults();
		audioVolume = volume;
		language = currentLanguage;
		SaveProfileData(false);
	}

	/// <summary>
	/// Back to mission 1: story progress, the mission in progress and the secondary objectives met
	/// are cleared; money, items and statistics stay.
	/// </summary>
	public void ResetStory()
	{
		ClearStory();
		SaveProfileData(false);
	}

	public void AddTimeStarted()
	{
		timesStarted++;
		SaveProfileData(false);
	}

	public void SaveCurrentLanguage()
	{
		language = Localization.instance.currentLanguage;
		SaveProfileData(false);
	}

	/// <summary>
	/// RomeoBlue is bit 5 (as Jaegers.UnlockJaeger sets it), the others their PlayerType bit.
	/// </summary>
	public bool IsJaegerUnlocked(int player)
	{
		int bit = (player == (int)TELBELOR_GameManager.PlayerType.RomeoBlue) ? 5 : (player & 31);
		return (jaegersUnlockedMask & (1 << bit)) != 0;
	}

	public bool IsColorUnlocked(JaegerSkins.EType skin)
	{
		bool unlocked;
		return m_skinUnlockData.TryGetValue(skin, out unlocked) && unlocked;
	}

	/// <summary>
	/// Sum of the four system upgrade levels of a robot (0 to 20).
	/// </summary>
	public int GetUpgradeLevel(TELBELOR_GameManager.PlayerType player)
	{
		int i = (int)player;
		return hullPlatesLevel[i] + energyCoreLevel[i] + inertialDampersLevel[i] + ponsSystemLevel[i];
	}

	/// <summary>
	/// Percentage of the main missions completed, e.g. 8 missions done gives 25.
	/// </summary>
	public int GetStoryProgression()
	{
		int completed = nextMissionNum - 1;
		// The next mission number stops at the last mission; clearing it is kept by the story
		// achievement's counter.
		if (nextMissionNum >= MaxStoryMissions && lastStoryLevelCompleted >= MaxStoryMissions)
			completed = MaxStoryMissions;
		return Mathf.Clamp(completed * 100 / MaxStoryMissions, 0, 100);
	}

	public int GetTotalKaijusDefeated()
	{
		int total = 0;
		for (int i = 0; i < kaijuTypeDefeated.Length; i++)
			total += kaijuTypeDefeated[i];
		return total;
	}

	/// <summary>
	/// mission is 0-based, objective the objective's slot in the mission's sorted list.
	/// </summary>
	public bool IsSecondaryMissionsComplete(int mission, int objective)
	{
		if (mission < 0 || mission >= secondaryMissionsComplete.Length)
			return false;
		return (secondaryMissionsComplete[mission] & (1 << objective)) != 0;
	}

	public void SetSecondaryMissionComplete(int mission, int objective)
	{
		if (mission < 0 || mission >= secondaryMissionsComplete.Length)
			return;
		secondaryMissionsComplete[mission] |= (1 << objective);
	}

	/// <summary>
	/// The saved mission in progress if it is mission missionNum with totalFights fights, else a
	/// blank one (empty name).
	/// </summary>
	public StoryManager.MissionInfo GetStoryMission(int missionNum, int totalFights)
	{
		StoryManager.MissionInfo info = new StoryManager.MissionInfo();
		if (storyMissionNum != missionNum || string.IsNullOrEmpty(storyMissionName) ||
			storyMissionStageType.Length < totalFights || storyMissionStageId.Length < totalFights ||
			storyMissionEnemyType.Length < totalFights || storyMissionEnemyCategory.Length < totalFights)
		{
			return info;
		}
		info.name = storyMissionName;
		for (int i = 0; i < totalFights; i++)
		{
			info.stageType.Add((TELBELOR_GameManager.LocationType)storyMissionStageType[i]);
			info.stageId.Add(storyMissionStageId[i]);
			info.enemyType.Add((TELBELOR_GameManager.EnemyType)storyMissionEnemyType[i]);
			info.enemyCategory.Add(storyMissionEnemyCategory[i]);
		}
		return info;
	}

	public void UpdateStoryMission(int missionNum, StoryManager.MissionInfo info)
	{
		storyMissionNum = missionNum;
		storyMissionName = info.name ?? string.Empty;
		storyMissionStageType = new int[info.stageType.Count];
		for (int i = 0; i < storyMissionStageType.Length; i++)
			storyMissionStageType[i] = (int)info.stageType[i];
		storyMissionStageId = info.stageId.ToArray();
		storyMissionEnemyType = new int[info.enemyType.Count];
		for (int i = 0; i < storyMissionEnemyType.Length; i++)
			storyMissionEnemyType[i] = (int)info.enemyType[i];
		storyMissionEnemyCategory = info.enemyCategory.ToArray();
	}
}
