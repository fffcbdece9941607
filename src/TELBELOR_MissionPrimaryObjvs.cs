/*
 * Holds one mission's goals as inspector fields and judges them against live game state.
 * SetAvailableObjectives clears the shared m_availableObjectives list and adds a false entry for
 * each goal that is switched on: a count or time above zero, a flag that is true, or a player type
 * other than Any. CheckObjectivesCompleted then reads TELBELOR_GameManager.Instance and
 * TELBELOR_LevelManager.Instance, flips the entry of each met goal to true, and returns false if
 * any active goal is not met. Entries only ever go from false to true between calls to
 * SetAvailableObjectives, so that call is what resets progress for a new mission.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TELBELOR_MissionPrimaryObjvs : MonoBehaviour 
{
    /// <summary>
    /// The default of 1 makes WinTheBattle the goal. Above 1 the goal becomes MinimumEnemiesToBeat
    /// instead, and 0 or below turns both off. CheckObjectivesCompleted never compares this count
    /// with how many enemies were beaten.
    /// </summary>
    public int m_minimumEnemiesToBeat = 1;
    /// <summary>
    /// Any turns the goal off; any other value must equal GetSelectedPlayer exactly.
    /// </summary>
    public TELBELOR_GameManager.PlayerType m_JaegerToUse = TELBELOR_GameManager.PlayerType.Any;
    /// <summary>
    /// 0 or below turns the goal off. A positive value must equal the selected player's level
    /// exactly, so a level of 3 fails a goal of 2.
    /// </summary>
    public int m_JaegerLevelToUse;
    /// <summary>
    /// Compared with GetTimeElapsedSinceFightStarted using strict less-than, so a time equal to the
    /// limit fails; 0 or below turns the goal off.
    /// </summary>
    public float m_MaximumTimeToBeatEnemy;
    /// <summary>
    /// Given in minutes and multiplied by 60 before it is compared with m_totalMissionTime. A value
    /// of 2.5 gives 150, and a total of exactly 150 still passes because the test is at most.
    /// </summary>
    public float m_MaximumMinutesToBeatMission;
    /// <summary>
    /// Minutes, scaled by 60 like the maximum. The mission total must be at least that, so 1.5
    /// requires an m_totalMissionTime of 90 or more once the mission is finished.
    /// </summary>
    public float m_MinimumMinutesToBeatMission;
    /// <summary>
    /// Checked against the recorded time of one fight in m_missionFightsTime rather than a live
    /// timer. A fight shorter than this fails the goal and resets that fight.
    /// </summary>
    public float m_MinimumTimeToBeatEnemy;
    /// <summary>
    /// Met only when GetTimeWithMaxMomentum is strictly greater than this value.
    /// </summary>
    public float m_MinTimeToKeepMaxMomentum;
    public int m_MinimumEvades;
    public int m_MinimumBlocks;
    public int m_MinimumParries;
    public int m_MinimumCounterAttacks;
    public int m_MinimumSpecialAttacks;
    public int m_MinimumWeaponAttacks;
    public int m_MinimumHeavySupportAttacks;
    public bool m_doAllMeleeAttackMoves;
    public bool m_useAllMeleeWeapons;
    public bool m_MustEvadeLeftAndRight;
    public bool m_doNotEvade;
    public bool m_doNotUseSpecialAttack;
    public bool m_doNotUseWeaponAttack;
    public bool m_winWithSpecialAttack;
    public bool m_winAllFightsWithSpecialAttack;
    public bool m_winWithWeaponAttack;
    public bool m_winWithHeavySupport;
    public bool m_useAnySupportItem;
    public bool m_useHeavySupport;
    public bool m_doNotUseHeavySupport;
    public bool m_doNotUseAttackDrones;
    public bool m_doNotUseRepairBots;
    public bool m_doNotUseRepairKits;
    public bool m_DoNotTakeDamage;
    /// <summary>
    /// Acts as an upper bound: the goal is met when GetPlayerHealthLeftFactor is at or below this
    /// value. With 0.5, a remaining factor of 0.3 passes and 0.6 fails; 0 or below turns the goal
    /// off.
    /// </summary>
    public float m_playerHealthLeftFactor;
    public bool m_DoNotLoseAnyFight;
    /// <summary>
    /// Checked exactly like m_JaegerToUse but recorded under its own objective key,
    /// JaegerTestedInMission.
    /// </summary>
    public TELBELOR_GameManager.PlayerType m_JaegerTestedInMission = TELBELOR_GameManager.PlayerType.Any;
    public bool m_DoNotGetHitWithSpecialAttack;
    public int m_MinimumKaijuParts;
    public int m_MinimumRewards;
    public int m_MinimumWinsWithSpecialAttack;
    public bool m_DoAllDefenseMoves;
    public bool m_DoNotUseChernoAlpha;
    public bool m_DoNotUseStrikerEureka;

    /// <summary>
    /// Keyed by objective type, so entries stay sorted by the enum's value whatever order they are
    /// added in. The bool stays false until CheckObjectivesCompleted marks the goal as met.
    /// </summary>
    private SortedList<TELBELOR_MissionConfig.ObjectiveType, bool> m_availableObjectives = new SortedList<TELBELOR_MissionConfig.ObjectiveType, bool>();

    /// <summary>
    /// Returns the live list rather than a copy. Readers see later updates, and any change they
    /// make alters this component's state.
    /// </summary>
    public SortedList<TELBELOR_MissionConfig.ObjectiveType, bool> AvailableObjectives
    {
        get { return m_availableObjectives; }
    }

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    /// <summary>
    /// Walks every goal in a fixed order and never stops early, so each met goal is marked true
    /// even after an earlier goal has failed. Goals whose field is off are skipped and cannot make
    /// the result false. Many checks need IsMissionFinished, so calls made during a mission return
    /// false for those goals even when their counts are already reached.
    /// </summary>
    public bool CheckObjectivesCompleted()
    {
        // Starts true, so a mission whose only goal is WinTheBattle, or that has no active goals,
        // reports completed.
        bool result = true;

        if (m_minimumEnemiesToBeat == 1)
        {
            // Marked without reading any game state and without touching result, so this goal is
            // met on every call. Assigning through the indexer adds the key when it is missing
            // instead of throwing.
            m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.WinTheBattle] = true;
        }

        if (m_JaegerToUse != TELBELOR_GameManager.PlayerType.Any)
        {
            if (m_JaegerToUse == TELBELOR_GameManager.Instance.GetSelectedPlayer())
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.JaegerToUse] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_JaegerLevelToUse > 0)
        {
            if (TELBELOR_GameManager.Instance.GetJaegerLevel(TELBELOR_GameManager.Instance.GetSelectedPlayer()) == m_JaegerLevelToUse)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.JaegerLevelToUse] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_MaximumTimeToBeatEnemy > 0.0f)
        {
            if(TELBELOR_LevelManager.Instance.GetTimeElapsedSinceFightStarted() < m_MaximumTimeToBeatEnemy)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MaximumTimeToBeatEnemy] = true;
            }
            else
            {
                result = false;
            }
        }

        if(m_MinimumTimeToBeatEnemy > 0.0f)
        {
            // Steps back one from m_currentMissionFight, clamped at 0: a counter of 3 reads entry
            // 2, while 0 and 1 both read entry 0.
            int fightIndex = (TELBELOR_GameManager.Instance.m_currentMissionFight > 0)
                ? TELBELOR_GameManager.Instance.m_currentMissionFight - 1 : 0;
            float currentFightTime = TELBELOR_GameManager.Instance.m_missionFightsTime[ fightIndex ];

            if(currentFightTime < m_MinimumTimeToBeatEnemy)
            {
                result = false;
                // Side effect beyond the result: the game manager resets the current fight
                // whenever the recorded fight ended too fast.
                TELBELOR_GameManager.Instance.ResetCurrentFight();
            }
            else
            {
                //if not end mission we should return false because the player may need to perform
                //a longer attack, for example.
                if (!TELBELOR_GameManager.Instance.IsMissionFinished())
                {
                    result = false;
                }
                else
                {
                    //the fight lasted at least this amount of time
                    m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumTimeToBeatEnemy] = true;
                }
            }
        }

        if(m_MaximumMinutesToBeatMission > 0.0f)
        {
            // Also needs the mission to be finished, so this goal reports false until the mission
            // ends, even when the clock is well inside the limit.
            if (TELBELOR_GameManager.Instance.IsMissionFinished() 
                && TELBELOR_GameManager.Instance.m_totalMissionTime <= (m_MaximumMinutesToBeatMission * 60.0f))
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MaximumMinutesToBeatMission] = true;
            }
            else
            {
                result = false;
            }
        }

        if(m_MinTimeToKeepMaxMomentum > 0.0f)
        {
            if (TELBELOR_LevelManager.Instance.GetTimeWithMaxMomentum() > m_MinTimeToKeepMaxMomentum)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinTimeToKeepMaxMomentum] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_MinimumEvades > 0)
        {
            // Evades, blocks, counterattacks and heavy support uses are compared with at least, so
            // a count equal to the minimum passes.
            if (TELBELOR_LevelManager.Instance.GetTimesEvaded() >= m_MinimumEvades)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumEvades] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_MinimumBlocks > 0)
        {
            if (TELBELOR_LevelManager.Instance.GetTimesBlocked() >= m_MinimumBlocks)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumBlocks] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_MinimumParries > 0)
        {
            // Parries, special attacks and weapon attacks are counted over the whole mission.
            // These goals fail until IsMissionFinished is true. Evades, blocks and counterattacks
            // above are read from TELBELOR_LevelManager instead, with no end-of-mission condition.
            if (TELBELOR_GameManager.Instance.IsMissionFinished()
                && TELBELOR_GameManager.Instance.CurrentMissionNumParries >= m_MinimumParries)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumParries] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_MinimumCounterAttacks > 0)
        {
            if (TELBELOR_LevelManager.Instance.GetTimesCounterAttacked() >= m_MinimumCounterAttacks)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumCounterAttacks] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_MinimumSpecialAttacks > 0)
        {
            if (TELBELOR_GameManager.Instance.IsMissionFinished()
                && TELBELOR_GameManager.Instance.CurrentMissionNumSpecialAttacks >= m_MinimumSpecialAttacks)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumSpecialAttacks] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_MinimumWeaponAttacks > 0)
        {
            if (TELBELOR_GameManager.Instance.IsMissionFinished() 
                && TELBELOR_GameManager.Instance.CurrentMissionNumWeaponAttacks >= m_MinimumWeaponAttacks)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumWeaponAttacks] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_MinimumHeavySupportAttacks > 0)
        {
            if (TELBELOR_LevelManager.Instance.GetTimesHeavySupportUsed() >= m_MinimumHeavySupportAttacks)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumHeavySupportAttacks] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_doAllMeleeAttackMoves)
        {
            // Besides PlayerDidAllAttackMoves, this needs at least one weapon attack and one
            // special attack in the level manager's counts; missing either fails the goal.
            if (  TELBELOR_LevelManager.Instance.PlayerDidAllAttackMoves()
                  && TELBELOR_LevelManager.Instance.GetTimesWeaponAttackUsed() > 0
                  && TELBELOR_LevelManager.Instance.GetTimesSpecialAttackUsed() > 0)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.DoAllMeleeAttackMoves] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_useAllMeleeWeapons)
        {
            // Decided entirely by the game manager's own check.
            if ( TELBELOR_GameManager.Instance.CheckAllMeleeWeaponsUsed() )
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.UseAllMeleeWeapons] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_MustEvadeLeftAndRight)
        {
            // Decided by the level manager; any number of evades to one side alone does not meet
            // it.
            if(TELBELOR_LevelManager.Instance.PlayerHasEvadedBothSides())
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MustEvadeLeftAndRight] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_doNotEvade)
        {
            // Any single evade fails this. It reads the same counter as m_MinimumEvades, so a
            // positive evade minimum and this flag cannot both be met in one mission.
            if(TELBELOR_LevelManager.Instance.GetTimesEvaded() == 0)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.DoNotEvade] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_doNotUseSpecialAttack)
        {
            // Reads the mission-wide special attack count from the game manager and needs the
            // mission to be finished, so it stays false mid-mission even with zero uses so far.
            if (TELBELOR_GameManager.Instance.IsMissionFinished() 
                && TELBELOR_GameManager.Instance.CurrentMissionNumSpecialAttacks == 0)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.DoNotUseSpecialAttack] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_doNotUseWeaponAttack)
        {
            if (TELBELOR_GameManager.Instance.IsMissionFinished() 
                && TELBELOR_GameManager.Instance.CurrentMissionNumWeaponAttacks == 0)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.DoNotUseWeaponAttack] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_winWithSpecialAttack)
        {
            // The three win-with checks ask the level manager how the fight ended and have no
            // end-of-mission condition.
            if (TELBELOR_LevelManager.Instance.FinishedWithSpecial())
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.WinWithSpecialAttack] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_winAllFightsWithSpecialAttack)
        {
            // Unlike m_winWithSpecialAttack, this reads the game manager's mission-wide flag and
            // waits for the mission to finish.
            if (TELBELOR_GameManager.Instance.IsMissionFinished()
                && TELBELOR_GameManager.Instance.AllFightsWonWithSpecial)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.WinAllFightsWithSpecialAttack] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_winWithWeaponAttack)
        {
            if (TELBELOR_LevelManager.Instance.FinishedWithWeapon())
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.WinWithWeaponAttack] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_winWithHeavySupport)
        {
            if (TELBELOR_LevelManager.Instance.FinishedWithHeavySupport())
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.WinWithHeavySupport] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_useAnySupportItem)
        {
            // Reads a single flag from the level manager, so how many items were used does not
            // matter.
            if(TELBELOR_LevelManager.Instance.GetIsUsingAnySupportItem())
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.UseAnySupportItem] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_useHeavySupport)
        {
            if (TELBELOR_LevelManager.Instance.GetUsedHeavySupport())
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.UseHeavySupport] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_doNotUseAttackDrones)
        {
            // Negated: the goal counts as met as long as the level manager reports no attack drone
            // use.
            if (!TELBELOR_LevelManager.Instance.GetUsedAttackDrones())
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.DoNotUseAttackDrones] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_doNotUseHeavySupport)
        {
            // Shares GetUsedHeavySupport with m_useHeavySupport, so when both goals are on, one of
            // them always fails.
            if (!TELBELOR_LevelManager.Instance.GetUsedHeavySupport())
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.DoNotUseHeavySupport] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_doNotUseRepairBots)
        {
            if (!TELBELOR_LevelManager.Instance.GetUsedRepairBots())
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.DoNotUseRepairBots] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_doNotUseRepairKits)
        {
            // Read from the game manager's UsedRepairKit rather than the level manager, and
            // recorded under the singular DoNotUseRepairKit key.
            if(!TELBELOR_GameManager.Instance.UsedRepairKit)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.DoNotUseRepairKit] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_DoNotTakeDamage)
        {
            // Any recorded damage fails this goal. The amount of health left is judged separately
            // by m_playerHealthLeftFactor further down.
            if (!TELBELOR_LevelManager.Instance.WasPlayerDamaged())
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.DoNotTakeDamage] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_playerHealthLeftFactor > 0)
        {
            if (TELBELOR_LevelManager.Instance.GetPlayerHealthLeftFactor() <= m_playerHealthLeftFactor)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.PlayerHealthLeftFactor] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_DoNotLoseAnyFight)
        {
            //we need to check if the mission is finished because the player may lose
            //in the second fight, for example.
            if (!TELBELOR_GameManager.Instance.IsMissionFinished())
            {
                result = false;
            }
            else if (!TELBELOR_GameManager.Instance.m_lostFightInMission)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.DoNotLoseAnyFight] = true;
            }
            else
            {
                result = false;
            }
        }

        if(m_minimumEnemiesToBeat > 1)
        {
            // Only waits for the mission to finish; no count of beaten enemies is compared here.
            if (TELBELOR_GameManager.Instance.IsMissionFinished())
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumEnemiesToBeat] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_JaegerTestedInMission != TELBELOR_GameManager.PlayerType.Any)
        {
            if (m_JaegerTestedInMission == TELBELOR_GameManager.Instance.GetSelectedPlayer())
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.JaegerTestedInMission] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_DoNotGetHitWithSpecialAttack)
        {
            // Only hits by special attacks count, so other damage leaves this goal met.
            if(!TELBELOR_LevelManager.Instance.WasPlayerHitBySpecialAttack())
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.DoNotGetHitWithSpecialAttack] = true;
            }
            else
            {
                result = false;
            }
        }

        if(m_MinimumKaijuParts > 0)
        {
            // An unfinished mission and a short count both fail the goal. Only a finished mission
            // with enough Kaiju parts marks it.
            if (TELBELOR_GameManager.Instance.IsMissionFinished())
            {
                if(TELBELOR_GameManager.Instance.CurrentMissionNumKaijuParts
                    >= m_MinimumKaijuParts)
                {
                    m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumKaijuParts] = true;
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
        }

        if(m_MinimumRewards > 0)
        {
            // Counts the entries in the reward manager's rewardList with no end-of-mission
            // condition; m_rewardManager must be set, or this throws.
            if (TELBELOR_GameManager.Instance.m_rewardManager.rewardList.Count
                >= m_MinimumRewards)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumRewards] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_MinimumMinutesToBeatMission > 0.0f)
        {
            if (TELBELOR_GameManager.Instance.IsMissionFinished()
                && TELBELOR_GameManager.Instance.m_totalMissionTime >= (m_MinimumMinutesToBeatMission * 60.0f))
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumMinutesToBeatMission] = true;
            }
            else
            {
                result = false;
            }
        }

        if(m_MinimumWinsWithSpecialAttack > 0)
        {
            // Counts wins with a special attack across the whole mission, so a minimum of 1
            // already means winning at least once.
            if(TELBELOR_GameManager.Instance.IsMissionFinished()
                && TELBELOR_GameManager.Instance.CurrentMissionWinsWithSpecial
                >= m_MinimumWinsWithSpecialAttack)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumWinsWithSpecialAttack] = true;
            }
            else
            {
                result = false;
            }
        }

        if(m_DoAllDefenseMoves)
        {
            // Each of block, evade and parry needs at least one use. The parry count here comes
            // from the level manager's GetTimesParriedAttack, while m_MinimumParries uses the game
            // manager's mission-wide count.
            if (TELBELOR_LevelManager.Instance.GetTimesBlocked() > 0
                && TELBELOR_LevelManager.Instance.GetTimesEvaded() > 0
                && TELBELOR_LevelManager.Instance.GetTimesParriedAttack() > 0)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.DoAllDefenseMoves] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_DoNotUseChernoAlpha)
        {
            // Met for any selected player type other than this one, so it fails only when that
            // type is chosen; the next block works the same way.
            if (TELBELOR_GameManager.Instance.GetSelectedPlayer() != TELBELOR_GameManager.PlayerType.ChernoAlpha)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.DoNotUseChernoAlpha] = true;
            }
            else
            {
                result = false;
            }
        }

        if (m_DoNotUseStrikerEureka)
        {
            if (TELBELOR_GameManager.Instance.GetSelectedPlayer() != TELBELOR_GameManager.PlayerType.StrikerEureka)
            {
                m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.DoNotUseStrikerEureka] = true;
            }
            else
            {
                result = false;
            }
        }

        // False if at least one active goal failed; the marks set above stay in
        // m_availableObjectives either way.
        return result;
    }

    /// <summary>
    /// Rebuilds the list from the current field values; calling it before a mission clears any
    /// earlier true marks. After Clear each key is added at most once, so Add cannot hit a
    /// duplicate. The order of the blocks does not matter because the list sorts itself by key.
    /// </summary>
    public void SetAvailableObjectives()
    {
        m_availableObjectives.Clear();

        // This test and the next one split on the same field and cannot both add: 1 adds
        // WinTheBattle, and 2 or more adds MinimumEnemiesToBeat.
        if (m_minimumEnemiesToBeat == 1)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.WinTheBattle, false);
        }

        if (m_minimumEnemiesToBeat > 1)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumEnemiesToBeat, false);
        }

        if (m_JaegerToUse != TELBELOR_GameManager.PlayerType.Any)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.JaegerToUse, false);
        }

        if (m_JaegerLevelToUse > 0)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.JaegerLevelToUse, false);
        }

        if (m_MaximumTimeToBeatEnemy > 0.0f)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MaximumTimeToBeatEnemy, false);
        }

        if (m_MaximumMinutesToBeatMission > 0.0f)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MaximumMinutesToBeatMission, false);
        }
        
        if(m_MinimumTimeToBeatEnemy > 0.0f)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumTimeToBeatEnemy, false);
        }

        if(m_MinTimeToKeepMaxMomentum > 0.0f)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinTimeToKeepMaxMomentum, false);
        }

        if (m_MinimumEvades > 0)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumEvades, false);
        }

        if (m_MinimumBlocks > 0)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumBlocks, false);
        }

        if (m_MinimumParries > 0)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumParries, false);
        }

        if (m_MinimumCounterAttacks > 0)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumCounterAttacks, false);
        }

        if (m_MinimumSpecialAttacks > 0)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumSpecialAttacks, false);
        }

        if (m_MinimumWeaponAttacks > 0)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumWeaponAttacks, false);
        }

        if (m_MinimumHeavySupportAttacks > 0)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumHeavySupportAttacks, false);
        }

        if (m_doAllMeleeAttackMoves)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoAllMeleeAttackMoves, false);
        }

        if (m_useAllMeleeWeapons)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.UseAllMeleeWeapons, false);
        }

        if (m_MustEvadeLeftAndRight)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MustEvadeLeftAndRight, false);
        }

        if (m_doNotEvade)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotEvade, false);
        }

        if (m_doNotUseSpecialAttack)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotUseSpecialAttack, false);
        }

        if (m_doNotUseWeaponAttack)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotUseWeaponAttack, false);
        }

        if (m_winWithSpecialAttack)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.WinWithSpecialAttack, false);
        }

        if (m_winAllFightsWithSpecialAttack)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.WinAllFightsWithSpecialAttack, false);
        }

        if (m_winWithWeaponAttack)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.WinWithWeaponAttack, false);
        }

        if (m_winWithHeavySupport)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.WinWithHeavySupport, false);
        }

        if (m_useAnySupportItem)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.UseAnySupportItem, false);
        }

        if (m_useHeavySupport)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.UseHeavySupport, false);
        }

        if (m_doNotUseAttackDrones)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotUseAttackDrones, false);
        }

        if (m_doNotUseHeavySupport)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotUseHeavySupport, false);
        }

        if (m_doNotUseRepairBots)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotUseRepairBots, false);
        }

        if (m_doNotUseRepairKits)
        {
            // The plural field m_doNotUseRepairKits maps to the singular DoNotUseRepairKit key,
            // matching CheckObjectivesCompleted.
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotUseRepairKit, false);
        }

        if (m_DoNotTakeDamage)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotTakeDamage, false);
        }

        if (m_playerHealthLeftFactor > 0)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.PlayerHealthLeftFactor, false);
        }

        if (m_DoNotLoseAnyFight)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotLoseAnyFight, false);
        }

        if (m_JaegerTestedInMission != TELBELOR_GameManager.PlayerType.Any)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.JaegerTestedInMission, false);
        }

        if (m_DoNotGetHitWithSpecialAttack)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotGetHitWithSpecialAttack, false);
        }

        if (m_MinimumKaijuParts > 0)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumKaijuParts, false);
        }

        if (m_MinimumRewards > 0)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumRewards, false);
        }

        if(m_MinimumMinutesToBeatMission > 0.0f)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumMinutesToBeatMission, false);
        }

        if (m_MinimumWinsWithSpecialAttack > 0)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumWinsWithSpecialAttack, false);
        }

        if(m_DoAllDefenseMoves)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoAllDefenseMoves, false);
        }

        if (m_DoNotUseChernoAlpha)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotUseChernoAlpha, false);
        }

        if (m_DoNotUseStrikerEureka)
        {
            m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotUseStrikerEureka, false);
        }
    }

	void OnDestroy () 
	{
	
	}

}
