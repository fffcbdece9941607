using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using System.Text;

/// <summary>
///This class handles the achievement system of the game and provides
///a single entry point for updating achievements
/// </summary>
public class AchievementManager {
	/// <summary>
	/// Initializes a new instance of the <see cref="AchievementManager"/> class.
	/// This class handles the achievement system of the game and provides
	/// a single entry point for updating achievements
	/// </summary>
	public AchievementManager(){
		Debug.Log ("AchievementManager - Start");
		achievementIdName = "com.sellaria.pacificrim.";
		Debug.Log("AchievementManager - reported id name: " + achievementIdName);
		InitializeAchievements ();
	}
	
	/// <summary>
	/// Initializes the achievements.
	/// </summary>
	public void InitializeAchievements() {
		Debug.Log("AchievementManager - InitializeAchievements");
		// All counters and flags are zeroed here. ReadFromProfile must run before any update, or
		// counting starts from zero and the next save overwrites the stored values.
		achievementsInfo.Initialize ();
		
		for(int i = 0; i < MaxAchievements; ++i)
		{
			achievementsCompletedArray[i] = false;
		}
	}
	
	/// <summary>
	/// Resets all achievements.
	/// </summary>
	public void ResetAllAchievements(){	
		// The reset needs a signed-in user; without one it returns and only logs.
		if (!Social.localUser.authenticated) {
			Debug.Log ("AchievementManager - ResetAllAchievements, local user not authenticated");			
			return;
		}
		Debug.Log ("AchievementManager - ResetAllAchievements");
		// Only the platform record is reset. achievementsCompletedArray and the profile string are
		// left as they are.
		GameCenterPlatform.ResetAllAchievements ((bool resetResult) => {
			Debug.Log (resetResult ? "ResetAllAchievements done." : "ResetAllAchievements failed.");
		});		
	}
	
	/// <summary>
	/// Reads the achievements status from the profile.
	/// </summary>
	public void ReadFromProfile() {
		Debug.Log("AchievementManager - ReadFromProfile");
		
		//Get a pointer to the player profile instance
		profileInstance = TELBELOR_GameManager.Instance.m_playerProfile;
		
		//Update achievement info
		achievementsInfo.coyoteTangoUpgrades = profileInstance.GetUpgradeLevel(TELBELOR_GameManager.PlayerType.CoyoteTango);
		achievementsInfo.crimsonTyphoonUpgrades = profileInstance.GetUpgradeLevel(TELBELOR_GameManager.PlayerType.CrimsonTyphoon);
		achievementsInfo.gipsyDangerUpgrades = profileInstance.GetUpgradeLevel(TELBELOR_GameManager.PlayerType.GipsyDanger);
		achievementsInfo.chernoAlphaUpgrades = profileInstance.GetUpgradeLevel(TELBELOR_GameManager.PlayerType.ChernoAlpha);
		achievementsInfo.strikerEurekaUpgrades = profileInstance.GetUpgradeLevel(TELBELOR_GameManager.PlayerType.StrikerEureka);
		
		//Collector achievements
		achievementsInfo.axeheadCounter = profileInstance.kaijuTypeDefeated[(int)TELBELOR_GameManager.EnemyType.Axehead];
		achievementsInfo.knifeheadCounter = profileInstance.kaijuTypeDefeated[(int)TELBELOR_GameManager.EnemyType.Knifehead];
		achievementsInfo.mutavoreCounter = profileInstance.kaijuTypeDefeated[(int)TELBELOR_GameManager.EnemyType.Mutavore];
		achievementsInfo.otachiCounter = profileInstance.kaijuTypeDefeated[(int)TELBELOR_GameManager.EnemyType.Otachi];
		achievementsInfo.leatherbackCounter = profileInstance.kaijuTypeDefeated[(int)TELBELOR_GameManager.EnemyType.Leatherback];
		achievementsInfo.onibabaCounter = profileInstance.kaijuTypeDefeated[(int)TELBELOR_GameManager.EnemyType.Onibaba];
		achievementsInfo.scunnerCounter = profileInstance.kaijuTypeDefeated[(int)TELBELOR_GameManager.EnemyType.Scunner];
		achievementsInfo.raijuCounter = profileInstance.kaijuTypeDefeated[(int)TELBELOR_GameManager.EnemyType.Raiju];
		achievementsInfo.slatternCounter = profileInstance.kaijuTypeDefeated[(int)TELBELOR_GameManager.EnemyType.Slattern];
		// Both total-kill counters start from the same saved total; they differ only in target:
		// 500 and 1000.
		achievementsInfo.kaijuAssassinCounter = profileInstance.GetTotalKaijusDefeated();
		achievementsInfo.kaijuAnnihilatorCounter = profileInstance.GetTotalKaijusDefeated();
		
		achievementsInfo.kaijuSeekerCounter = profileInstance.kaijuIntelFiles;
		achievementsInfo.kaijuCollectorCounter = profileInstance.kaijuIntelFiles;
		achievementsInfo.kaijuHoarderCounter = profileInstance.kaijuIntelFiles;
		
		//Survivor achievements
		achievementsInfo.lastStoryLevelCompleted = profileInstance.lastStoryLevelCompleted;
		
		achievementsInfo.kaijuSurvivorCounter = profileInstance.survivalBattlesCompleted;
		achievementsInfo.kaijuDestroyerCounter = profileInstance.survivalBattlesCompleted;
		achievementsInfo.immortalJaegerCounter = profileInstance.survivalBattlesCompleted;
		
		//User skills achievements
		achievementsInfo.specialAttacksCounter = profileInstance.gameSpecialAttacksCounter;
		achievementsInfo.weaponAttacksCounter = profileInstance.gameWeaponAttacksCounter;
		achievementsInfo.parryCounter = profileInstance.gameParriesCounter;
		achievementsInfo.blockCounter = profileInstance.gameBlocksCounter;
		achievementsInfo.heavySupportWinCounter = profileInstance.heavySupportWinCounter;
		
		//Initialize achievements completed list
		for (int i = 0; i < MaxAchievements; ++i){
			// Any character other than '1' reads as not completed. The loop indexes the profile
			// string up to MaxAchievements - 1, so a shorter string throws here.
			if (profileInstance.achievementsCompleted[i] == '1'){
				achievementsCompletedArray[i] = true;
			}
			else{
				achievementsCompletedArray[i] = false;
			}
		}
	}
	
	/// <summary>
	/// Updates the player achievement.
	/// </summary>
	/// <param name="playerType">Player type.</param>
	/// <param name="upgradeLevel">Upgrade level.</param>
	public void UpdatePlayerUpgrades(TELBELOR_GameManager.PlayerType playerType, int upgradeLevel)
	{
		switch(playerType)
		{
		case TELBELOR_GameManager.PlayerType.CoyoteTango:
			// The level comes in as an absolute value, not a step, so the same level passed twice
			// has no further effect.
			UpdateAchievement (EAchievementType.JapaneseTechnoTyrant, EAchievementEvent.DefaultEvent, upgradeLevel, 0f);
			break;
		case TELBELOR_GameManager.PlayerType.CrimsonTyphoon:
			UpdateAchievement (EAchievementType.ChineseGoliath, EAchievementEvent.DefaultEvent, upgradeLevel, 0f);
			break;
		case TELBELOR_GameManager.PlayerType.GipsyDanger:
			UpdateAchievement (EAchievementType.AllAmericanTitan, EAchievementEvent.DefaultEvent, upgradeLevel, 0f);
			break;
		case TELBELOR_GameManager.PlayerType.ChernoAlpha:
			UpdateAchievement (EAchievementType.SovietSlammer, EAchievementEvent.DefaultEvent, upgradeLevel, 0f);
			break;
		case TELBELOR_GameManager.PlayerType.StrikerEureka:
			UpdateAchievement (EAchievementType.AustralianBrawler, EAchievementEvent.DefaultEvent, upgradeLevel, 0f);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Updates the kaiju achievement.
	/// </summary>
	public void UpdateEnemyIntelFiles(int intelFiles)
	{
		//Update kaiju related achievements
		UpdateAchievement (EAchievementType.KaijuSeeker, EAchievementEvent.DefaultEvent, intelFiles, 0f);
		UpdateAchievement (EAchievementType.KaijuCollector, EAchievementEvent.DefaultEvent, intelFiles, 0f);
		UpdateAchievement (EAchievementType.KaijuHoarder, EAchievementEvent.DefaultEvent, intelFiles, 0f);	
	}
	
	/// <summary>
	/// Updates the collector achievements.
	/// </summary>
	public void UpdateEnemyCounter(TELBELOR_GameManager.EnemyType enemyType)
	{	
		switch(enemyType)
		{
		case TELBELOR_GameManager.EnemyType.Axehead:
			UpdateAchievement (EAchievementType.AxeheadKiller, EAchievementEvent.DefaultEvent, 0, 0f);
			break;
		case TELBELOR_GameManager.EnemyType.Knifehead:
			UpdateAchievement (EAchievementType.KnifeheadKiller, EAchievementEvent.DefaultEvent, 0, 0f);
			break;
		case TELBELOR_GameManager.EnemyType.Mutavore:
			UpdateAchievement (EAchievementType.MutavoreKiller, EAchievementEvent.DefaultEvent, 0, 0f);
			break;
		case TELBELOR_GameManager.EnemyType.Otachi:
			UpdateAchievement (EAchievementType.OtachiKiller, EAchievementEvent.DefaultEvent, 0, 0f);
			break;
		case TELBELOR_GameManager.EnemyType.Leatherback:
			UpdateAchievement (EAchievementType.LeatherbackKiller, EAchievementEvent.DefaultEvent, 0, 0f);
			break;
		case TELBELOR_GameManager.EnemyType.Onibaba:
			UpdateAchievement (EAchievementType.OnibabaKiller, EAchievementEvent.DefaultEvent, 0, 0f);
			break;
		case TELBELOR_GameManager.EnemyType.Scunner:
			UpdateAchievement (EAchievementType.ScunnerKiller, EAchievementEvent.DefaultEvent, 0, 0f);
			break;
		case TELBELOR_GameManager.EnemyType.Raiju:
			UpdateAchievement (EAchievementType.RaijuKiller, EAchievementEvent.DefaultEvent, 0, 0f);
			break;
		case TELBELOR_GameManager.EnemyType.Slattern:
			UpdateAchievement (EAchievementType.SlaternKiller, EAchievementEvent.DefaultEvent, 0, 0f);
			break;			
		default:
			break;
		}
		
		// Every defeat also counts toward both total-kill achievements, whatever the enemy type,
		// even one that matches no case above.
		UpdateAchievement (EAchievementType.KaijuAssassin, EAchievementEvent.DefaultEvent, 0, 0f);
		UpdateAchievement (EAchievementType.KaijuAnnihilator, EAchievementEvent.DefaultEvent, 0, 0f);
	}
	
	/// <summary>
	/// Updates the survivor achievements.
	/// </summary>
	public void UpdateWinSurvivalBattle()
	{
		// One survival win moves all three survival counters; they differ only in target: 10, 20
		// and 50.
		UpdateAchievement (EAchievementType.KaijuSurvivor, EAchievementEvent.DefaultEvent, 0, 0f);
		UpdateAchievement (EAchievementType.KaijuDestroyer, EAchievementEvent.DefaultEvent, 0, 0f);
		UpdateAchievement (EAchievementType.ImmortalJaeger, EAchievementEvent.DefaultEvent, 0, 0f);
	}
	
	/// <summary>
	/// Updates the given achievement
	/// </summary>
	public void UpdateAchievement(EAchievementType aType, EAchievementEvent eventValue = EAchievementEvent.DefaultEvent, int intValue = 0, float floatValue = 0f)
	{					
		//Check if the achievement is completed
		int type = (int)aType;
		// Once an achievement is marked complete, every later call returns here, so its counter
		// stops changing and the profile is not written again for it.
		if(achievementsCompletedArray[type])
			return;
		
		//Update achievement
		float oldValue = 0f;
		switch (aType){			
			//First Jaeger
			case EAchievementType.MarkI:
			{
				achievementsCompletedArray[type] = true;
				break;
			}
			//Saved the world
			case EAchievementType.MarkII:
			{
				achievementsCompletedArray[type] = true;
				break;
			}
			//Can't stop, won't stop
			case EAchievementType.MarkIII:
			{
				achievementsCompletedArray[type] = true;
				break;
			}
			//The Big Leagues!
			case EAchievementType.MarkIV:
			{
				achievementsCompletedArray[type] = true;
				break;
			}
			
			//Live and Learn
			case EAchievementType.MarkV:
			{
				achievementsCompletedArray[type] = true;
				break;
			}
			
			//Japanese Techno Tyrant
			case EAchievementType.JapaneseTechnoTyrant:
			{
				// Upgrade and story achievements keep the highest level seen; a lower or repeated
				// value leaves the stored level as it is. Reaching MaxUpgradeLevel (20) completes
				// it, e.g. level 12 reports 60%.
				oldValue = achievementsInfo.coyoteTangoUpgrades;
				if(intValue > achievementsInfo.coyoteTangoUpgrades)
					achievementsInfo.coyoteTangoUpgrades = intValue;
				if(achievementsInfo.coyoteTangoUpgrades >= MaxUpgradeLevel)
					achievementsCompletedArray[type] = true;
				break;
			}
			//Chinese Goliath
			case EAchievementType.ChineseGoliath:
			{
				oldValue = achievementsInfo.crimsonTyphoonUpgrades;
				if(intValue > achievementsInfo.crimsonTyphoonUpgrades)
					achievementsInfo.crimsonTyphoonUpgrades = intValue;
				if(achievementsInfo.crimsonTyphoonUpgrades >= MaxUpgradeLevel)
					achievementsCompletedArray[type] = true;
				break;
			}
			//All American Titan
			case EAchievementType.AllAmericanTitan:
			{
				oldValue = achievementsInfo.gipsyDangerUpgrades;
				if(intValue > achievementsInfo.gipsyDangerUpgrades)
					achievementsInfo.gipsyDangerUpgrades = intValue;
				if(achievementsInfo.gipsyDangerUpgrades >= MaxUpgradeLevel)
					achievementsCompletedArray[type] = true;
				break;
			}
			//Soviet Slammer
			case EAchievementType.SovietSlammer:
			{		
				oldValue = achievementsInfo.chernoAlphaUpgrades;
				if(intValue > achievementsInfo.chernoAlphaUpgrades)
					achievementsInfo.chernoAlphaUpgrades = intValue;
				if(achievementsInfo.chernoAlphaUpgrades >= MaxUpgradeLevel)
					achievementsCompletedArray[type] = true;
				break;
			}
			//Australian Brawler
			case EAchievementType.AustralianBrawler:
			{
				oldValue = achievementsInfo.strikerEurekaUpgrades;
				if(intValue > achievementsInfo.strikerEurekaUpgrades)
					achievementsInfo.strikerEurekaUpgrades = intValue;
				if(achievementsInfo.strikerEurekaUpgrades >= MaxUpgradeLevel)
					achievementsCompletedArray[type] = true;
				break;
			}
			
			//Kaiju Seeker
			case EAchievementType.KaijuSeeker:
			{
				// The three intel file achievements share one count and differ only in target: 3,
				// 6 and 9 files. With 6 files the first two are complete and the third reports
				// 66%.
				oldValue = achievementsInfo.kaijuSeekerCounter;
				
				if(intValue > achievementsInfo.kaijuSeekerCounter)
					achievementsInfo.kaijuSeekerCounter = intValue;
				
				if(achievementsInfo.kaijuSeekerCounter >= m_maxKaijuSeekerCounter)
					achievementsCompletedArray[type] = true;
				
				break;
			}
			//Kaiju Collector
			case EAchievementType.KaijuCollector:
			{
				oldValue = achievementsInfo.kaijuCollectorCounter;
				
				if(intValue > achievementsInfo.kaijuCollectorCounter)
					achievementsInfo.kaijuCollectorCounter = intValue;
				
				if(achievementsInfo.kaijuCollectorCounter >= m_maxKaijuCollectorCounter)
					achievementsCompletedArray[type] = true;
				
				break;
			}
			//Kaiju Hoarder
			case EAchievementType.KaijuHoarder:
			{
				oldValue = achievementsInfo.kaijuHoarderCounter;
				
				if(intValue > achievementsInfo.kaijuHoarderCounter)
					achievementsInfo.kaijuHoarderCounter = intValue;
				
				if(achievementsInfo.kaijuHoarderCounter >= m_maxKaijuHoarderCounter)
					achievementsCompletedArray[type] = true;
				
				break;
			}
			//Axehead Killer
			case EAchievementType.AxeheadKiller:
			{
				// Killer, survivor and skill counters rise by one per call and ignore intValue, so
				// one call stands for one event.
				oldValue = achievementsInfo.axeheadCounter;
				achievementsInfo.axeheadCounter++;
				if(achievementsInfo.axeheadCounter >= m_maxAxeheadCounter)
					achievementsCompletedArray[type] = true;
				break;
			}
			//Knifehead Killer
			case EAchievementType.KnifeheadKiller:
			{
				oldValue = achievementsInfo.knifeheadCounter;
				achievementsInfo.knifeheadCounter++;
				if(achievementsInfo.knifeheadCounter >= m_maxKnifeheadCounter)
					achievementsCompletedArray[type] = true;
				break;
			}
			//Mutavore Killer
			case EAchievementType.MutavoreKiller:
			{
				oldValue = achievementsInfo.mutavoreCounter;
				achievementsInfo.mutavoreCounter++;
				if(achievementsInfo.mutavoreCounter >= m_maxMutavoreCounter)
					achievementsCompletedArray[type] = true;
				break;
			}
			//Otachi Killer
			case EAchievementType.OtachiKiller:
			{
				oldValue = achievementsInfo.otachiCounter;
				achievementsInfo.otachiCounter++;
				if(achievementsInfo.otachiCounter >= m_maxOtachiCounter)
					achievementsCompletedArray[type] = true;
				break;
			}
			//Leatherback Killer
			case EAchievementType.LeatherbackKiller:
			{ 
				oldValue = achievementsInfo.leatherbackCounter;
				achievementsInfo.leatherbackCounter++;
				if(achievementsInfo.leatherbackCounter >= m_maxLeatherbackCounter)
					achievementsCompletedArray[type] = true;
				break;
			}
			//Onibaba Killer
			case EAchievementType.OnibabaKiller: 
			{
				oldValue = achievementsInfo.onibabaCounter;
				achievementsInfo.onibabaCounter++;
				if(achievementsInfo.onibabaCounter >= m_maxOnibabaCounter)
					achievementsCompletedArray[type] = true;
				break;
			}
			//Scunner Killer
			case EAchievementType.ScunnerKiller:
			{ 
				oldValue = achievementsInfo.scunnerCounter;
				achievementsInfo.scunnerCounter++;
				if(achievementsInfo.scunnerCounter >= m_maxScunnerCounter)
					achievementsCompletedArray[type] = true;
				break;
			}
			//Raiju Killer
			case EAchievementType.RaijuKiller: 
			{
				oldValue = achievementsInfo.raijuCounter;
				achievementsInfo.raijuCounter++;
				if(achievementsInfo.raijuCounter >= m_maxRaijuCounter)
					achievementsCompletedArray[type] = true;
				break;
			}
			//Slatern Killer
			case EAchievementType.SlaternKiller: 
			{
				oldValue = achievementsInfo.slatternCounter;
				achievementsInfo.slatternCounter++;
				if(achievementsInfo.slatternCounter >= m_maxSlatternCounter)
					achievementsCompletedArray[type] = true;
				break;
			}			
			//Kaiju Assasin
			case EAchievementType.KaijuAssassin: 
			{
				oldValue = achievementsInfo.kaijuAssassinCounter;
				achievementsInfo.kaijuAssassinCounter++;
				if(achievementsInfo.kaijuAssassinCounter >= m_maxKaijuAssassinCounter)
					achievementsCompletedArray[type] = true;
				break;
			}
			//Kaiju Annihilator
			case EAchievementType.KaijuAnnihilator: 
			{
				oldValue = achievementsInfo.kaijuAnnihilatorCounter;
				achievementsInfo.kaijuAnnihilatorCounter++;
				if(achievementsInfo.kaijuAnnihilatorCounter >= m_maxKaijuAnnihilatorCounter)
					achievementsCompletedArray[type] = true;
				break;
			}			
			//Pacific Savior
			case EAchievementType.PacificSavior:
			{
				oldValue = achievementsInfo.lastStoryLevelCompleted;
				if(intValue > achievementsInfo.lastStoryLevelCompleted)
					achievementsInfo.lastStoryLevelCompleted = intValue;
				if(achievementsInfo.lastStoryLevelCompleted >= MaxStoryLevels)
					achievementsCompletedArray[type] = true;
				break;
			}
			//Kaiju Survivor
			case EAchievementType.KaijuSurvivor:
			{
				oldValue = achievementsInfo.kaijuSurvivorCounter;
				achievementsInfo.kaijuSurvivorCounter++;
				if(achievementsInfo.kaijuSurvivorCounter >= m_maxKaijuSurvivorCounter)
					achievementsCompletedArray[type] = true;
				break;
			}
			//Kaiju Destroyer
			case EAchievementType.KaijuDestroyer:
			{
				oldValue = achievementsInfo.kaijuDestroyerCounter;
				achievementsInfo.kaijuDestroyerCounter++;
				if(achievementsInfo.kaijuDestroyerCounter >= m_maxKaijuDestroyerCounter)
					achievementsCompletedArray[type] = true;
				break;
			}			
			//Immortal Jaeger
			case EAchievementType.ImmortalJaeger:
			{
				oldValue = achievementsInfo.immortalJaegerCounter;
				achievementsInfo.immortalJaegerCounter++;
				if(achievementsInfo.immortalJaegerCounter >= m_maxImmortalJaegerCounter)
					achievementsCompletedArray[type] = true;
				break;
			}
			//Absolute Brawler
			case EAchievementType.AbsoluteBrawler:
			{
				oldValue = achievementsInfo.specialAttacksCounter;
				achievementsInfo.specialAttacksCounter++;
				if(achievementsInfo.specialAttacksCounter >= m_maxSpecialAttacksCounter)
					achievementsCompletedArray[type] = true;
				break;
			}
			//Ranged Executioner
			case EAchievementType.RangedExecutioner:
			{
				oldValue = achievementsInfo.weaponAttacksCounter;
				achievementsInfo.weaponAttacksCounter++;
				if(achievementsInfo.weaponAttacksCounter >= m_maxWeaponAttacksCounter)
					achievementsCompletedArray[type] = true;
				break;
			}
			//Rock Solid Fighter
			case EAchievementType.RockSolidFighter:
			{
				oldValue = achievementsInfo.blockCounter;
				achievementsInfo.blockCounter++;
				if(achievementsInfo.blockCounter >= m_maxBlockCounter)
					achievementsCompletedArray[type] = true;
				break;
			}
			//Master Deflector
			case EAchievementType.MasterDeflector:
			{
				oldValue = achievementsInfo.parryCounter;
				achievementsInfo.parryCounter++;
				if(achievementsInfo.parryCounter >= m_maxParryCounter)
					achievementsCompletedArray[type] = true;
				break;
			}			
			//Friends on High Places
			case EAchievementType.FriendsOnHighPlaces:
			{
				oldValue = achievementsInfo.heavySupportWinCounter;
				achievementsInfo.heavySupportWinCounter++;
				if(achievementsInfo.heavySupportWinCounter >= m_maxHeavySupportWinCounter)
					achievementsCompletedArray[type] = true;
				break;
			}			
			default:
			break;
		}
		
		bool updateProfile = false;
		// Completion, the upload at 100%, the share and the ad request happen only on the call
		// that sets the flag, because the check at the top returns on every later call. If the
		// user is not signed in, the flag is still saved but nothing is uploaded;
		// UploadAllAchievements can send it later.
		if (achievementsCompletedArray[type]){			
			Debug.Log("UpdateAchievement: " + achievementSpecificName[type]);
			updateProfile = true;
			
			if(Social.localUser.authenticated){
				Debug.Log("UpdateAchievement> Try to upload achievement completed: " + achievementSpecificName[type]);
				UploadAchievement (aType, 100f);
				
				//Share completed achievement with facebook
				TELBELOR_GameManager.Instance.m_shareManager.ShareAchievement(Localization.instance.Get(achievementSpecificName[type]));
				
				// GameObject.Find returns null when no object has this name, so the ad request is
				// skipped rather than throwing.
				GameObject playHavenAchievementAdObj = GameObject.Find("PlayHavenAchievementAd");
				if (playHavenAchievementAdObj) 
				{
					playHavenAchievementAdObj.SendMessage("RequestPlayHavenContent");
				}
			}
		}
		else if(Social.localUser.authenticated){
			//Report progress
			float progress = GetAchievementProgress (aType);
			// Achievements with no counter, and counters still at zero, give progress 0 and send
			// nothing.
			if(progress > 0f)
			{
				// oldValue holds the counter before this call's increment or raise, so both
				// fractions use the same divisor and differ by exactly this update.
				float oldProgress = GetAchievementOldProgress(aType, oldValue);
				progress *= 100f;
				oldProgress *= 100f;
				int percent = Mathf.FloorToInt (progress);
				int oldPercent = Mathf.FloorToInt (oldProgress);
				
				//Check if we need to report progress
				if((oldProgress == 0f && progress > 0f) || (percent > oldPercent && !(oldPercent == 0 && percent == 1)))
				{
					// The value is clamped to 1..99 here so a partial report is never below 1% or
					// read as finished; only the completed branch sends 100.
					if(progress < 1f)
						progress = 1f;
					else if(progress >= 100f){
						Debug.Log ("UpdateAchievement> Progress error for achievement: " + achievementSpecificName[type] + " (" + progress + "%)");
						progress = 99f;
					}
					
									
					Debug.Log("UpdateAchievement> Try to upload achievement progress: " + achievementSpecificName[type] + " (" + progress + "%)");
					UploadAchievement (aType, progress);
				}
			}
		}
		
		//Update profile
		UpdateProfileInfo (aType, updateProfile);
	}
		
	/// <summary>
	/// Gets the achievement progress.
	/// </summary>
	/// <returns>The achievement progress.</returns>
	/// <param name="aType">A type.</param>
	private float GetAchievementProgress(EAchievementType aType){
		float progress = 0f;
		switch (aType){			
			//Japanese Techno Tyrant
			case EAchievementType.JapaneseTechnoTyrant:
			{
				progress = (float)achievementsInfo.coyoteTangoUpgrades / MaxUpgradeLevel;
				break;
			}
			//Chinese Goliath
			case EAchievementType.ChineseGoliath:
			{
				progress = (float)achievementsInfo.crimsonTyphoonUpgrades / MaxUpgradeLevel;
				break;
			}
			//All American Titan
			case EAchievementType.AllAmericanTitan:
			{
				progress = (float)achievementsInfo.gipsyDangerUpgrades / MaxUpgradeLevel;
				break;
			}
			//Soviet Slammer
			case EAchievementType.SovietSlammer:
			{		
				progress = (float)achievementsInfo.chernoAlphaUpgrades / MaxUpgradeLevel;
				break;
			}
			//Australian Brawler
			case EAchievementType.AustralianBrawler:
			{
				progress = (float)achievementsInfo.strikerEurekaUpgrades / MaxUpgradeLevel;
				break;
			}
			
			//Kaiju Seeker
			case EAchievementType.KaijuSeeker:
			{				
				progress = (float)achievementsInfo.kaijuSeekerCounter / (float)m_maxKaijuSeekerCounter;
				break;
			}
			//Kaiju Collector
			case EAchievementType.KaijuCollector:
			{				
				progress = (float)achievementsInfo.kaijuCollectorCounter / (float)m_maxKaijuCollectorCounter;
				break;
			}
			//Kaiju Hoarder
			case EAchievementType.KaijuHoarder:
			{				
				progress = (float)achievementsInfo.kaijuHoarderCounter / (float)m_maxKaijuHoarderCounter;
				break;
			}
			//Axehead Killer
			case EAchievementType.AxeheadKiller:
			{				
				progress = (float)achievementsInfo.axeheadCounter / (float)m_maxAxeheadCounter;
				break;
			}
			//Knifehead Killer
			case EAchievementType.KnifeheadKiller:
			{				
				progress = (float)achievementsInfo.knifeheadCounter / (float)m_maxKnifeheadCounter;
				break;
			}
			//Mutavore Killer
			case EAchievementType.MutavoreKiller:
			{				
				progress = (float)achievementsInfo.mutavoreCounter / (float)m_maxMutavoreCounter;
				break;
			}
			//Otachi Killer
			case EAchievementType.OtachiKiller:
			{				
				progress = (float)achievementsInfo.otachiCounter / (float)m_maxOtachiCounter;
				break;
			}
			//Leatherback Killer
			case EAchievementType.LeatherbackKiller: 
			{				
				progress = (float)achievementsInfo.leatherbackCounter / (float)m_maxLeatherbackCounter;
				break;
			}
			//Onibaba Killer
			case EAchievementType.OnibabaKiller: 
			{				
				progress = (float)achievementsInfo.onibabaCounter / (float)m_maxOnibabaCounter;
				break;
			}
			//Scunner Killer
			case EAchievementType.ScunnerKiller: 
			{				
				progress = (float)achievementsInfo.scunnerCounter / (float)m_maxScunnerCounter;
				break;
			}
			//Raiju Killer
			case EAchievementType.RaijuKiller: 
			{
				progress = (float)achievementsInfo.raijuCounter / (float)m_maxRaijuCounter;
				break;
			}
			//Slatern Killer
			case EAchievementType.SlaternKiller: 
			{
				progress = (float)achievementsInfo.slatternCounter / (float)m_maxSlatternCounter;
				break;
			}			
			//Kaiju Assasin
			case EAchievementType.KaijuAssassin: 
			{
				progress = (float)achievementsInfo.kaijuAssassinCounter / (float)m_maxKaijuAssassinCounter;
				break;
			}
			//Kaiju Annihilator
			case EAchievementType.KaijuAnnihilator: 
			{
				progress = (float)achievementsInfo.kaijuAnnihilatorCounter / (float)m_maxKaijuAnnihilatorCounter;
				break;
			}			
			//Pacific Savior
			case EAchievementType.PacificSavior:
			{
				progress =(float)achievementsInfo.lastStoryLevelCompleted / MaxStoryLevels;
				break;
			}
			//Kaiju Survivor
			case EAchievementType.KaijuSurvivor:
			{
				progress = (float)achievementsInfo.kaijuSurvivorCounter / (float)m_maxKaijuSurvivorCounter;
				break;
			}
			//Kaiju Destroyer
			case EAchievementType.KaijuDestroyer:
			{
				progress = (float)achievementsInfo.kaijuDestroyerCounter / (float)m_maxKaijuDestroyerCounter;
				break;
			}			
			//Immortal Jaeger
			case EAchievementType.ImmortalJaeger:
			{
				progress = (float)achievementsInfo.immortalJaegerCounter / (float)m_maxImmortalJaegerCounter;
				break;
			}
			//Absolute Brawler
			case EAchievementType.AbsoluteBrawler:
			{
				progress =(float)achievementsInfo.specialAttacksCounter / (float)m_maxSpecialAttacksCounter;
				break;
			}
			//Ranged Executioner
			case EAchievementType.RangedExecutioner:
			{
				progress = (float)achievementsInfo.weaponAttacksCounter / (float)m_maxWeaponAttacksCounter;
				break;
			}
			//Rock Solid Fighter
			case EAchievementType.RockSolidFighter:
			{
				progress = (float)achievementsInfo.blockCounter / (float)m_maxBlockCounter;
				break;
			}
			//Master Deflector
			case EAchievementType.MasterDeflector:
			{			
				progress = (float)achievementsInfo.parryCounter / (float)m_maxParryCounter;
				break;
			}			
			//Friends on High Places
			case EAchievementType.FriendsOnHighPlaces:
			{
				progress = (float)achievementsInfo.heavySupportWinCounter / (float)m_maxHeavySupportWinCounter;
				break;
			}				
			default:
			break;
		}
		return progress;
	}
	
	/// <summary>
	/// Gets the achievement old progress.
	/// </summary>
	/// <returns>The achievement old progress.</returns>
	/// <param name="aType">A type.</param>
	private float GetAchievementOldProgress(EAchievementType aType, float oldValue){
		float progress = 0f;
		switch (aType){			
			//Japanese Techno Tyrant
			case EAchievementType.JapaneseTechnoTyrant:
			case EAchievementType.ChineseGoliath:
			case EAchievementType.AllAmericanTitan:
			case EAchievementType.SovietSlammer:
			case EAchievementType.AustralianBrawler:
			{
				progress = oldValue / MaxUpgradeLevel;
				break;
			}
			
			//Kaiju Seeker
			case EAchievementType.KaijuSeeker:
			{				
				progress = oldValue/ m_maxKaijuSeekerCounter;
				break;
			}
			//Kaiju Collector
			case EAchievementType.KaijuCollector:
			{				
				progress = oldValue / m_maxKaijuCollectorCounter;
				break;
			}
			//Kaiju Hoarder
			case EAchievementType.KaijuHoarder:
			{				
				progress = oldValue / m_maxKaijuHoarderCounter;
				break;
			}
			//Axehead Killer
			case EAchievementType.AxeheadKiller:
			{				
				progress = oldValue / m_maxAxeheadCounter;
				break;
			}
			//Knifehead Killer
			case EAchievementType.KnifeheadKiller:
			{				
				progress = oldValue / m_maxKnifeheadCounter;
				break;
			}
			//Mutavore Killer
			case EAchievementType.MutavoreKiller:
			{				
				progress = oldValue / m_maxMutavoreCounter;
				break;
			}
			//Otachi Killer
			case EAchievementType.OtachiKiller:
			{				
				progress = oldValue / m_maxOtachiCounter;
				break;
			}
			//Leatherback Killer
			case EAchievementType.LeatherbackKiller: 
			{				
				progress = oldValue / m_maxLeatherbackCounter;
				break;
			}
			//Onibaba Killer
			case EAchievementType.OnibabaKiller: 
			{				
				progress = oldValue / m_maxOnibabaCounter;
				break;
			}
			//Scunner Killer
			case EAchievementType.ScunnerKiller: 
			{				
				progress = oldValue / m_maxScunnerCounter;
				break;
			}
			//Raiju Killer
			case EAchievementType.RaijuKiller: 
			{
				progress = oldValue / m_maxRaijuCounter;
				break;
			}
			//Slatern Killer
			case EAchievementType.SlaternKiller: 
			{
				progress = oldValue / m_maxSlatternCounter;
				break;
			}			
			//Kaiju Assasin
			case EAchievementType.KaijuAssassin: 
			{
				progress = oldValue / m_maxKaijuAssassinCounter;
				break;
			}
			//Kaiju Annihilator
			case EAchievementType.KaijuAnnihilator: 
			{
				progress = oldValue / m_maxKaijuAnnihilatorCounter;
				break;
			}			
			//Pacific Savior
			case EAchievementType.PacificSavior:
			{
				progress =oldValue / MaxStoryLevels;
				break;
			}
			//Kaiju Survivor
			case EAchievementType.KaijuSurvivor:
			{
				progress = oldValue / m_maxKaijuSurvivorCounter;
				break;
			}
			//Kaiju Destroyer
			case EAchievementType.KaijuDestroyer:
			{
				progress = oldValue / m_maxKaijuDestroyerCounter;
				break;
			}			
			//Immortal Jaeger
			case EAchievementType.ImmortalJaeger:
			{
				progress = oldValue / m_maxImmortalJaegerCounter;
				break;
			}
			//Absolute Brawler
			case EAchievementType.AbsoluteBrawler:
			{
				progress =oldValue / m_maxSpecialAttacksCounter;
				break;
			}
			//Ranged Executioner
			case EAchievementType.RangedExecutioner:
			{
				progress = oldValue / m_maxWeaponAttacksCounter;
				break;
			}
			//Rock Solid Fighter
			case EAchievementType.RockSolidFighter:
			{
				progress = oldValue / m_maxBlockCounter;
				break;
			}
			//Master Deflector
			case EAchievementType.MasterDeflector:
			{			
				progress = oldValue / m_maxParryCounter;
				break;
			}			
			//Friends on High Places
			case EAchievementType.FriendsOnHighPlaces:
			{
				progress = oldValue / m_maxHeavySupportWinCounter;
				break;
			}				
			default:
			break;
		}
		return progress;
	}
	
	/// <summary>
	/// Uploads the achievement.
	/// </summary>
	/// <param name="aType">A type.</param>
	/// <param name="progress">Progress.</param>
	private void UploadAchievement(EAchievementType aType, float progress = 100f)
	{
		int type = (int)aType;
		// Values above 100 are capped at 100. The full id is achievementIdName followed by the
		// entry in achievementSpecificName, so both parts must match the ids set up on the game
		// service.
		if(progress >= 100f)
			progress = 100f;
		// The result comes back later in the callback, which only logs it; a failed upload is not
		// retried here.
		Social.ReportProgress(achievementIdName + achievementSpecificName[type], progress, GenericAchievementCallback);
	}
	
	/// <summary>
	/// Updates the profile info.
	/// </summary>
	/// <param name="aType">A type.</param>
	/// <param name="achievementCompleted">If set to <c>true</c> achievement complete.</param>
	private void UpdateProfileInfo(EAchievementType aType, bool achievementCompleted)
	{
		int type = (int)aType;
		
		//Get a pointer to the player profile instance
		profileInstance = TELBELOR_GameManager.Instance.m_playerProfile;
		
		//Update achievements counters info...
		switch(aType){			
			//Kaiju Seeker
			case EAchievementType.KaijuSeeker:
			case EAchievementType.KaijuCollector:
			case EAchievementType.KaijuHoarder:
			{
				// The three intel achievements share one profile field and take the Hoarder count.
				// All three get the same value from UpdateEnemyIntelFiles, so they agree.
				profileInstance.kaijuIntelFiles = achievementsInfo.kaijuHoarderCounter;
				break;
			}
			//Pacific Savior
			case EAchievementType.PacificSavior:
			{
				profileInstance.lastStoryLevelCompleted = achievementsInfo.lastStoryLevelCompleted;
				break;
			}
			//Kaiju Survivor
			case EAchievementType.KaijuSurvivor:
			case EAchievementType.KaijuDestroyer:
			case EAchievementType.ImmortalJaeger:
			{
				// The three survival achievements share one profile field and take the Immortal
				// Jaeger count. After Immortal Jaeger completes, the early return stops its
				// counter, so the saved value stays at 50 while the other two no longer move
				// either.
				profileInstance.survivalBattlesCompleted = achievementsInfo.immortalJaegerCounter;
				break;
			}
			//Absolute Brawler
			case EAchievementType.AbsoluteBrawler:
			{
				profileInstance.gameSpecialAttacksCounter = achievementsInfo.specialAttacksCounter;
				break;
			}
			//Ranged Executioner
			case EAchievementType.RangedExecutioner:
			{
				profileInstance.gameWeaponAttacksCounter = achievementsInfo.weaponAttacksCounter;
				break;
			}
			//Rock Solid Fighter
			case EAchievementType.RockSolidFighter:
			{
				profileInstance.gameBlocksCounter = achievementsInfo.blockCounter;
				break;
			}
			//Master Deflector
			case EAchievementType.MasterDeflector:
			{			
				profileInstance.gameParriesCounter = achievementsInfo.parryCounter;
				break;
			}			
			//Friends on High Places
			case EAchievementType.FriendsOnHighPlaces:
			{
				profileInstance.heavySupportWinCounter = achievementsInfo.heavySupportWinCounter;
				break;
			}				
			default:
				break;
		}
		
		//Check if we need to update the completed list
		if(achievementCompleted)
		{
			// The saved string keeps one character per achievement, indexed by the enum value,
			// with '1' marking a completed one. Remove then Insert swaps one character and leaves
			// the length unchanged; a string shorter than type + 1 makes Remove throw.
			StringBuilder sb = new StringBuilder(profileInstance.achievementsCompleted, MaxAchievements);
			sb.Remove(type, 1);
			if(achievementsCompletedArray[type])
				sb.Insert(type, '1');
			else
				sb.Insert(type, '0');
			profileInstance.achievementsCompleted = sb.ToString();
			
			Debug.Log("UpdateProfileInfo: achievement " + achievementSpecificName[type]);
		}
	}
	
	/// <summary>
	/// Generics the achievement callback.
	/// </summary>
	/// <param name="success">If set to <c>true</c> success.</param>
	private void GenericAchievementCallback(bool success){
		if(success)
			Debug.Log("GenericAchievementCallback >> success");
		else
			Debug.Log("GenericAchievementCallback >> failed");
	}
	
	/// <summary>
	/// Uploads all the achievements with the condition in place to the
	/// web server. This method is called at the start to make sure everything
	/// is synced up with the server. This also updates the progress.
	/// </summary>
	public void UploadAllAchievements()
	{
		if (!Social.localUser.authenticated) {				
			Debug.Log ("AchievementManager - UploadAllAchievements, local user not authenticated");
			return;
		}
		
		Debug.Log ("AchievementManager - UploadAllAchievements");
		for (int i = 0; i < MaxAchievements; ++i){
			// The loop casts each index back to the enum, so enum values 0..32 must follow the
			// order of achievementSpecificName.
			EAchievementType aType = (EAchievementType)i;
			
			//Check if the achievement is completed
			if(achievementsCompletedArray[i])
			{
				Debug.Log("UploadAllAchievements> Report achievement completed: " + aType);
				//Upload achievement
				UploadAchievement (aType, 100f);
			}				
			else{
				//Upload progress
				float progress = GetAchievementProgress (aType);
				if(progress > 0f)
				{
					//Make sure that posted values are not rounded to 100%
					progress *= 100f;
					// Like the per-event report, the value is clamped to 1..99 so a partial report
					// is never sent as finished. Here every nonzero progress is sent, with no
					// change check, to match the server at start.
					if(progress < 1f)
						progress = 1f;
					else if(progress >= 100f){
						// A counter at or past its target that is still not flagged complete lands
						// here; it is sent as 99% rather than completed.
						Debug.Log ("UploadAllAchievements> Progress error for achievement: " + achievementSpecificName[i] + " (" + progress + "%)");
						progress = 99f;
					}
						
					Debug.Log("UploadAllAchievements> Report achievement progress(" + progress + "): " + aType);					
					UploadAchievement (aType, progress);
				}
			}
		}
	}
		
	/// <summary>
	/// This must equal the number of enum values and of entries in achievementSpecificName, since
	/// both are indexed by the enum value.
	/// </summary>
	private const int MaxAchievements = 33;		//Max achievements counter
	/// <summary>
	/// PacificSavior completes once lastStoryLevelCompleted reaches 32; level 16 reports 50%.
	/// </summary>
	private const int MaxStoryLevels = 32;		//Maximum story levels
	private const int MaxUpgradeLevel = 20;		//Maximum upgrade level
	
	/// <summary>
	/// Auxiliar player profile instance
	/// </summary>
	private PlayerProfile profileInstance = null;	
	
	/// <summary>
	/// Structure that holds all the achievement variables.
	/// </summary>
	private struct AchievementsVars
	{
		public int coyoteTangoUpgrades;			//Coyote tango upgrades level
		public int crimsonTyphoonUpgrades;		//Crimson typhoon upgrades level
		public int gipsyDangerUpgrades;			//Gipsy danger upgrades level
		public int chernoAlphaUpgrades;			//Cherno alpha upgrades level
		public int strikerEurekaUpgrades;		//Striker eureka upgrades level
		
		public int kaijuSeekerCounter;			//Counter for Kaiju Seeker achievement
		public int kaijuCollectorCounter;		//Counter for Kaiju Collector achievement
		public int kaijuHoarderCounter;			//Counter for Kaiju Hoarder achievement
		
		public int axeheadCounter;				//Counter for Axehead m_maxAxeheadCounter kaijus defeated achievement
		public int knifeheadCounter;			//Counter for Knifehead m_maxKnifeheadCounter kaijus defeated achievement
		public int mutavoreCounter;				//Counter for Mutavore m_maxMutavoreCounter kaijus defeated achievement
		public int otachiCounter;				//Counter for Otachi m_maxOtachiCounter kaijus defeated achievement
		public int leatherbackCounter;			//Counter for Leatherback m_maxLeatherbackCounter kaijus defeated achievement
		public int onibabaCounter;				//Counter for Onibaba m_maxOnibabaCounter kaijus defeated achievement
		public int scunnerCounter;				//Counter for Scunner m_maxScunnerCounter kaijus defeated achievement
		public int raijuCounter;				//Counter for Raiju m_maxRaijuCounter kaijus defeated achievement
		public int slatternCounter;				//Counter for Slatern m_maxSlatternCounter kaijus defeated achievement

		public int kaijuAssassinCounter;		//Counter for Kaiju Assassin achievement
		public int kaijuAnnihilatorCounter;		//Counter for Kaiju Annihilator achievement
		
		public int lastStoryLevelCompleted;		//Counter for last story level completed
		
		public int kaijuSurvivorCounter;		//Counter for Kaiju Survivor achievement
		public int kaijuDestroyerCounter;		//Counter for Kaiju Destroyer achievement
		public int immortalJaegerCounter;		//Counter for Immortal Jaeger achievement
		
		public int specialAttacksCounter;		//Counter for Absolute brawler achievement
		public int weaponAttacksCounter;		//Counter for Ranged executioner achievement
		public int blockCounter;				//Counter for Rock Solid Fighter achievement
		public int parryCounter;				//Counter for Master Deflector achievement
		public int heavySupportWinCounter;		//Counter for Friends on High Places achievement
		
		/// <summary>
		/// Initializes achievements to their default values
		/// </summary>
		public void Initialize()
		{
			coyoteTangoUpgrades = 0;
			crimsonTyphoonUpgrades = 0;
			gipsyDangerUpgrades = 0;
			chernoAlphaUpgrades = 0;
			strikerEurekaUpgrades = 0;
			kaijuSeekerCounter = 0;
			kaijuCollectorCounter = 0;
			kaijuHoarderCounter = 0;
			axeheadCounter = 0;
			knifeheadCounter = 0;
			mutavoreCounter = 0;
			otachiCounter = 0;
			leatherbackCounter = 0;
			onibabaCounter = 0;
			scunnerCounter = 0;
			raijuCounter = 0;
			slatternCounter = 0;
			kaijuAssassinCounter = 0;
			kaijuAnnihilatorCounter = 0;
			lastStoryLevelCompleted = 0;
			kaijuSurvivorCounter = 0;
			kaijuDestroyerCounter = 0;
			immortalJaegerCounter = 0;
			specialAttacksCounter = 0;
			weaponAttacksCounter = 0;
			blockCounter = 0;
			parryCounter = 0;
			heavySupportWinCounter = 0;
		}
	}		
	/// <summary>
	/// A struct field: Initialize and the updates change this copy in place, and only
	/// UpdateProfileInfo copies values back to the profile.
	/// </summary>
	private AchievementsVars achievementsInfo;		//Achievements variables
	
	//General achievements
	//First Jaeger
	//Saved the world
	//Can't stop, won't stop
	//The Big Leagues!
	//Live and Learn

	//Suit up achievements
	//Japanese Techno Tyrant
	//Chinese Goliath
	//All American Titan
	//Soviet Slammer
	//Australian Brawler
	
	//Collector achievements
	//Kaiju Seeker
	//Kaiju Collector
	//Kaiju Hoarder
	//Axehead Killer
	//Knifehead Killer
	//Mutavore Killer
	//Otachi Killer
	//Leatherback Killer
	//Onibaba Killer
	//Scunner Killer
	//Raiju Killer
	//Slatern Killer
	//Kaiju Assasin
	//Kaiju Annihilator
	//Pacific Savior

	//Survivor achievements
	//Kaiju Survivor
	//Kaiju Destroyer
	//Immortal Jaeger

	//User skills achievements
	//Absolute Brawler
	//Ranged Executioner
	//Rock Solid Fighter
	//Master Deflector
	//Friends on High Places
	
	private string achievementIdName;		//Auxiliar achievement identifiers
	
	/// <summary>
	/// Achievement progress completed list
	/// </summary>
	private bool[] achievementsCompletedArray = new bool[MaxAchievements];
	
	/// <summary>
	/// Specific achievement names
	/// </summary>
	private string[] achievementSpecificName = new string[]
		{
		//General achievements
		"MarkI",
		"MarkII",
		"MarkIII",
		"MarkIV",
		"MarkV",
		
		//Suit up achievements
		"JapaneseTechnoTyrant",
		"ChineseGoliath",
		"AllAmericanTitan",
		"SovietSlammer",
		"AustralianBrawler",
		
		//Collector achievements
		"KaijuSeeker",
		"KaijuCollector",
		"KaijuHoarder",
		"AxeheadKiller",
		"KnifeheadKiller",
		"MutavoreKiller",
		"OtachiKiller",
		"LeatherbackKiller",
		"OnibabaKiller",
		"ScunnerKiller",
		"RaijuKiller",
		"SlaternKiller",
		"KaijuAssassin",
		"KaijuAnnihilator",
		"PacificSavior",
		
		//Survivor achievements
		"KaijuSurvivor",
		"KaijuDestroyer",
		"ImmortalJaeger",
		
		//User skills achievements
		"AbsoluteBrawler",
		"RangedExecutioner",
		"RockSolidFighter",
		"MasterDeflector",
		"FriendsOnHighPlaces"
		};
		
	/// <summary>
	/// These targets are public so other code can change them. Each is used as a divisor, so a
	/// target of 0 gives an infinite or NaN progress.
	/// </summary>
	public int m_maxKaijuSeekerCounter = 3;
	public int m_maxKaijuCollectorCounter = 6;
	public int m_maxKaijuHoarderCounter = 9;
	public int m_maxAxeheadCounter = 50;
	public int m_maxKnifeheadCounter = 50;
	public int m_maxMutavoreCounter = 50;
	public int m_maxOtachiCounter = 50;
	public int m_maxLeatherbackCounter = 50;
	public int m_maxOnibabaCounter = 50;
	public int m_maxScunnerCounter = 50;
	public int m_maxRaijuCounter = 50;
	public int m_maxSlatternCounter = 50;
	public int m_maxKaijuAssassinCounter = 500;
	public int m_maxKaijuAnnihilatorCounter = 1000;
	public int m_maxKaijuSurvivorCounter = 10;
	public int m_maxKaijuDestroyerCounter = 20;
	public int m_maxImmortalJaegerCounter = 50;
	public int m_maxSpecialAttacksCounter = 300;
	public int m_maxWeaponAttacksCounter = 300;
	public int m_maxBlockCounter = 100;
	public int m_maxParryCounter = 500;
	public int m_maxHeavySupportWinCounter = 20;
}
