/*
 * Holds one mission's secondary objective settings as inspector fields, where a zero, false or Any
 * value turns that objective off. SetAvailableObjectives clears the shared sorted list and adds a
 * false entry for each enabled objective. CheckObjectivesCompleted then reads fight and mission
 * stats from the TELBELOR_GameManager and TELBELOR_LevelManager singletons. It sets the entry of
 * each objective that passes to true, increments the completed counter, and returns whether every
 * enabled objective passed. Call SetAvailableObjectives first so that failed objectives also
 * appear in the list, as false.
 */
using System.Collections.Generic;
using UnityEngine;

public class TELBELOR_MissionSecondaryObjvs : MonoBehaviour
{
	/// <summary>
	/// Incremented once for each objective that passes on every call to CheckObjectivesCompleted.
	/// Nothing in this class resets it, so two calls in one mission count passing objectives twice.
	/// </summary>
	[HideInInspector]
	public int m_numObjectivesCompleted;

	/// <summary>
	/// Zero disables this objective. Otherwise the selected player's level must equal this value
	/// exactly; a higher level fails.
	/// </summary>
	public int m_JaegerLevelToUse;

	/// <summary>
	/// Compared directly with the time elapsed since the fight started, using strict less-than, so
	/// a time equal to the limit fails.
	/// </summary>
	public float m_MaximumTimeToBeatEnemy;

	/// <summary>
	/// Given in minutes and multiplied by 60 before comparing with m_totalMissionTime. For example,
	/// 2.5 becomes 150, which passes at a total of 150 or less once the mission is finished.
	/// </summary>
	public float m_MaximumMinutesToBeatMission;

	/// <summary>
	/// Also multiplied by 60, but the mission total must be at least that value. For example, 3
	/// requires a total of 180 or more.
	/// </summary>
	public float m_MinimumMinutesToBeatMission;

	/// <summary>
	/// Each of the first m_minimumEnemiesToBeat fight times must be at least this value, so the
	/// fights must last long enough rather than end quickly.
	/// </summary>
	public float m_MinimumTimeToBeatEnemy;

	/// <summary>
	/// The time at max momentum must be strictly greater than this value.
	/// </summary>
	public float m_MinTimeToKeepMaxMomentum;

	/// <summary>
	/// The minimum-count fields from here down pass when the tracked count is greater than or equal
	/// to the value; zero disables them.
	/// </summary>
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
	/// This value is a ceiling, not a floor: the objective passes when the player's remaining
	/// health factor is at or below it. For example, 0.3 passes at 0.25 and fails at 0.4. Zero
	/// disables it.
	/// </summary>
	public float m_playerHealthLeftFactor;

	public bool m_DoNotLoseAnyFight;

	public bool m_DoNotGetHitWithSpecialAttack;

	/// <summary>
	/// Any means no Jaeger is required; any other value must match the selected player.
	/// </summary>
	public TELBELOR_GameManager.PlayerType m_JaegerToUse = TELBELOR_GameManager.PlayerType.Any;

	public TELBELOR_GameManager.PlayerType m_JaegerTestedInMission = TELBELOR_GameManager.PlayerType.Any;

	/// <summary>
	/// Defaults to 1, and only values above 1 create their own objective. It also sets how many
	/// fight times the MinimumTimeToBeatEnemy check reads, so m_missionFightsTime must hold at
	/// least this many entries.
	/// </summary>
	public int m_minimumEnemiesToBeat = 1;

	public int m_MinimumKaijuParts;

	public int m_MinimumRewards;

	public int m_MinimumWinsWithSpecialAttack;

	public bool m_DoAllDefenseMoves;

	public bool m_DoNotUseChernoAlpha;

	public bool m_DoNotUseStrikerEureka;

	/// <summary>
	/// Keyed by ObjectiveType, so enumeration follows the enum's sort order, not the order in which
	/// entries were added.
	/// </summary>
	private SortedList<TELBELOR_MissionConfig.ObjectiveType, bool> m_availableObjectives =
		new SortedList<TELBELOR_MissionConfig.ObjectiveType, bool>();

	/// <summary>
	/// Returns the live list itself, so callers see every flag CheckObjectivesCompleted later sets.
	/// </summary>
	public SortedList<TELBELOR_MissionConfig.ObjectiveType, bool> AvailableObjectives
	{
		get
		{
			return this.m_availableObjectives;
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Evaluates every enabled objective independently, with no early exit, so the counter and
	/// flags cover all passing objectives even after one has failed. The result is true only if no
	/// enabled objective failed; when nothing is enabled it returns true and changes nothing.
	/// </summary>
	public bool CheckObjectivesCompleted()
	{
		var allCompleted = true;

		if (this.m_JaegerToUse != TELBELOR_GameManager.PlayerType.Any)
		{
			if (this.m_JaegerToUse == TELBELOR_GameManager.Instance.GetSelectedPlayer())
			{
				// Indexer assignment adds the key if it is missing, so a passing objective appears
				// even if SetAvailableObjectives was never called.
				this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.JaegerToUse] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_JaegerLevelToUse > 0)
		{
			if (
				TELBELOR_GameManager.Instance.GetJaegerLevel(
					TELBELOR_GameManager.Instance.GetSelectedPlayer()) == this.m_JaegerLevelToUse)
			{
				this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.JaegerLevelToUse] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_MaximumTimeToBeatEnemy > 0.0)
		{
			if (TELBELOR_LevelManager.Instance.GetTimeElapsedSinceFightStarted() <
				this.m_MaximumTimeToBeatEnemy)
			{
				this.m_availableObjectives[
					TELBELOR_MissionConfig.ObjectiveType.MaximumTimeToBeatEnemy] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_MaximumMinutesToBeatMission > 0.0)
		{
			// Checks that the mission is finished first, so this objective fails during the
			// mission even if the time so far is under the limit.
			if (TELBELOR_GameManager.Instance.IsMissionFinished() &&
				TELBELOR_GameManager.Instance.m_totalMissionTime <=
				this.m_MaximumMinutesToBeatMission*60f)
			{
				this.m_availableObjectives[
					TELBELOR_MissionConfig.ObjectiveType.MaximumMinutesToBeatMission] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_MinimumTimeToBeatEnemy > 0.0)
		{
			// Before the mission finishes this objective counts as failed.
			if (TELBELOR_GameManager.Instance.IsMissionFinished())
			{
				var timeInFights = TELBELOR_GameManager.Instance.m_missionFightsTime;

				var i = 0;
				// The index is declared outside the loop so it survives it; it equals
				// m_minimumEnemiesToBeat only when no fight time broke out early. Example: with 3
				// enemies, times 40, 20, 50 and a minimum of 30, the loop breaks at index 1 and
				// the objective fails. With a count of 0 or less the loop never runs and the
				// objective passes.
				for (; i < this.m_minimumEnemiesToBeat; i++)
				{
					if (timeInFights[i] < this.m_MinimumTimeToBeatEnemy)
					{
						allCompleted = false;
						break;
					}
				}

				if (i == this.m_minimumEnemiesToBeat)
				{
					this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumTimeToBeatEnemy] = true;
					this.m_numObjectivesCompleted++;
				}
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_MinTimeToKeepMaxMomentum > 0.0)
		{
			if (TELBELOR_LevelManager.Instance.GetTimeWithMaxMomentum() >
				this.m_MinTimeToKeepMaxMomentum)
			{
				this.m_availableObjectives[
					TELBELOR_MissionConfig.ObjectiveType.MinTimeToKeepMaxMomentum] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_MinimumEvades > 0)
		{
			if (TELBELOR_LevelManager.Instance.GetTimesEvaded() >= this.m_MinimumEvades)
			{
				this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumEvades] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_MinimumBlocks > 0)
		{
			if (TELBELOR_LevelManager.Instance.GetTimesBlocked() >= this.m_MinimumBlocks)
			{
				this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumBlocks] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_MinimumParries > 0)
		{
			if (TELBELOR_GameManager.Instance.IsMissionFinished() &&
				TELBELOR_GameManager.Instance.CurrentMissionNumParries >= this.m_MinimumParries)
			{
				this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumParries] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_MinimumCounterAttacks > 0)
		{
			if (TELBELOR_LevelManager.Instance.GetTimesCounterAttacked() >= this.m_MinimumCounterAttacks)
			{
				this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumCounterAttacks] =
					true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_MinimumSpecialAttacks > 0)
		{
			if (TELBELOR_GameManager.Instance.IsMissionFinished() &&
				TELBELOR_GameManager.Instance.CurrentMissionNumSpecialAttacks >=
				this.m_MinimumSpecialAttacks)
			{
				this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumSpecialAttacks] =
					true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_MinimumWeaponAttacks > 0)
		{
			if (TELBELOR_GameManager.Instance.IsMissionFinished() &&
				TELBELOR_GameManager.Instance.CurrentMissionNumWeaponAttacks >=
				this.m_MinimumWeaponAttacks)
			{
				this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumWeaponAttacks] =
					true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_MinimumHeavySupportAttacks > 0)
		{
			if (TELBELOR_LevelManager.Instance.GetTimesHeavySupportUsed() >=
				this.m_MinimumHeavySupportAttacks)
			{
				this.m_availableObjectives[
					TELBELOR_MissionConfig.ObjectiveType.MinimumHeavySupportAttacks] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_doAllMeleeAttackMoves)
		{
			// Beyond PlayerDidAllAttackMoves, also requires at least one weapon attack and one
			// special attack.
			if (TELBELOR_LevelManager.Instance.PlayerDidAllAttackMoves() &&
				TELBELOR_LevelManager.Instance.GetTimesWeaponAttackUsed() > 0 &&
				TELBELOR_LevelManager.Instance.GetTimesSpecialAttackUsed() > 0)
			{
				this.m_availableObjectives[
					TELBELOR_MissionConfig.ObjectiveType.DoAllMeleeAttackMoves] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_useAllMeleeWeapons)
		{
			if (TELBELOR_GameManager.Instance.CheckAllMeleeWeaponsUsed())
			{
				this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.UseAllMeleeWeapons] =
					true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_MustEvadeLeftAndRight)
		{
			if (TELBELOR_LevelManager.Instance.PlayerHasEvadedBothSides())
			{
				this.m_availableObjectives[
					TELBELOR_MissionConfig.ObjectiveType.MustEvadeLeftAndRight] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_doNotEvade)
		{
			// Reads the same evade counter as MinimumEvades, so enabling both with a positive
			// minimum can never pass both.
			if (TELBELOR_LevelManager.Instance.GetTimesEvaded() == 0)
			{
				this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.DoNotEvade] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_doNotUseSpecialAttack)
		{
			// The zero-count test only counts once the mission is finished; before that the
			// objective fails even if no special attack was used.
			if (TELBELOR_GameManager.Instance.IsMissionFinished() &&
				TELBELOR_GameManager.Instance.CurrentMissionNumSpecialAttacks == 0)
			{
				this.m_availableObjectives[
					TELBELOR_MissionConfig.ObjectiveType.DoNotUseSpecialAttack] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_doNotUseWeaponAttack)
		{
			if (TELBELOR_GameManager.Instance.IsMissionFinished() &&
				TELBELOR_GameManager.Instance.CurrentMissionNumWeaponAttacks == 0)
			{
				this.m_availableObjectives[
					TELBELOR_MissionConfig.ObjectiveType.DoNotUseWeaponAttack] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_winWithSpecialAttack)
		{
			if (TELBELOR_LevelManager.Instance.FinishedWithSpecial())
			{
				this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.WinWithSpecialAttack] =
					true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_winAllFightsWithSpecialAttack)
		{
			if (TELBELOR_GameManager.Instance.IsMissionFinished() &&
				TELBELOR_GameManager.Instance.AllFightsWonWithSpecial)
			{
				this.m_availableObjectives[
					TELBELOR_MissionConfig.ObjectiveType.WinAllFightsWithSpecialAttack] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_winWithWeaponAttack)
		{
			if (TELBELOR_LevelManager.Instance.FinishedWithWeapon())
			{
				this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.WinWithWeaponAttack] =
					true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_winWithHeavySupport)
		{
			if (TELBELOR_LevelManager.Instance.FinishedWithHeavySupport())
			{
				this.m_availableObjectives[
					TELBELOR_MissionConfig.ObjectiveType.WinWithHeavySupport] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_useAnySupportItem)
		{
			if (TELBELOR_LevelManager.Instance.GetIsUsingAnySupportItem())
			{
				this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.UseAnySupportItem] =
					true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_useHeavySupport)
		{
			if (TELBELOR_LevelManager.Instance.GetUsedHeavySupport())
			{
				this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.UseHeavySupport] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_doNotUseAttackDrones)
		{
			// The "do not use" checks from here down pass when the matching usage getter reports
			// false.
			if (!TELBELOR_LevelManager.Instance.GetUsedAttackDrones())
			{
				this.m_availableObjectives[
					TELBELOR_MissionConfig.ObjectiveType.DoNotUseAttackDrones] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_doNotUseHeavySupport)
		{
			if (!TELBELOR_LevelManager.Instance.GetUsedHeavySupport())
			{
				this.m_availableObjectives[
					TELBELOR_MissionConfig.ObjectiveType.DoNotUseHeavySupport] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_doNotUseRepairBots)
		{
			if (!TELBELOR_LevelManager.Instance.GetUsedRepairBots())
			{
				this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.DoNotUseRepairBots] =
					true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_doNotUseRepairKits)
		{
			// Reads the repair kit flag from the game manager, while the other support-item checks
			// read from the level manager.
			if (!TELBELOR_GameManager.Instance.UsedRepairKit)
			{
				this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.DoNotUseRepairKit] =
					true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_DoNotTakeDamage)
		{
			if (!TELBELOR_LevelManager.Instance.WasPlayerDamaged())
			{
				this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.DoNotTakeDamage] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_playerHealthLeftFactor > 0.0)
		{
			// At or below the threshold passes; see m_playerHealthLeftFactor.
			if (TELBELOR_LevelManager.Instance.GetPlayerHealthLeftFactor() <=
				this.m_playerHealthLeftFactor)
			{
				this.m_availableObjectives[
					TELBELOR_MissionConfig.ObjectiveType.PlayerHealthLeftFactor] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		// When the mission is not finished this objective is left unmarked without setting
		// allCompleted to false, unlike the other mission-finished checks, so it cannot fail the
		// result in that case.
		if (this.m_DoNotLoseAnyFight)
		{
			if (TELBELOR_GameManager.Instance.IsMissionFinished())
			{
				if (!TELBELOR_GameManager.Instance.m_lostFightInMission)
				{
					this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.DoNotLoseAnyFight] =
						true;
					this.m_numObjectivesCompleted++;
				}
				else
				{
					allCompleted = false;
				}
			}
		}

		if (this.m_minimumEnemiesToBeat > 1)
		{
			// Passes as soon as the mission is finished; no fight count is compared here.
			if (TELBELOR_GameManager.Instance.IsMissionFinished())
			{
				this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumEnemiesToBeat] =
					true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_JaegerTestedInMission != TELBELOR_GameManager.PlayerType.Any)
		{
			// Same test as JaegerToUse, recorded under a separate objective type.
			if (this.m_JaegerTestedInMission == TELBELOR_GameManager.Instance.GetSelectedPlayer())
			{
				this.m_availableObjectives[
					TELBELOR_MissionConfig.ObjectiveType.JaegerTestedInMission] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_DoNotGetHitWithSpecialAttack)
		{
			if (!TELBELOR_LevelManager.Instance.WasPlayerHitBySpecialAttack())
			{
				this.m_availableObjectives[
					TELBELOR_MissionConfig.ObjectiveType.DoNotGetHitWithSpecialAttack] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_MinimumKaijuParts > 0)
		{
			// Both the unfinished-mission branch and a count below the minimum fail this
			// objective.
			if (TELBELOR_GameManager.Instance.IsMissionFinished())
			{
				if (TELBELOR_GameManager.Instance.CurrentMissionNumKaijuParts >=
					this.m_MinimumKaijuParts)
				{
					this.m_availableObjectives[
						TELBELOR_MissionConfig.ObjectiveType.MinimumKaijuParts] = true;
					this.m_numObjectivesCompleted++;
				}
				else
				{
					allCompleted = false;
				}
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_MinimumRewards > 0)
		{
			// Uses the reward manager's current list size, with no mission-finished requirement.
			if (TELBELOR_GameManager.Instance.m_rewardManager.rewardList.Count >= this.m_MinimumRewards)
			{
				this.m_availableObjectives[TELBELOR_MissionConfig.ObjectiveType.MinimumRewards] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_MinimumMinutesToBeatMission > 0.0)
		{
			// Requires a finished mission and a total of at least the minimum. If both minimum and
			// maximum minutes are set, the total must fall inside that range for both to pass.
			if (TELBELOR_GameManager.Instance.IsMissionFinished() &&
				TELBELOR_GameManager.Instance.m_totalMissionTime >=
				this.m_MinimumMinutesToBeatMission*60f)
			{
				this.m_availableObjectives[
					TELBELOR_MissionConfig.ObjectiveType.MinimumMinutesToBeatMission] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_MinimumWinsWithSpecialAttack > 0)
		{
			if (TELBELOR_GameManager.Instance.IsMissionFinished() &&
				TELBELOR_GameManager.Instance.CurrentMissionWinsWithSpecial >=
				this.m_MinimumWinsWithSpecialAttack)
			{
				this.m_availableObjectives[
					TELBELOR_MissionConfig.ObjectiveType.MinimumWinsWithSpecialAttack] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_DoAllDefenseMoves)
		{
			// Requires at least one block, one evade and one parried attack; counts above one add
			// nothing.
			if (TELBELOR_LevelManager.Instance.GetTimesBlocked() > 0 &&
				TELBELOR_LevelManager.Instance.GetTimesEvaded() > 0 &&
				TELBELOR_LevelManager.Instance.GetTimesParriedAttack() > 0)
			{
				this.m_availableObjectives[
					TELBELOR_MissionConfig.ObjectiveType.DoAllDefenseMoves] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_DoNotUseChernoAlpha)
		{
			// This and the StrikerEureka check pass for any selected player other than the one
			// excluded, including when no specific Jaeger is required.
			if (TELBELOR_GameManager.Instance.GetSelectedPlayer() !=
				TELBELOR_GameManager.PlayerType.ChernoAlpha)
			{
				this.m_availableObjectives[
					TELBELOR_MissionConfig.ObjectiveType.DoNotUseChernoAlpha] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		if (this.m_DoNotUseStrikerEureka)
		{
			if (TELBELOR_GameManager.Instance.GetSelectedPlayer() !=
				TELBELOR_GameManager.PlayerType.StrikerEureka)
			{
				this.m_availableObjectives[
					TELBELOR_MissionConfig.ObjectiveType.DoNotUseStrikerEureka] = true;
				this.m_numObjectivesCompleted++;
			}
			else
			{
				allCompleted = false;
			}
		}

		// False if any enabled objective failed, even when others passed.
		return allCompleted;
	}

	/// <summary>
	/// Rebuilds the objective list from the current field values, one false entry per enabled
	/// objective. The conditions mirror those in CheckObjectivesCompleted, so the checker's keys
	/// match these entries. Add throws on a duplicate key, so each objective type is added at most
	/// once.
	/// </summary>
	public void SetAvailableObjectives()
	{
		// Drops all flags from a previous check so that every objective starts unmarked;
		// m_numObjectivesCompleted is not reset here.
		this.m_availableObjectives.Clear();

		if (this.m_minimumEnemiesToBeat > 1)
		{
			// Added first here but checked near the end of CheckObjectivesCompleted; the position
			// makes no difference because the list is sorted by key.
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumEnemiesToBeat,
				false);
		}

		if (this.m_JaegerToUse != TELBELOR_GameManager.PlayerType.Any)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.JaegerToUse, false);
		}

		if (this.m_JaegerLevelToUse > 0)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.JaegerLevelToUse, false);
		}

		if (this.m_MaximumTimeToBeatEnemy > 0.0)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MaximumTimeToBeatEnemy,
				false);
		}

		if (this.m_MaximumMinutesToBeatMission > 0.0)
		{
			this.m_availableObjectives.Add(
				TELBELOR_MissionConfig.ObjectiveType.MaximumMinutesToBeatMission, false);
		}

		if (this.m_MinimumTimeToBeatEnemy > 0.0)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumTimeToBeatEnemy,
				false);
		}

		if (this.m_MinTimeToKeepMaxMomentum > 0.0)
		{
			this.m_availableObjectives.Add(
				TELBELOR_MissionConfig.ObjectiveType.MinTimeToKeepMaxMomentum, false);
		}

		if (this.m_MinimumEvades > 0)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumEvades, false);
		}

		if (this.m_MinimumBlocks > 0)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumBlocks, false);
		}

		if (this.m_MinimumParries > 0)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumParries, false);
		}

		if (this.m_MinimumCounterAttacks > 0)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumCounterAttacks,
				false);
		}

		if (this.m_MinimumSpecialAttacks > 0)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumSpecialAttacks,
				false);
		}

		if (this.m_MinimumWeaponAttacks > 0)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumWeaponAttacks,
				false);
		}

		if (this.m_MinimumHeavySupportAttacks > 0)
		{
			this.m_availableObjectives.Add(
				TELBELOR_MissionConfig.ObjectiveType.MinimumHeavySupportAttacks, false);
		}

		if (this.m_doAllMeleeAttackMoves)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoAllMeleeAttackMoves,
				false);
		}

		if (this.m_useAllMeleeWeapons)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.UseAllMeleeWeapons, false);
		}

		if (this.m_MustEvadeLeftAndRight)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MustEvadeLeftAndRight,
				false);
		}

		if (this.m_doNotEvade)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotEvade, false);
		}

		if (this.m_doNotUseSpecialAttack)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotUseSpecialAttack,
				false);
		}

		if (this.m_doNotUseWeaponAttack)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotUseWeaponAttack,
				false);
		}

		if (this.m_winWithSpecialAttack)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.WinWithSpecialAttack,
				false);
		}

		if (this.m_winAllFightsWithSpecialAttack)
		{
			this.m_availableObjectives.Add(
				TELBELOR_MissionConfig.ObjectiveType.WinAllFightsWithSpecialAttack, false);
		}

		if (this.m_winWithWeaponAttack)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.WinWithWeaponAttack,
				false);
		}

		if (this.m_winWithHeavySupport)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.WinWithHeavySupport,
				false);
		}

		if (this.m_useAnySupportItem)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.UseAnySupportItem, false);
		}

		if (this.m_useHeavySupport)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.UseHeavySupport, false);
		}

		if (this.m_doNotUseAttackDrones)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotUseAttackDrones,
				false);
		}

		if (this.m_doNotUseHeavySupport)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotUseHeavySupport,
				false);
		}

		if (this.m_doNotUseRepairBots)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotUseRepairBots,
				false);
		}

		if (this.m_doNotUseRepairKits)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotUseRepairKit, false);
		}

		if (this.m_DoNotTakeDamage)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotTakeDamage, false);
		}

		if (this.m_playerHealthLeftFactor > 0.0)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.PlayerHealthLeftFactor,
				false);
		}

		if (this.m_DoNotLoseAnyFight)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotLoseAnyFight,
				false);
		}

		if (this.m_JaegerTestedInMission != TELBELOR_GameManager.PlayerType.Any)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.JaegerTestedInMission,
				false);
		}

		if (this.m_DoNotGetHitWithSpecialAttack)
		{
			this.m_availableObjectives.Add(
				TELBELOR_MissionConfig.ObjectiveType.DoNotGetHitWithSpecialAttack, false);
		}

		if (this.m_MinimumKaijuParts > 0)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumKaijuParts, false);
		}

		if (this.m_MinimumRewards > 0)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.MinimumRewards, false);
		}

		if (this.m_MinimumMinutesToBeatMission > 0.0)
		{
			this.m_availableObjectives.Add(
				TELBELOR_MissionConfig.ObjectiveType.MinimumMinutesToBeatMission, false);
		}

		if (this.m_MinimumWinsWithSpecialAttack > 0)
		{
			this.m_availableObjectives.Add(
				TELBELOR_MissionConfig.ObjectiveType.MinimumWinsWithSpecialAttack, false);
		}

		if (this.m_DoAllDefenseMoves)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoAllDefenseMoves,
				false);
		}

		if (this.m_DoNotUseChernoAlpha)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotUseChernoAlpha,
				false);
		}

		if (this.m_DoNotUseStrikerEureka)
		{
			this.m_availableObjectives.Add(TELBELOR_MissionConfig.ObjectiveType.DoNotUseStrikerEureka,
				false);
		}
	}

	private void OnDestroy()
	{
	}
}
