/*
 * Builds the list of main story missions from a prefab resource, runs a selected mission fight by
 * fight by loading stage scenes asynchronously, and scores the mission's objectives when it ends.
 * It also rolls random side missions and black-market requests, and turns objective settings into
 * display text. GenerateMissions must run first: it fills m_mainMissions, where mission number N
 * sits at index N-1, and it loads the description asset that GetObjectiveDescription formats from.
 * After that, StartMission picks a mission and loads its first fight, and StartNewFight loads each
 * later one. LevelEndLoading then starts the loaded level, OnFightFinished records the result, and
 * CheckObjectives scores it. These steps share m_currentMissionIdx, m_loadingLevel and the game
 * manager's 1-based m_currentMissionFight counter.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryManager : MonoBehaviour {
	/// <summary>
	/// Holds one mission's setup. stageType, stageId, enemyType and enemyCategory each get one
	/// entry per fight and are read at index fight number minus one. Main missions fill
	/// totalFightsInMission entries; side missions fill one.
	/// </summary>
	public class MissionInfo{
		public string						name;
		public List<TELBELOR_GameManager.LocationType>	stageType;
		public List<int>					stageId;
		public List<TELBELOR_GameManager.EnemyType> 	enemyType;
		public List<int>						enemyCategory;
		/// <summary>
		/// Passed to GetRandomEnemyType as the set of enemy types to leave out. GenerateMissions
		/// replaces this array with the one from the mission config.
		/// </summary>
		public TELBELOR_GameManager.EnemyType[]		enemiesUnavailable;
		public int							totalFightsInMission;
		public TELBELOR_MissionPrimaryObjvs		primaryObjectives;
		public TELBELOR_MissionSecondaryObjvs	secondaryObjectives;
		
		/// <summary>
		/// The objective references stay null until GenerateMissions assigns the prefab's
		/// components; side missions built by GenerateSideMission keep them null.
		/// </summary>
		public MissionInfo()
		{
			name = string.Empty;
			stageType	= new List<TELBELOR_GameManager.LocationType>();
			stageId		= new List<int>();
			enemyType	= new List<TELBELOR_GameManager.EnemyType>();
			enemyCategory = new List<int>();
			enemiesUnavailable = new TELBELOR_GameManager.EnemyType[9];
			totalFightsInMission = 0;
			primaryObjectives	= null;
			secondaryObjectives = null;
		}
		/// <summary>
		/// Restores the constructor's values but reuses the existing lists and array. Every
		/// enemiesUnavailable slot becomes Any, whereas the constructor leaves new array elements
		/// at the enum's zero value.
		/// </summary>
		public void Reset(){
			name = string.Empty;
			stageType.Clear();
			stageId.Clear();
			enemyType.Clear();
			enemyCategory.Clear();
			for(int i = 0; i < enemiesUnavailable.Length; i++){
				enemiesUnavailable[i] = TELBELOR_GameManager.EnemyType.Any;
			}
			totalFightsInMission = 0;
			primaryObjectives	= null;
			secondaryObjectives = null;			
		}
	}	
	
	/// <summary>
	/// Groups a player loadout: jaeger type and level, melee and projectile weapons with their
	/// levels, a support item, four upgrade levels, and the index of the last item tested.
	/// </summary>
	public struct BetaTestEquipment{
		public int 								lastItemTested;
		public TELBELOR_GameManager.PlayerType		jaeger;
		public int 								jaegerLevel;
		public TELBELOR_GameManager.OrderedMeleeWeapons 	weaponMelee;
		public int								weaponMeleeLevel;
		public TELBELOR_GameManager.ProjectileWeaponType	weaponProjectile;
		public int								weaponProjectileLevel;
		public TELBELOR_GameManager.SupportItemType	supportItem;
		public int								jaegerHullPlatesLevel;
		public int								jaegerEnergyCoreLevel;
		public int								jaegerInertialDampersLevel;
		public int								jaegerPonsSystemLevel;
	}
	
	public int MaxMissionsNum{
		get	{	return m_maxMissionsNum; }
	}	
	
	/// <summary>
	/// 1-based mission number, set only by StartMission when it is given a number within the
	/// generated list.
	/// </summary>
	public int CurrentMissionNum {
		get {return m_currentMissionNum;}
	}
	
	#region Private var
	/// <summary>
	/// Caps the game manager's next mission number in CheckObjectives. IsFinishingLastMission
	/// compares against this value, and MustPlaySimpleDeath compares against one less (31).
	/// </summary>
	private const int 		m_maxMissionsNum = 32;
	
	/// <summary>
	/// Set when an async scene load starts and cleared by LevelEndLoading. While it is set,
	/// LoadNextFight and StartSideMission return without doing anything, so only one load is
	/// pending at a time.
	/// </summary>
	private bool			m_loadingLevel;
	/// <summary>
	/// Loaded by GenerateMissions; GetObjectiveDescription reads every format string from it, so
	/// descriptions need missions to have been generated first.
	/// </summary>
	private TELBELOR_MissionObjvsDescription 		m_objectivesDescription;
	/// <summary>
	/// Fraction of player life carried from one fight to the next within a mission; StartMission
	/// and StartSideMission reset it to 1.
	/// </summary>
	private float			m_currentLifeRatio = 1f;
	private int				m_currentMissionNum;
	/// <summary>
	/// 0-based index into m_mainMissions, kept equal to m_currentMissionNum - 1 when StartMission
	/// gets a valid number. CheckObjectives, IsMissionFinished, RestorePlayerSelections and
	/// GetMissionObjectives all read the mission at this index.
	/// </summary>
	private int				m_currentMissionIdx;
	#endregion	
	
	#region Public vars
	/// <summary>
	/// Category of the current fight's enemy, copied from the mission's per-fight list when a fight
	/// is loaded.
	/// </summary>
	public int				m_enemyCategory = 1;
	/// <summary>
	/// Overwritten, not added to, by each OnFightFinished call.
	/// </summary>
	public int				m_totalScore;
	/// <summary>
	/// These four flags are cleared by StartMission and set during play or scoring.
	/// </summary>
	public bool				m_completedPrimaryObjectives;
	public bool				m_failedMission;
	public bool				m_playerWasDefeated;
	public bool				m_isReplayingMission;
	public string			m_stageName;
	public string			m_baseEnemyName;
	public string			m_basePlayerName;
	/// <summary>
	/// Prefix for analytics event names, rebuilt at the start of each story or side mission.
	/// </summary>
	public string			m_eventNameBase = string.Empty;
	/// <summary>
	/// Set by GenerateSideMission from the selected player's enum value plus one;
	/// GetRandomEnemyCategory bases its roll on it.
	/// </summary>
	public int				m_playerJaegerLevel;
	/// <summary>
	/// Set by GenerateMissions: 1 when the next mission number is 1 or 2, otherwise 0.
	/// </summary>
	public int				m_tutorialsToShow;
	public int				m_nextTutorialIndex;
	/// <summary>
	/// One-shot flags so each mission tutorial shows at most once per mission; StartMission clears
	/// them.
	/// </summary>
	private bool			m_tutorialShowSpecialCharged;
	private bool			m_tutorialShowWeapon;
	private bool			m_tutorialShowWeaponEnd;
	
	/// <summary>
	/// When set, IsMissionFinished reports true after any fight.
	/// </summary>
	public bool 			m_isSideMission;
	/// <summary>
	/// When set, RestorePlayerSelections returns true before any other check.
	/// </summary>
	public bool 			m_isBetaTest;
	public bool 			m_isBlackMarketRequest;
		
	
	/// <summary>
	/// Filled in mission order by GenerateMissions, so mission number N is at index N-1.
	/// </summary>
	public List<MissionInfo> 	m_mainMissions = new List<MissionInfo>();
	/// <summary>
	/// Tracks how many kaiju parts a request asks for against how many have been gathered.
	/// </summary>
	public struct BlackMarketRequest{
		public int	kaijuPartsRequested;
		public int	kaijuPartsCollected;
	}	
	#endregion
	
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Any life ratio at or below zero sets the defeat flag. The flag stays set until StartMission
	/// clears it, even if a later fight ends with life left. The score passed in replaces
	/// m_totalScore.
	/// </summary>
	public void OnFightFinished (int score, float lifeRatio)
	{
		if (lifeRatio <= 0){
			m_playerWasDefeated = true;
		}
		m_totalScore = score;
		m_currentLifeRatio = lifeRatio;
	}
	
	public float GetPlayerLifeRatio(){
		return m_currentLifeRatio;
	}
	public void SetPlayerLifeRatio(float newRatio){
		m_currentLifeRatio= newRatio;
	}
	
	/// <summary>
	/// Checks if one or both objectives were completed
	/// Adds the partial scores
	/// </summary>
	/// <returns>
	/// Final score
	/// </returns>
	public int CheckObjectives(){
		// Accumulates only the scores awarded during this call; it is also the return value.
		int partialScore = 0;
		// Reads the mission chosen by StartMission.
		int totalFightsInMission = m_mainMissions[m_currentMissionIdx].totalFightsInMission;
		TELBELOR_MissionPrimaryObjvs primaryObj = m_mainMissions[m_currentMissionIdx].primaryObjectives;
		TELBELOR_MissionSecondaryObjvs secondaryObj = m_mainMissions[m_currentMissionIdx].secondaryObjectives;
		
		// Primary objectives are judged only once the last fight is reached. Before that, neither
		// the completed flag nor the failed flag changes.
		if (IsMissionFinished() && primaryObj.CheckObjectivesCompleted()){
			m_completedPrimaryObjectives = true;
			// Replays set the completed flag but add no mission-complete score.
			if (!m_isReplayingMission){
				int missionCompScore = TELBELOR_GlobalConfig.Instance.GetMissionCompleteScore();
				TELBELOR_GameManager.Instance.AddPartialScoreValue(TELBELOR_GameManager.ScoreType.MainMissionComplete, missionCompScore);
				partialScore += missionCompScore;
			}
		}
		else if (IsMissionFinished() && !primaryObj.CheckObjectivesCompleted()){
			m_failedMission = true;
		}
		
		// The completed flag persists across calls until StartMission clears it, so secondary
		// objectives are re-scored on every call after the primaries succeed.
		if (m_completedPrimaryObjectives){
			//Reset the completed objs counter in case we are replaying a mission
			//the whole time we need it to in case we are currently at a point where the objectives were checked
			secondaryObj.m_numObjectivesCompleted = 0;
			secondaryObj.CheckObjectivesCompleted();
			int newObjectivesCompleted = 0; 
			// Counts secondary objectives met in this run that the profile does not already record
			// as met. The profile is looked up by the objective's position in the sorted list.
			// Example: three objectives, two met now, one of those already recorded, gives 1 new
			// objective and one unit of the secondary score.
			foreach (KeyValuePair<TELBELOR_MissionConfig.ObjectiveType, bool> entry in secondaryObj.AvailableObjectives)
			{
				int posInSortedList = secondaryObj.AvailableObjectives.IndexOfKey(entry.Key);
				bool wasPreviouslyCompleted = TELBELOR_GameManager.Instance.m_playerProfile.IsSecondaryMissionsComplete(m_currentMissionIdx, posInSortedList);
				
				if(entry.Value && !wasPreviouslyCompleted){
					newObjectivesCompleted++;
				}
			}
			// With no new objectives, this still reports a partial score of 0.
			int missionSecCompScore = TELBELOR_GlobalConfig.Instance.GetSecondaryObjvsCompleteScore() * newObjectivesCompleted;
			TELBELOR_GameManager.Instance.AddPartialScoreValue(TELBELOR_GameManager.ScoreType.SecondaryObjvsComplete, missionSecCompScore);
			partialScore += missionSecCompScore;
		}
		
		if (m_completedPrimaryObjectives || totalFightsInMission > 1){
			// Runs on the first completion of the mission, not on replays. The achievement
			// receives the mission number before the increment, and the increment unlocks the next
			// mission.
			if (IsMissionFinished() && m_completedPrimaryObjectives && !m_isReplayingMission){
				AchievementManager achievMgr = TELBELOR_GameManager.Instance.m_achievementManager;
				int missionNum = TELBELOR_GameManager.Instance.m_nextMissionNum;
				achievMgr.UpdateAchievement(EAchievementType.PacificSavior, EAchievementEvent.DefaultEvent, missionNum, 0);
	            TELBELOR_GameManager.Instance.m_nextMissionNum++;
				// Example: finishing mission 32 makes the counter 33, which is clamped back to 32,
				// and the story-complete share is triggered.
				if (TELBELOR_GameManager.Instance.m_nextMissionNum > m_maxMissionsNum){
	                TELBELOR_GameManager.Instance.m_nextMissionNum = m_maxMissionsNum;
					TELBELOR_GameManager.Instance.m_shareManager.ShareStoryCompleted();
				}
			}
		}
		
		return partialScore;
	}
	
	/// <summary>
	/// Side missions award a fixed configured score with no objective check.
	/// </summary>
	public int CheckSideMissionObjectives(){
		int partialScore = TELBELOR_GlobalConfig.Instance.GetSideMissionCompleted();
		TELBELOR_GameManager.Instance.AddPartialScoreValue(TELBELOR_GameManager.ScoreType.SideMissionComplete, partialScore);
		return partialScore;
	}
	
	public void GenerateMissions(){
		// Rebuilds the list from scratch on every call.
		m_mainMissions.Clear();
		GameObject mainMissionPrefab;
		string missionName = string.Empty;
		
		// Missions 1 through this number are built, so the list covers every unlocked mission,
		// including the current one.
		int lastMissionNum = TELBELOR_GameManager.Instance.GetNextMissionNum();
			
		// The loaded prefab is expected to have children named PFB_Mission_1, PFB_Mission_2 and so
		// on, plus the objectives description component.
		GameObject allMainMissions = (GameObject) Resources.Load("PFB_MainMissions");
		m_objectivesDescription	= allMainMissions.GetComponent<TELBELOR_MissionObjvsDescription>();

		if (lastMissionNum == 1){
			m_tutorialsToShow = 1;
			m_nextTutorialIndex = 1;
		}
		else if (lastMissionNum == 2){
			m_tutorialsToShow = 1;
			m_nextTutorialIndex = 1;
		}
		else {
			m_tutorialsToShow = 0;
			m_nextTutorialIndex = 0;
		}

		// The counter is kept when the same newest mission is generated again, and reset when a
		// different one is generated.
		if (TELBELOR_GameManager.Instance.m_lastMissionGeneratedNum != lastMissionNum){
			//reset counter only if we are generating new missions
			TELBELOR_GameManager.Instance.m_playerProfile.currentMissionDialogsShown = 0;
		}
		// Mission numbers are 1-based, so mission i lands at list index i-1. When lastMissionNum
		// is 0, no missions are built.
		for (int i = 1; i <= lastMissionNum; i++){
			missionName = string.Format("PFB_Mission_{0}",i);
			mainMissionPrefab = allMainMissions.transform.FindChild(missionName).gameObject;
			if (mainMissionPrefab){
				MissionInfo missionInfo = new MissionInfo();
				
				TELBELOR_MissionConfig missionConfig = mainMissionPrefab.GetComponent<TELBELOR_MissionConfig>();
				missionInfo.name = missionConfig.m_name;
				// Taken from the primary objectives' minimum enemies to beat; it sets the length
				// of every per-fight list built below.
				int totalFights = mainMissionPrefab.GetComponent<TELBELOR_MissionPrimaryObjvs>().m_minimumEnemiesToBeat;
				//Enemy type
				for (int j = 0; j < totalFights; j++){
					missionInfo.enemyCategory.Add(missionConfig.m_enemyCategory);
				}
				// Fetches the in-progress mission saved in the profile.
				MissionInfo lastMission = TELBELOR_GameManager.Instance.GetStoryMissionFromProfile(totalFights);
				
				//Make sure to get the current mission if we are in the middle of it
				if (i == lastMissionNum && !lastMission.name.Equals(string.Empty)){
					missionInfo = lastMission;
				}
				else{
					//Enemy type
					if (missionConfig.m_enemyType == TELBELOR_GameManager.EnemyType.Any){
						missionInfo.enemiesUnavailable = missionConfig.m_enemyTypeUnavailable;
						for (int j = 0; j < totalFights; j++){
							missionInfo.enemyType.Add(TELBELOR_GameManager.Instance.GetRandomEnemyType(missionInfo.enemyCategory[j], missionInfo.enemiesUnavailable));
						}
					}
					else {
						for (int j = 0; j < totalFights; j++){
							missionInfo.enemyType.Add(missionConfig.m_enemyType);
						}
					}
					//Location
					
					if (missionConfig.m_location > TELBELOR_GameManager.LocationType.SanFrancisco){
						for (int j = 0; j < totalFights; j++){
							missionInfo.stageType.Add(TELBELOR_GameManager.Instance.GetRandomStageType(missionConfig.m_location));
						}
					}
					else {
						for (int j = 0; j < totalFights; j++){
							missionInfo.stageType.Add(missionConfig.m_location);
						}
					}
					//SubLocation
					if(missionConfig.m_locationId == 0){
						for (int j = 0; j < totalFights; j++){
							missionInfo.stageId.Add(TELBELOR_GameManager.Instance.GetRandomStageId(missionInfo.stageType[j]));
						}
					}
					else {
						for (int j = 0; j < totalFights; j++){
							missionInfo.stageId.Add(missionConfig.m_locationId);
						}
					}
				}
				
				//Objectives
				missionInfo.primaryObjectives = mainMissionPrefab.GetComponent<TELBELOR_MissionPrimaryObjvs>();
				missionInfo.secondaryObjectives = mainMissionPrefab.GetComponent<TELBELOR_MissionSecondaryObjvs>();
				
				// Called on each generation so the objectives' available lists are set up before
				// they are read for scoring or descriptions.
				missionInfo.primaryObjectives.SetAvailableObjectives();
				missionInfo.secondaryObjectives.SetAvailableObjectives();
				
				// Overwrites the profile copy's values too, so the unavailable enemies and the
				// fight count always come from the prefab.
				missionInfo.enemiesUnavailable = missionConfig.m_enemyTypeUnavailable;
				missionInfo.totalFightsInMission = missionInfo.primaryObjectives.m_minimumEnemiesToBeat;
				m_mainMissions.Add(missionInfo);
				// Saves the newest mission back to the profile, so the next generation restores
				// the same random choices.
				if (i == lastMissionNum){
					TELBELOR_GameManager.Instance.UpdateStoryMissionInProfile(i, missionInfo);
				}
			}
		}
		
		TELBELOR_GameManager.Instance.ResetCurrentMission();
		
		// When the next mission number is 0, the last generated number is left unchanged.
		if (lastMissionNum != 0){
			TELBELOR_GameManager.Instance.m_lastMissionGeneratedNum = lastMissionNum;
		}
	}
	
	public void  StartMission(int selectedMissionNum){
		// Valid numbers run from 1 to m_mainMissions.Count; only that range selects a mission from
		// the list and updates the current mission number and index.
		m_currentMissionIdx = 0;
		MissionInfo selectedMission = new MissionInfo();
		
		m_completedPrimaryObjectives = false;
		m_failedMission = false;
		m_playerWasDefeated = false;
		m_isReplayingMission = false;
		if (selectedMissionNum > 0 && selectedMissionNum <= m_mainMissions.Count){
			m_currentMissionNum = selectedMissionNum;
			m_currentMissionIdx = selectedMissionNum - 1;
			selectedMission = m_mainMissions[m_currentMissionIdx];
			// Example: with mission 5 next to unlock, starting mission 3 is a replay and starting
			// mission 5 is not. Once all main missions are finished, every start counts as a
			// replay.
			if (selectedMissionNum < TELBELOR_GameManager.Instance.GetNextMissionNum() || TELBELOR_GameManager.Instance.AllMainMissionsFinished()){
				m_isReplayingMission = true;
			}
		}
		//Change the selected jaeger due to mission objectives
		if (selectedMission.primaryObjectives.m_JaegerTestedInMission != TELBELOR_GameManager.PlayerType.Any){
			TELBELOR_GameManager.Instance.EquipJaegerForMission(selectedMission.primaryObjectives.m_JaegerTestedInMission);
		}
		else if (selectedMission.secondaryObjectives.m_JaegerTestedInMission != TELBELOR_GameManager.PlayerType.Any){
			TELBELOR_GameManager.Instance.EquipJaegerForMission(selectedMission.secondaryObjectives.m_JaegerTestedInMission);
		}
		// A weapon is equipped for the mission when the primary objectives require weapon attacks.
		if (selectedMission.primaryObjectives.m_MinimumWeaponAttacks > 0){
			TELBELOR_GameManager.Instance.EquipWeaponForMission();
		}
		
		TELBELOR_GameManager.Instance.UpdateMeleeWeaponsEquipped();
		
		m_currentLifeRatio = 1f;
		// The fight counter is 1-based; LoadNextFight turns 1 into list index 0.
		TELBELOR_GameManager.Instance.m_currentMissionFight = 1;
		
		// Uses the first fight's enemy. Example: mission 3 gives "Story_M3_" followed by the enemy
		// type, "-Cat" and its category, then the selected player.
		m_eventNameBase = string.Format("Story_M{0}_{1}-Cat{2}_{3}", 
			 m_currentMissionNum.ToString(),
			 selectedMission.enemyType[0].ToString(), 
			 selectedMission.enemyCategory[0].ToString(), 
			 TELBELOR_GameManager.Instance.GetSelectedPlayer().ToString());
		
		
		if (RalletecMobileAnalyticsManager.getInstance()!= null)
		{
			if(!m_isReplayingMission){
				RalletecMobileAnalyticsManager.getInstance().SendEvent(m_eventNameBase, "Deploy");
			}
			else {
				RalletecMobileAnalyticsManager.getInstance().SendEvent(m_eventNameBase, "Re_Deploy");
			}
			//Jaeger Support
			int supportItemsEquipped = 0;
			string listOfItems = string.Empty;
			if(TELBELOR_GameManager.Instance.IsSupportItemEquipped(TELBELOR_GameManager.SupportItemType.RepairNanoBots) && 
				TELBELOR_GameManager.Instance.GetSupportItemAmount(TELBELOR_GameManager.SupportItemType.RepairNanoBots) > 0 ){
				listOfItems += "NanoBots";
				supportItemsEquipped++;
			}
			if(TELBELOR_GameManager.Instance.IsSupportItemEquipped(TELBELOR_GameManager.SupportItemType.Shield) && 
				TELBELOR_GameManager.Instance.GetSupportItemAmount(TELBELOR_GameManager.SupportItemType.Shield) > 0 ){
				if (supportItemsEquipped > 0){
					listOfItems += "_";
				}
				listOfItems += "Shield";
				supportItemsEquipped++;
			}
			if(TELBELOR_GameManager.Instance.IsSupportItemEquipped(TELBELOR_GameManager.SupportItemType.HeavySupportBeacons) && 
				TELBELOR_GameManager.Instance.GetSupportItemAmount(TELBELOR_GameManager.SupportItemType.HeavySupportBeacons) > 0 ){
				if (supportItemsEquipped > 0){
					listOfItems += "_";
				}
				listOfItems += "Airstrike";
				supportItemsEquipped++;
			}			
			if (supportItemsEquipped == 0){
				listOfItems = "NO_Items";
			}
			RalletecMobileAnalyticsManager.getInstance().SendEvent("Story_M" + m_currentMissionNum.ToString() + "_JaegerSupport", listOfItems);
		}
		
		// Clears the one-shot tutorial flags so each mission can show its tutorials again.
		m_tutorialShowSpecialCharged = false;
		m_tutorialShowWeapon = false;
		m_tutorialShowWeaponEnd = false;
		LoadNextFight(selectedMission);
	}
	
	/// <summary>
	/// Moves to the next fight of the current mission. The counter is incremented even if
	/// LoadNextFight then returns early because a load is pending.
	/// </summary>
	public void StartNewFight(){
		TELBELOR_GameManager.Instance.m_currentMissionFight++;
		LoadNextFight(m_mainMissions[m_currentMissionIdx]);
	}
	
	public void LoadNextFight (MissionInfo selectedMission)
	{
		if(m_loadingLevel)
		return;
		
		// Converts the 1-based fight counter to a list index. Example: fight 2 reads entry 1; a
		// counter of 0 is treated as the first fight.
		int currentFight = (TELBELOR_GameManager.Instance.m_currentMissionFight > 0)? TELBELOR_GameManager.Instance.m_currentMissionFight - 1 : 0;
		m_stageName = TELBELOR_GameManager.Instance.GetStageName (selectedMission.stageId[currentFight], (selectedMission.stageType[currentFight]));
		m_basePlayerName = TELBELOR_GameManager.Instance.GetPlayerName(TELBELOR_GameManager.Instance.GetSelectedPlayer());
		Debug.Log("base player name : " + m_basePlayerName);
		m_enemyCategory = selectedMission.enemyCategory[currentFight];		
		m_baseEnemyName = TELBELOR_GameManager.Instance.GetEnemyName(m_enemyCategory, selectedMission.enemyType[currentFight]);

		TELBELOR_GameManager.Instance.ChangeEnemySkin();
		
		// The flag is set after the load starts, and LevelEndLoading must clear it before another
		// fight can be loaded.
		Application.LoadLevelAsync(m_stageName);
		
		m_loadingLevel = true;
	}
	
	/// <summary>
	/// Returns without acting when no load is pending, so StartLevel runs once per load.
	/// </summary>
	public void LevelEndLoading(){
		if(!m_loadingLevel)
			return;
			
		m_loadingLevel = false;
		TELBELOR_LevelManager.Instance.StartLevel();
	}
	
	/// <summary>
	/// Takes a 1-based mission number; 0 or less maps to the first mission, and a number past the
	/// list end makes the list indexer throw.
	/// </summary>
	public MissionInfo GetMissionInfo(int missionNum){
		int missionIdx = missionNum - 1;
		if(missionIdx < 0){
			missionIdx = 0;
		}		
		return m_mainMissions[missionIdx];
	}	
	/// <summary>
	/// Uses the same 1-based mapping as GetMissionInfo.
	/// </summary>
	public int GetTotalFightsInMission(int missionNum){
		int missionIdx = (missionNum > 0)? missionNum - 1 : 0;		
		return m_mainMissions[missionIdx].totalFightsInMission;
	}	
	
	/// <summary>
	/// Side missions count as finished after one fight. Main missions finish once the fight counter
	/// reaches the mission's fight count. Example: with 3 fights, this is false after fights 1 and
	/// 2 and true at fight 3.
	/// </summary>
	public bool IsMissionFinished(){
		if (m_isSideMission){
			return true;
		}
		if (TELBELOR_GameManager.Instance.m_currentMissionFight >= m_mainMissions[m_currentMissionIdx].totalFightsInMission){
			return true;
		}
		return false;
	}	
	public bool IsFinishingLastMission(){
		if (m_currentMissionNum == m_maxMissionsNum){
			return true;
		}
		return false;
	}
	public bool MustPlaySimpleDeath(){
		if (m_currentMissionNum == m_maxMissionsNum - 1){
			return true;
		}
		return false;
	}
	/// <summary>
	/// Checked in this order: beta test returns true; missing objective components return false; a
	/// mission-only weapon returns true; a jaeger required by either objective set returns true;
	/// otherwise it returns false.
	/// </summary>
	public bool RestorePlayerSelections(){
		if (m_isBetaTest){
			return true;
		}
		if (m_mainMissions[m_currentMissionIdx].primaryObjectives == null ||
			m_mainMissions[m_currentMissionIdx].secondaryObjectives == null){
				return false;
		}
		if (TELBELOR_GameManager.Instance.WeaponForMissionOnly){
			
			return true;
		}
		if (m_mainMissions[m_currentMissionIdx].primaryObjectives.m_JaegerTestedInMission != TELBELOR_GameManager.PlayerType.Any ||
			m_mainMissions[m_currentMissionIdx].secondaryObjectives.m_JaegerTestedInMission != TELBELOR_GameManager.PlayerType.Any){
			
				return true;
		}
		return false;
	}
#region Side Missions
	public MissionInfo GenerateSideMission(){
		MissionInfo randomSideMission = new MissionInfo();
		// Example: a selected player enum value of 0 gives level 1.
		m_playerJaegerLevel = (int)TELBELOR_GameManager.Instance.GetSelectedPlayer()+ 1;
		
		TELBELOR_GameManager.LocationType location = TELBELOR_GameManager.LocationType.Any;
		
		// Up to mission 12, side missions draw only from the HongKongOrSanFrancisco pool; after
		// that, any location.
		if (TELBELOR_GameManager.Instance.m_nextMissionNum <= 12)
		{
			location = TELBELOR_GameManager.LocationType.HongKongOrSanFrancisco;
		}		
		
		int i = 0;
		
		TELBELOR_GameManager.LocationType stageType = TELBELOR_GameManager.Instance.GetRandomStageType(location);
		int stageId = TELBELOR_GameManager.Instance.GetRandomStageId(stageType);
		// Stage type and id are re-rolled together until IsLocationAvailable accepts the pair.
		while (!TELBELOR_GameManager.Instance.IsLocationAvailable(stageType, stageId)){
			stageType = TELBELOR_GameManager.Instance.GetRandomStageType(location);
			stageId = TELBELOR_GameManager.Instance.GetRandomStageId(stageType);
		}
		randomSideMission.stageType.Add(stageType);
		randomSideMission.stageId.Add(stageId);
			
		// A side mission has a single fight, so index i is always 0.
		randomSideMission.enemyCategory.Add(GetRandomEnemyCategory());
		randomSideMission.enemyType.Add(TELBELOR_GameManager.Instance.GetRandomEnemyType(randomSideMission.enemyCategory[i]));
		
		return randomSideMission;
	}
	
	/// <summary>
	/// Loads the side mission's only fight directly, without going through LoadNextFight, and is
	/// skipped while a load is pending.
	/// </summary>
	public void StartSideMission(MissionInfo selectedMission){
		if(m_loadingLevel)
		return;
		
		int currentFight = 0;
		m_stageName = TELBELOR_GameManager.Instance.GetStageName (selectedMission.stageId[currentFight], (selectedMission.stageType[currentFight]));
				
		m_enemyCategory = selectedMission.enemyCategory[currentFight];
		m_baseEnemyName = TELBELOR_GameManager.Instance.GetEnemyName(m_enemyCategory, selectedMission.enemyType[currentFight]);
		m_basePlayerName = TELBELOR_GameManager.Instance.GetPlayerName(TELBELOR_GameManager.Instance.GetSelectedPlayer());
		
		TELBELOR_GameManager.Instance.ChangeEnemySkin();
		m_currentLifeRatio = 1f;
		TELBELOR_GameManager.Instance.m_currentMissionFight = 1;
		
		// Unlike the story event name, this carries no mission number.
		m_eventNameBase = string.Format("Kaijuevent_{0}-Cat{1}_{2}", 
			selectedMission.enemyType[0].ToString(), 
			selectedMission.enemyCategory[0].ToString(), 
			TELBELOR_GameManager.Instance.GetSelectedPlayer().ToString());
		if (RalletecMobileAnalyticsManager.getInstance()!= null)
		{
			RalletecMobileAnalyticsManager.getInstance().SendEvent(m_eventNameBase, "Deploy");
		}
		
		Application.LoadLevelAsync(m_stageName);
		
		m_loadingLevel = true;
		
		return;
	}

	private int GetRandomEnemyCategory (){
		//80% same category, 15% higher, 5% lower
		float randomVal = Random.Range(0f, 100f);
		int resultLvl;
		if (randomVal <= 80){
			resultLvl = m_playerJaegerLevel;
		}
		else if (randomVal <= 95){
			resultLvl = m_playerJaegerLevel + 1;
		}
		else{
			resultLvl = m_playerJaegerLevel - 1;
		}
		// Keeps the category between 1 and 5. Example: level 5 with a roll of 90 gives 6, clamped
		// to 5; level 1 with a roll of 98 gives 0, clamped to 1.
		return Mathf.Clamp(resultLvl, 1, 5);
	}	
#endregion	

#region Black Market
	public BlackMarketRequest NewBlackMarketRequest(){
		List<TELBELOR_GameManager.PlayerType> unlockedJaegers = TELBELOR_GameManager.Instance.GetPlayerUnlockedJaegers();
		// Uses the last unlocked jaeger in the list, or CoyoteTango when none are unlocked.
		TELBELOR_GameManager.PlayerType selectedHighestJaeger = (unlockedJaegers.Count > 0)?unlockedJaegers[unlockedJaegers.Count - 1]: TELBELOR_GameManager.PlayerType.CoyoteTango;
		
		int jaegerLevel = TELBELOR_GameManager.Instance.GetJaegerLevel(selectedHighestJaeger);
		BlackMarketRequest newRequest;
		// The integer Random.Range excludes its upper bound, so requests run from jaegerLevel to 5
		// + 2 × jaegerLevel. Example: level 2 gives 2 to 9 parts.
		newRequest.kaijuPartsRequested = Random.Range(jaegerLevel, 5 + jaegerLevel * 2 + 1);
		newRequest.kaijuPartsCollected = 0;
		return newRequest;
	}
#endregion	

#region Objectives Description	
	/// <summary>
	/// Returns the current mission's objective list for Primary or Secondary; any other category
	/// gets the new empty list.
	/// </summary>
	public SortedList<TELBELOR_MissionConfig.ObjectiveType, bool> GetMissionObjectives(TELBELOR_MissionConfig.ObjectiveCategory objectiveType){	
	SortedList<TELBELOR_MissionConfig.ObjectiveType, bool> objectives = new SortedList<TELBELOR_MissionConfig.ObjectiveType, bool>();
		switch (objectiveType)
		{
			case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
				objectives = m_mainMissions[m_currentMissionIdx].primaryObjectives.AvailableObjectives;
				break;
			case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
				objectives = m_mainMissions[m_currentMissionIdx].secondaryObjectives.AvailableObjectives;
				break;
		}
		return objectives;
	}
	
	public string[] GetMissionPrimaryObjectivesDescriptions(int missionNum){
		int missionIdx = (missionNum > 0)? missionNum - 1 : 0;
		TELBELOR_MissionPrimaryObjvs objectives = m_mainMissions[missionIdx].primaryObjectives;
		// Descriptions follow the sorted key order, so index i matches the list position that
		// CheckObjectives uses for profile lookups.
		string[] descriptions = new string[objectives.AvailableObjectives.Count];
		int i = 0;
		
		foreach (KeyValuePair<TELBELOR_MissionConfig.ObjectiveType, bool> entry in objectives.AvailableObjectives){                
			descriptions[i] = GetObjectiveDescription (entry.Key, TELBELOR_MissionConfig.ObjectiveCategory.Primary, objectives);
			i++;
		}
		return descriptions;
	}
	
	public string[] GetMissionSecondaryObjectivesDescriptions(int missionNum){
		int missionIdx = (missionNum > 0)? missionNum - 1 : 0;
		TELBELOR_MissionSecondaryObjvs objectives = m_mainMissions[missionIdx].secondaryObjectives;
		string[] descriptions = new string[objectives.AvailableObjectives.Count];
		int i = 0;
		
		foreach (KeyValuePair<TELBELOR_MissionConfig.ObjectiveType, bool> entry in objectives.AvailableObjectives){
			descriptions[i] = GetObjectiveDescription (entry.Key, TELBELOR_MissionConfig.ObjectiveCategory.Secondary, objectives);
			i++;
		}
		
		return descriptions;
	}		
	
	/// <summary>
	/// Casts the component according to category; another category leaves both references null.
	/// Each objective type then reads its matching field and fills the corresponding format string.
	/// </summary>
	public string GetObjectiveDescription  (TELBELOR_MissionConfig.ObjectiveType selectedObjective, 
											TELBELOR_MissionConfig.ObjectiveCategory category, 
											Component missionObjectives)
	{
		string selectedObjectiveDescription = string.Empty;
		TELBELOR_MissionPrimaryObjvs primaryObjectives = null;
		TELBELOR_MissionSecondaryObjvs secondaryObjectives = null;
		
		switch (category)
		{
			case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
				primaryObjectives = (TELBELOR_MissionPrimaryObjvs)missionObjectives;
				break;
			case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
				secondaryObjectives = (TELBELOR_MissionSecondaryObjvs)missionObjectives;
				break;
			default:
				break;
		}
		
		switch (selectedObjective){
			case TELBELOR_MissionConfig.ObjectiveType.WinTheBattle:
					selectedObjectiveDescription = string.Format(m_objectivesDescription.m_basicObjective);
					break;
			case TELBELOR_MissionConfig.ObjectiveType.MinimumEnemiesToBeat:
					int minEnemiesToBeat = 0;
					switch (category)
					{
						case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
							minEnemiesToBeat = primaryObjectives.m_minimumEnemiesToBeat;
							break;
						case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
							minEnemiesToBeat = secondaryObjectives.m_minimumEnemiesToBeat;
							break;
					}					
					selectedObjectiveDescription = string.Format(m_objectivesDescription.m_minimumEnemiesToBeat, minEnemiesToBeat);
					break;
			case TELBELOR_MissionConfig.ObjectiveType.JaegerToUse: 
					TELBELOR_GameManager.PlayerType selectedJaeger = TELBELOR_GameManager.PlayerType.Any;
					switch (category)
					{
						case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
							selectedJaeger = primaryObjectives.m_JaegerToUse;
							break;
						case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
							selectedJaeger = secondaryObjectives.m_JaegerToUse;
							break;
					}
					string JaegerToUseReadableStr = "Jaeger_Name_" + selectedJaeger.ToString();
					selectedObjectiveDescription = string.Format(m_objectivesDescription.m_JaegerToUse, Localization.instance.Get(JaegerToUseReadableStr));
					break;
			case TELBELOR_MissionConfig.ObjectiveType.JaegerLevelToUse: 
					int jaegerLevel = 0;
					switch (category)
					{
						case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
							jaegerLevel = primaryObjectives.m_JaegerLevelToUse;
							break;
						case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
							jaegerLevel = secondaryObjectives.m_JaegerLevelToUse;
							break;
					}
					selectedObjectiveDescription = string.Format(m_objectivesDescription.m_JaegerLevelToUse, jaegerLevel);
					break;
			case TELBELOR_MissionConfig.ObjectiveType.MaximumTimeToBeatEnemy: 
					float maxTime = 0;
					switch (category)
					{
						case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
							maxTime = primaryObjectives.m_MaximumTimeToBeatEnemy;
							break;
						case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
							maxTime = secondaryObjectives.m_MaximumTimeToBeatEnemy;
							break;
					}
					// Converts seconds to minutes and two-digit seconds. Example: 95 gives 1 and
					// "35".
					int maxTimeMinutes = (int)maxTime / 60;
					int maxTimeSeconds = (int)maxTime - (maxTimeMinutes * 60);
					string maxTimeSecondsStr = string.Format("{0:D2}", maxTimeSeconds);
					selectedObjectiveDescription = string.Format(m_objectivesDescription.m_MaximumTimeToBeatEnemy, maxTimeMinutes, maxTimeSecondsStr);
					break;
			case TELBELOR_MissionConfig.ObjectiveType.MaximumMinutesToBeatMission: 
					float maxMinutes = 0;
					switch (category)
					{
						case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
							maxMinutes = primaryObjectives.m_MaximumMinutesToBeatMission;
							break;
						case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
							maxMinutes = secondaryObjectives.m_MaximumMinutesToBeatMission;
							break;
					}
					// The limit is in fractional minutes. Example: 2.5 gives 2 and "30"; 2.25
					// gives 2 and "15".
					int maxWholeMinutes = (int)maxMinutes;
					int maxSeconds = (int)((maxMinutes - maxWholeMinutes) * 60);
					string maxSecondsStr = string.Format("{0:D2}", maxSeconds);
					selectedObjectiveDescription = string.Format(m_objectivesDescription.m_MaximumMinutesToBeatMission, maxWholeMinutes, maxSecondsStr);
					break;
			case TELBELOR_MissionConfig.ObjectiveType.MinimumMinutesToBeatMission: 
					float minMinutes = 0;
					switch (category)
					{
						case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
							minMinutes = primaryObjectives.m_MinimumMinutesToBeatMission;
							break;
						case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
							minMinutes = secondaryObjectives.m_MinimumMinutesToBeatMission;
							break;
					}
					int minWholeMinutes = (int)minMinutes;
					int minSeconds = (int)((minMinutes - minWholeMinutes) * 60);
					string minSecondsStr = string.Format("{0:D2}", minSeconds);
					selectedObjectiveDescription = string.Format(m_objectivesDescription.m_MinimumMinutesToBeatMission, minWholeMinutes, minSecondsStr);
					break;
			case TELBELOR_MissionConfig.ObjectiveType.MinimumTimeToBeatEnemy: 
					float minTime = 0;
					switch (category)
					{
						case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
							minTime = primaryObjectives.m_MinimumTimeToBeatEnemy;
							break;
						case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
							minTime = secondaryObjectives.m_MinimumTimeToBeatEnemy;
							break;
					}
					// This limit is passed to the format string as the raw float, without a
					// minutes conversion.
					selectedObjectiveDescription = string.Format(m_objectivesDescription.m_MinimumTimeToBeatEnemy, minTime);
					break;
			case TELBELOR_MissionConfig.ObjectiveType.MinTimeToKeepMaxMomentum:
				 	float minTimeMaxMomentum = 0;
					switch (category)
					{
						case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
							minTimeMaxMomentum = primaryObjectives.m_MinTimeToKeepMaxMomentum;
							break;
						case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
							minTimeMaxMomentum = secondaryObjectives.m_MinTimeToKeepMaxMomentum;
							break;
					}
					selectedObjectiveDescription = string.Format(m_objectivesDescription.m_MinTimeToKeepMaxMomentum, minTimeMaxMomentum);
					break;
			case TELBELOR_MissionConfig.ObjectiveType.MinimumEvades:
					int minEvades = 0;
					switch (category)
					{
						case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
							minEvades = primaryObjectives.m_MinimumEvades;
							break;
						case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
							minEvades = secondaryObjectives.m_MinimumEvades;
							break;
					}							
					selectedObjectiveDescription = string.Format(m_objectivesDescription.m_MinimumEvades, minEvades);
					break;
			case TELBELOR_MissionConfig.ObjectiveType.MinimumBlocks:
					int minBlocks = 0;
					switch (category)
					{
						case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
							minBlocks = primaryObjectives.m_MinimumBlocks;
							break;
						case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
							minBlocks = secondaryObjectives.m_MinimumBlocks;
							break;
					}							
					selectedObjectiveDescription = string.Format(m_objectivesDescription.m_MinimumBlocks, minBlocks);
					break;
			case TELBELOR_MissionConfig.ObjectiveType.MinimumParries:
					int minParries = 0;
					switch (category)
					{
						case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
							minParries = primaryObjectives.m_MinimumParries;
							break;
						case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
							minParries = secondaryObjectives.m_MinimumParries;
							break;
					}							
					selectedObjectiveDescription = string.Format(m_objectivesDescription.m_MinimumParries, minParries);
					break;					
			case TELBELOR_MissionConfig.ObjectiveType.MinimumCounterAttacks:
					int minCounterAttacks = 0;
					switch (category)
					{
						case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
							minCounterAttacks = primaryObjectives.m_MinimumCounterAttacks;
							break;
						case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
							minCounterAttacks = secondaryObjectives.m_MinimumCounterAttacks;
							break;
					}
					selectedObjectiveDescription = string.Format(m_objectivesDescription.m_MinimumCounterAttacks, minCounterAttacks);
					break;
			case TELBELOR_MissionConfig.ObjectiveType.MinimumSpecialAttacks:
					int minSpecialAttacks = 0;
					switch (category)
					{
						case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
							minSpecialAttacks = primaryObjectives.m_MinimumSpecialAttacks;
							break;
						case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
							minSpecialAttacks = secondaryObjectives.m_MinimumSpecialAttacks;
							break;
					}			
					// A count of exactly 1 uses the singular text, which takes no number.
					if (minSpecialAttacks == 1){
						selectedObjectiveDescription = m_objectivesDescription.m_MinimumSpecialAttack;
					}
					else{
						selectedObjectiveDescription = string.Format(m_objectivesDescription.m_MinimumSpecialAttacks, minSpecialAttacks);
					}
					break;
			case TELBELOR_MissionConfig.ObjectiveType.MinimumWeaponAttacks:
					int minWeaponAttacks = 0;
					switch (category)
					{
						case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
							minWeaponAttacks = primaryObjectives.m_MinimumWeaponAttacks;
							break;
						case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
							minWeaponAttacks = secondaryObjectives.m_MinimumWeaponAttacks;
							break;
					}
					if (minWeaponAttacks == 1){
						selectedObjectiveDescription = m_objectivesDescription.m_MinimumWeaponAttack;
					}
					else{
						selectedObjectiveDescription = string.Format(m_objectivesDescription.m_MinimumWeaponAttacks, minWeaponAttacks);
					}
					break;				
			case TELBELOR_MissionConfig.ObjectiveType.MinimumHeavySupportAttacks:
					int minHeavySupports = 0;
					switch (category)
					{
						case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
							minHeavySupports = primaryObjectives.m_MinimumHeavySupportAttacks;
							break;
						case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
							minHeavySupports = secondaryObjectives.m_MinimumHeavySupportAttacks;
							break;
					}					
					selectedObjectiveDescription = string.Format(m_objectivesDescription.m_MinimumHeavySupportAttacks, minHeavySupports);
					break;
			case TELBELOR_MissionConfig.ObjectiveType.DoAllMeleeAttackMoves:
					selectedObjectiveDescription = m_objectivesDescription.m_doAllMeleeAttackMoves;
					break;
			case TELBELOR_MissionConfig.ObjectiveType.UseAllMeleeWeapons:
					selectedObjectiveDescription = m_objectivesDescription.m_useAllMeleeWeapons;
					break;
			case TELBELOR_MissionConfig.ObjectiveType.MustEvadeLeftAndRight:
					selectedObjectiveDescription = m_objectivesDescription.m_MustEvadeLeftAndRight;
					break;
			case TELBELOR_MissionConfig.ObjectiveType.DoNotEvade:
					selectedObjectiveDescription = m_objectivesDescription.m_doNotEvade;
					break;
			case TELBELOR_MissionConfig.ObjectiveType.DoNotUseSpecialAttack:
					selectedObjectiveDescription = m_objectivesDescription.m_doNotUseSpecialAttack;
					break;
			case TELBELOR_MissionConfig.ObjectiveType.DoNotUseWeaponAttack:
					selectedObjectiveDescription = m_objectivesDescription.m_doNotUseWeaponAttack;
					break;
			case TELBELOR_MissionConfig.ObjectiveType.WinWithSpecialAttack:
					selectedObjectiveDescription = m_objectivesDescription.m_winWithSpecialAttack;
					break;
			case TELBELOR_MissionConfig.ObjectiveType.WinAllFightsWithSpecialAttack:
					selectedObjectiveDescription = m_objectivesDescription.m_winAllFightsWithSpecialAttack;
					break;
			case TELBELOR_MissionConfig.ObjectiveType.WinWithWeaponAttack:
					selectedObjectiveDescription = m_objectivesDescription.m_winWithWeaponAttack;
					break;
			case TELBELOR_MissionConfig.ObjectiveType.WinWithHeavySupport:
					selectedObjectiveDescription = m_objectivesDescription.m_winWithHeavySupport;
					break;			
			case TELBELOR_MissionConfig.ObjectiveType.UseAnySupportItem:
					selectedObjectiveDescription = m_objectivesDescription.m_useAnySupportItem;
					break;
			case TELBELOR_MissionConfig.ObjectiveType.UseHeavySupport:
					selectedObjectiveDescription = m_objectivesDescription.m_useHeavySupport;
					break;
			case TELBELOR_MissionConfig.ObjectiveType.DoNotUseAttackDrones:
					selectedObjectiveDescription = m_objectivesDescription.m_doNotUseAttackDrones;
					break;
			case TELBELOR_MissionConfig.ObjectiveType.DoNotUseHeavySupport:
					selectedObjectiveDescription = m_objectivesDescription.m_doNotUseHeavySupport;
					break;
			case TELBELOR_MissionConfig.ObjectiveType.DoNotUseRepairBots:
					selectedObjectiveDescription = m_objectivesDescription.m_doNotUseRepairBots;
					break;
			case TELBELOR_MissionConfig.ObjectiveType.DoNotUseRepairKit:
					selectedObjectiveDescription = m_objectivesDescription.m_DoNotUseRepairKit;
					break;
			case TELBELOR_MissionConfig.ObjectiveType.DoNotTakeDamage:
					selectedObjectiveDescription = m_objectivesDescription.m_DoNotTakeDamage;
					break;
			case TELBELOR_MissionConfig.ObjectiveType.PlayerHealthLeftFactor:
					float lifeLeftFactor = 0f;
					switch (category)
					{
						case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
							lifeLeftFactor = primaryObjectives.m_playerHealthLeftFactor;
							break;
						case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
							lifeLeftFactor = secondaryObjectives.m_playerHealthLeftFactor;
							break;
					}
					selectedObjectiveDescription = string.Format(m_objectivesDescription.m_playerHealthLeftFactor, lifeLeftFactor);
					break;
			case TELBELOR_MissionConfig.ObjectiveType.DoNotLoseAnyFight:
					selectedObjectiveDescription = m_objectivesDescription.m_DoNotLoseAnyFight;
					break;					
			case TELBELOR_MissionConfig.ObjectiveType.JaegerTestedInMission: 
					TELBELOR_GameManager.PlayerType selectedJaegerTested = TELBELOR_GameManager.PlayerType.Any;
					switch (category)
					{
						case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
							selectedJaegerTested = primaryObjectives.m_JaegerTestedInMission;
							break;
						case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
							selectedJaegerTested = secondaryObjectives.m_JaegerTestedInMission;
							break;
					}
					// The localization key is "Jaeger_Name_" followed by the enum name.
					string JaegerTestedReadableStr = "Jaeger_Name_" + selectedJaegerTested.ToString();
					selectedObjectiveDescription = string.Format(m_objectivesDescription.m_JaegerTestedInMission, Localization.instance.Get(JaegerTestedReadableStr));
					break;
			case TELBELOR_MissionConfig.ObjectiveType.DoNotGetHitWithSpecialAttack: 
					selectedObjectiveDescription = string.Format(m_objectivesDescription.m_DoNotGetHitWithSpecialAttack);
					break;												
			case TELBELOR_MissionConfig.ObjectiveType.MinimumKaijuParts: 
					int minKaijuParts = 0;
					switch (category)
					{
						case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
							minKaijuParts = primaryObjectives.m_MinimumKaijuParts;
							break;
						case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
							minKaijuParts = secondaryObjectives.m_MinimumKaijuParts;
							break;
					}	
					if (minKaijuParts == 1){
						selectedObjectiveDescription = m_objectivesDescription.m_CollectOneKaijuPart;
					}
					else{
						selectedObjectiveDescription = string.Format(m_objectivesDescription.m_MinimumKaijuParts, minKaijuParts);
					}
					break;
			case TELBELOR_MissionConfig.ObjectiveType.MinimumRewards: 
					int minRewards = 0;
					switch (category)
					{
						case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
							minRewards = primaryObjectives.m_MinimumRewards;
							break;
						case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
							minRewards = secondaryObjectives.m_MinimumRewards;
							break;
					}
					selectedObjectiveDescription = string.Format(m_objectivesDescription.m_MinimumRewards, minRewards);
					break;
			case TELBELOR_MissionConfig.ObjectiveType.MinimumWinsWithSpecialAttack: 
					int minWinsWithSpecial = 0;
					switch (category)
					{
						case TELBELOR_MissionConfig.ObjectiveCategory.Primary:
							minWinsWithSpecial = primaryObjectives.m_MinimumWinsWithSpecialAttack;
							break;
						case TELBELOR_MissionConfig.ObjectiveCategory.Secondary:
							minWinsWithSpecial = secondaryObjectives.m_MinimumWinsWithSpecialAttack;
							break;
					}						
					if (minWinsWithSpecial == 1){
						selectedObjectiveDescription = m_objectivesDescription.m_WinOnceWithSpecialAttack;
					}
					else{
						selectedObjectiveDescription = string.Format(m_objectivesDescription.m_MinimumWinsWithSpecialAttack, minWinsWithSpecial);
					}
					break;					
			case TELBELOR_MissionConfig.ObjectiveType.DoAllDefenseMoves:
					selectedObjectiveDescription = m_objectivesDescription.m_DoAllDefenseMoves;
					break;					
			case TELBELOR_MissionConfig.ObjectiveType.DoNotUseChernoAlpha:
					selectedObjectiveDescription = string.Format(m_objectivesDescription.m_DoNotUseChernoAlpha
							                                    , Localization.instance.Get("Jaeger_Name_ChernoAlpha"));
					break;					
			case TELBELOR_MissionConfig.ObjectiveType.DoNotUseStrikerEureka:
					selectedObjectiveDescription = string.Format(m_objectivesDescription.m_DoNotUseChernoAlpha
																,Localization.instance.Get("Jaeger_Name_StrikerEureka"));					
					break;
			// Objective types not listed here get an empty description.
			default:
					break;	
		}
		return selectedObjectiveDescription;
	}
#endregion
	
	/// <summary>
	/// The current mission number decides which tutorial opens at the start of a fight; only
	/// missions 1 and 2 have one.
	/// </summary>
	public void TutorialStartFight ()
	{
		if (m_currentMissionNum == 1){
			TELBELOR_GameManager.Instance.ShowTutorial(12);
		}
		else if (m_currentMissionNum == 2){
			TELBELOR_GameManager.Instance.ShowTutorial (14);
		}
	}
	
	/// <summary>
	/// Shows at most once per mission, only in mission 1.
	/// </summary>
	public void TutorialSpecialCharged ()
	{
		if (m_currentMissionNum == 1 && !m_tutorialShowSpecialCharged){
			TELBELOR_GameManager.Instance.ShowTutorial (13);
			m_tutorialShowSpecialCharged = true;
		}
	}
	
	public void TutorialWeaponEnd ()
	{
		if (m_currentMissionNum == 2 && !m_tutorialShowWeaponEnd){
			TELBELOR_GameManager.Instance.ShowTutorial (16);
			m_tutorialShowWeaponEnd = true;
		}
	}
	
	/// <summary>
	/// Shows at most once per mission, only in mission 2.
	/// </summary>
	public void TutorialWeapon ()
	{
		if (m_currentMissionNum == 2 && !m_tutorialShowWeapon){
			TELBELOR_GameManager.Instance.ShowTutorial (15);
			m_tutorialShowWeapon = true;
		}
	}
	
	/// <summary>
	/// If the weapon tutorial has not yet shown in mission 2, this sends an analytics event. In
	/// every case it marks that tutorial as shown, so TutorialWeapon will not show it later in this
	/// mission.
	/// </summary>
	public void IgnoreTutorialWeapon (){
		if (m_currentMissionNum == 2 && !m_tutorialShowWeapon){
			//Analytics:
			if (RalletecMobileAnalyticsManager.getInstance()!= null){
				RalletecMobileAnalyticsManager.getInstance().SendEvent("ftue_weaponattack", "weaponattack");
			}			
		}
		m_tutorialShowWeapon = true;
	}
}
