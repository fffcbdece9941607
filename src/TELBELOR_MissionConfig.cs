/*
 * Holds per-mission settings that are filled in from the Unity inspector: the location, the enemy
 * type and the excluded enemy types, a name, a location id and an enemy category. It also declares
 * the enums for objective category and objective type. Its Start, Update and OnDestroy bodies are
 * empty.
 */
using UnityEngine;

public class TELBELOR_MissionConfig : MonoBehaviour {

	public TELBELOR_GameManager.LocationType m_location;
	public TELBELOR_GameManager.EnemyType m_enemyType;
	public TELBELOR_GameManager.EnemyType[] m_enemyTypeUnavailable;
	
	

    public string m_name = string.Empty;
	public int m_locationId = 1;
	
	public int m_enemyCategory = 1;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDestroy()
	{
	}
    public enum ObjectiveCategory
    {
        Primary = 0,
        Secondary, 
		None
    }

    /// <summary>
    /// Values are numbered in order from WinTheBattle = 0, so inserting or reordering entries
    /// shifts every later number. Unity stores serialized enum fields as these integers, so saved
    /// data would then point to different objectives.
    /// </summary>
    public enum ObjectiveType
    {
        WinTheBattle = 0,
        MinimumEnemiesToBeat,
        JaegerToUse,
        JaegerLevelToUse,
        MaximumTimeToBeatEnemy,
        MaximumMinutesToBeatMission,
		MinimumTimeToBeatEnemy,
		MinTimeToKeepMaxMomentum,
		MinimumEvades,
		MinimumBlocks,
		MinimumParries,
		MinimumCounterAttacks,
        MinimumSpecialAttacks,
        MinimumWeaponAttacks,
        MinimumHeavySupportAttacks,
        DoAllMeleeAttackMoves,
        UseAllMeleeWeapons,
        MustEvadeLeftAndRight,
        DoNotEvade,
        DoNotUseSpecialAttack,
        DoNotUseWeaponAttack,
        WinWithSpecialAttack,
        WinAllFightsWithSpecialAttack,
        WinWithWeaponAttack,
        WinWithHeavySupport,
        UseAnySupportItem,
        UseHeavySupport,
        DoNotUseHeavySupport,
        DoNotUseAttackDrones,
        DoNotUseRepairBots,
        DoNotTakeDamage,
        PlayerHealthLeftFactor,
        DoNotLoseAnyFight,
        JaegerTestedInMission,
        DoNotGetHitWithSpecialAttack,

		MinimumKaijuParts,
		MinimumRewards,

		MinimumMinutesToBeatMission,
		
		DoNotUseRepairKit,
		
		MinimumWinsWithSpecialAttack,

        DoAllDefenseMoves,

        DoNotUseChernoAlpha,

        DoNotUseStrikerEureka,

		None
    };
	


}
