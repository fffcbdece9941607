/*
 * Turns each mission goal into display text by calling Localization.instance.Get with a fixed key
 * on every property read. The component keeps no state of its own, and each read costs one lookup.
 * Localization.instance must already exist when any property is read, or the getter throws.
 */
using UnityEngine;

/// <summary>
/// Supplies the localized text for every mission objective type. Each property looks up its key in
/// Localization.instance when it is read, so the text always follows the active language. The
/// property names line up with the goal fields of TELBELOR_MissionPrimaryObjvs.
/// </summary>
public class TELBELOR_MissionObjvsDescription : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnDestroy () 
	{
	
	}


    /// <summary>
    /// Generic objective text with no matching goal field in TELBELOR_MissionPrimaryObjvs, which
    /// has nothing named basicObjective to pair it with.
    /// </summary>
    public string m_basicObjective { get { return Localization.instance.Get("basicObjective"); } }

    public string m_minimumEnemiesToBeat { get { return Localization.instance.Get("minimumEnemiesToBeat"); } }

    public string m_JaegerToUse { get { return Localization.instance.Get("JaegerToUse"); } }

    /// <summary>
    /// Text for an exact-level goal: the goal class requires the selected player's level to equal
    /// m_JaegerLevelToUse, not just reach it.
    /// </summary>
    public string m_JaegerLevelToUse { get { return Localization.instance.Get("JaegerLevelToUse"); } }

    /// <summary>
    /// Per-enemy time limit text. It pairs with m_MaximumTimeToBeatEnemy, which the goal class
    /// compares with the time since the current fight started. The two Minutes entries below apply
    /// to the whole mission instead.
    /// </summary>
    public string m_MaximumTimeToBeatEnemy { get { return Localization.instance.Get("MaximumTimeToBeatEnemy"); } }

    public string m_MaximumMinutesToBeatMission { get { return Localization.instance.Get("MaximumMinutesToBeatMission"); } }

    public string m_MinimumMinutesToBeatMission { get { return Localization.instance.Get("MinimumMinutesToBeatMission"); } }

    public string m_MinimumTimeToBeatEnemy { get { return Localization.instance.Get("MinimumTimeToBeatEnemy"); } }

    public string m_MinTimeToKeepMaxMomentum { get { return Localization.instance.Get("MinTimeToKeepMaxMomentum"); } }

    public string m_MinimumEvades { get { return Localization.instance.Get("MinimumEvades"); } }

    public string m_MinimumBlocks { get { return Localization.instance.Get("MinimumBlocks"); } }

    public string m_MinimumParries { get { return Localization.instance.Get("MinimumParries"); } }

    public string m_MinimumCounterAttacks { get { return Localization.instance.Get("MinimumCounterAttacks"); } }

    /// <summary>
    /// Singular form with no goal field of its own, since the goal class only has
    /// m_MinimumSpecialAttacks. Nothing in this class chooses between the singular and the plural
    /// text, for example on a count of one.
    /// </summary>
    public string m_MinimumSpecialAttack { get { return Localization.instance.Get("MinimumSpecialAttack"); } }

    public string m_MinimumSpecialAttacks { get { return Localization.instance.Get("MinimumSpecialAttacks"); } }

    /// <summary>
    /// Same singular and plural pairing as the special attack entries: only m_MinimumWeaponAttacks
    /// exists as a goal field.
    /// </summary>
    public string m_MinimumWeaponAttack { get { return Localization.instance.Get("MinimumWeaponAttack"); } }

    public string m_MinimumWeaponAttacks { get { return Localization.instance.Get("MinimumWeaponAttacks"); } }

    public string m_MinimumHeavySupportAttacks { get { return Localization.instance.Get("MinimumHeavySupportAttacks"); } }

    public string m_doAllMeleeAttackMoves { get { return Localization.instance.Get("doAllMeleeAttackMoves"); } }

    public string m_useAllMeleeWeapons { get { return Localization.instance.Get("useAllMeleeWeapons"); } }

    public string m_MustEvadeLeftAndRight { get { return Localization.instance.Get("MustEvadeLeftAndRight"); } }

    public string m_doNotEvade { get { return Localization.instance.Get("doNotEvade"); } }

    public string m_doNotUseSpecialAttack { get { return Localization.instance.Get("doNotUseSpecialAttack"); } }

    public string m_doNotUseWeaponAttack { get { return Localization.instance.Get("doNotUseWeaponAttack"); } }

    public string m_winWithSpecialAttack { get { return Localization.instance.Get("winWithSpecialAttack"); } }

    public string m_winAllFightsWithSpecialAttack { get { return Localization.instance.Get("winAllFightsWithSpecialAttack"); } }

    public string m_winWithWeaponAttack { get { return Localization.instance.Get("winWithWeaponAttack"); } }

    public string m_winWithHeavySupport { get { return Localization.instance.Get("winWithHeavySupport"); } }

    public string m_useAnySupportItem { get { return Localization.instance.Get("useAnySupportItem"); } }

    public string m_useHeavySupport { get { return Localization.instance.Get("useHeavySupport"); } }

    public string m_doNotUseHeavySupport { get { return Localization.instance.Get("doNotUseHeavySupport"); } }

    public string m_doNotUseAttackDrones { get { return Localization.instance.Get("doNotUseAttackDrones"); } }

    public string m_doNotUseRepairBots { get { return Localization.instance.Get("doNotUseRepairBots"); } }

    /// <summary>
    /// The lookup key is "DoNotUseRepairKit" (singular). The goal field in TELBELOR_MissionPrimaryObjvs
    /// is m_doNotUseRepairKits (plural).
    /// </summary>
    public string m_DoNotUseRepairKit { get { return Localization.instance.Get("DoNotUseRepairKit"); } }

    public string m_DoNotTakeDamage { get { return Localization.instance.Get("DoNotTakeDamage"); } }

    /// <summary>
    /// Text for a float goal. The goal class counts it as met when the player's remaining health
    /// factor is at or below this value, not at or above it.
    /// </summary>
    public string m_playerHealthLeftFactor { get { return Localization.instance.Get("playerHealthLeftFactor"); } }

    public string m_DoNotLoseAnyFight { get { return Localization.instance.Get("DoNotLoseAnyFight"); } }

    public string m_JaegerTestedInMission { get { return Localization.instance.Get("JaegerTestedInMission"); } }

    public string m_DoNotGetHitWithSpecialAttack { get { return Localization.instance.Get("DoNotGetHitWithSpecialAttack"); } }

    /// <summary>
    /// Singular counterpart of m_MinimumKaijuParts with no goal field of its own, like the other
    /// one-count entries.
    /// </summary>
    public string m_CollectOneKaijuPart { get { return Localization.instance.Get("CollectOneKaijuPart"); } }

    public string m_MinimumKaijuParts { get { return Localization.instance.Get("MinimumKaijuParts"); } }

    public string m_MinimumRewards { get { return Localization.instance.Get("MinimumRewards"); } }

    /// <summary>
    /// "WinOnceWithSpecialAttack" has no goal field of its own in TELBELOR_MissionPrimaryObjvs. Its
    /// counterpart for counts above one is m_MinimumWinsWithSpecialAttack.
    /// </summary>
    public string m_WinOnceWithSpecialAttack { get { return Localization.instance.Get("WinOnceWithSpecialAttack"); } }

    public string m_MinimumWinsWithSpecialAttack { get { return Localization.instance.Get("MinimumWinsWithSpecialAttack"); } }

    /// <summary>
    /// The key starts with a lowercase d while the property starts with a capital D. The string
    /// passed to Get is what must match the localization data, so renaming the property leaves the
    /// key unchanged.
    /// </summary>
    public string m_DoAllDefenseMoves { get { return Localization.instance.Get("doAllDefenseMoves"); } }

    public string m_DoNotUseChernoAlpha { get { return Localization.instance.Get("DoNotUseChernoAlpha"); } }

    public string m_DoNotUseStrikerEureka { get { return Localization.instance.Get("DoNotUseStrikerEureka"); } }

}
