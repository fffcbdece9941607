/*
 * Plays the end-of-match tally screen. Start reads the match's partial scores, experience, level
 * and money from TELBELOR_GameManager once, then counts each figure up on screen one after
 * another. Update drives an integer stage counter, m_iTallyState: each stage either ramps a
 * displayed copy of a value toward its stored target, or parks the counter while a coroutine plays
 * a panel animation and then advances it. Survival uses its own labels, bar and animations, chosen
 * by isSurvivalMode at every stage, while other modes use the story panels. Scripted main missions
 * show the objectives screen filled by GetObjectivesStatus and do not start the count in this
 * class.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SCR_TallyManager : MonoBehaviour {

	/// <summary>
	/// The tiles and label arrays are indexed in step with the current mission's objective
	/// descriptions.
	/// </summary>
	public GameObject[] PrimaryTiles;
	public GameObject[] SecondaryTiles;
	public UILabel [] primaryLabels;
	public UILabel[] secondLabels;
	/// <summary>
	/// The check/cross arrays hold two slots per objective: the check comes first, then the cross.
	/// </summary>
	public GameObject[] checksAndCrossPrim;
	public GameObject[] checksAndCrossSeco;
	/// <summary>
	/// WinOrFail[0] is shown when every primary objective was completed, and WinOrFail[1]
	/// otherwise.
	/// </summary>
	public GameObject[] WinOrFail;
	public GameObject[] scoreScreens;
	/// <summary>
	/// Hidden when the sequence reaches stage 14.
	/// </summary>
	public GameObject SkipButton;
	/// <summary>
	/// The bars show only the fractional part of the level progress, and stage 10 turns each whole
	/// unit into a level label increment.
	/// </summary>
	public UISlider lvlProgressStory;
	public UISlider lvlProgressSurv;

	//PopUp
	public SCR_PopUpManager popUp;

	//StoryMode
	public UILabel lblObjectivesStory;
	public UILabel lblFlawlessStory;
	public UILabel lblFightSkillStory;
	public UILabel lblSpecialsStory;
	public UILabel lblWeaponsStory;
	public UILabel lblTotalStory;

	//SurvivalMode
	public UILabel lblVictoriesSurvival;
	public UILabel lblFlawlessSurvival;
	public UILabel lblFightSkillSurvival;
	public UILabel lblSpecialsSurvival;
	public UILabel lblWeaponsSurvival;
	public UILabel lblTotalSurvival;

	//RightPanel - Common
	public UILabel lblExperience;
	public UILabel lblLevel;
	public UILabel lblMoneyScore;
	public UILabel lblMoneyTotal;

	//RightPanel - Survival
	public UILabel lblExperienceSurvival;
	public UILabel lblLevelSurvival;
	public UILabel lblMoneyScoreSurvival;
	public UILabel lblMoneyTotalSurvival;
	
	//SingleLevel
	public UILabel lblHandicap;
	
	/// <summary>
	/// When set, any count-up stage that takes a step jumps straight to its target, so each count
	/// finishes in one frame; the coroutine stages still wait their full delays.
	/// </summary>
	[HideInInspector]
	public bool m_tallySkip = false;
	private bool playingTallyAnimTween = false;
	/// <summary>
	/// Seconds each count-up takes. Every frame adds target * deltaTime / timeForAnimations, so a
	/// target of 500 over 2 seconds grows by about 4.2 per frame at 60 fps, whatever the target
	/// size.
	/// </summary>
	public float timeForAnimations;	
	/// <summary>
	/// The counter starts at -1 before the sequence begins. Stages 0–5 are the score rows, 6 the
	/// rewards shake, 7–10 experience and level, 11–13 money, 14 the pop-up and 15 the continue
	/// button. The value -20 means a coroutine is running, and 16 matches no stage, so the sequence
	/// stops there.
	/// </summary>
	int m_iTallyState = -1;

	/// <summary>
	/// The instance
	/// </summary>
	private static SCR_TallyManager m_instance;
	/// <summary>
	/// Returns the instance whose Awake ran last, and null once that instance is destroyed.
	/// </summary>
	public static SCR_TallyManager Instance
	{
		get {
			
			return m_instance;
		}
	}

	/// <summary>
	/// Story panels use animTally slots 0–5 and survival uses slots 6–10.
	/// </summary>
	public Animation[] animTally;
	/// <summary>
	/// Slot 0 plays with the rewards shake and slot 1 with the experience panel, in both modes.
	/// </summary>
	public AudioSource[] audioTally;

	//Variables to store score
	float m_fVictories;
	/// <summary>
	/// Holds the summed mission points, or the handicap multiplier in single-level mode.
	/// </summary>
	float m_fObjectives;
	float m_fFlawlessFight;
	float m_fFightSkill;
	float m_fSpecialAttack;
	float m_fWeaponAttack;
	float m_fTotal;

	//Variables for animation
	float m_fLocalVictories;
	/// <summary>
	/// Each m_fLocal field starts at 0 and is ramped toward its matching target; a stage ends when
	/// the displayed value is no longer below its target.
	/// </summary>
	float m_fLocalObjectives;
	float m_fLocalFlawlessFight;
	float m_fLocalFightSkill;
	float m_fLocalSpecialAttack;
	float m_fLocalWeaponAttack;
	float m_fLocalTotal;

	//Variables to store general experience & money
	float m_fExperience;
	int m_level;
	float m_fMoneyScore;
	float m_fMoneyTotal;

	//Variables for animation
	float m_fLocalExperience;
	/// <summary>
	/// Starts at the previous level and is incremented each time the bar wraps in stage 10.
	/// </summary>
	int m_localLevel;
	float m_fLocalMoneyScore;
	float m_fLocalMoneyTotal;

	/// <summary>
	/// Target bar position, counted in whole levels plus a fraction: levels gained plus current
	/// progress. For example, going from level 3 to 5 with progress 0.4 gives 2.4.
	/// </summary>
	float m_fSliderValue;
	/// <summary>
	/// Animated bar position, starting at the previous progress fraction.
	/// </summary>
	float m_fLocalSliderValue;
	int m_levelDelta;

	//Bool fields for game mode detection
	bool isSurvivalMode;
	/// <summary>
	/// Both flags are set only in Start from a single mode value, so at most one is true.
	/// </summary>
	bool isCustomMode;

	/// <summary>
	/// Set by GetObjectivesStatus when every primary objective was completed.
	/// </summary>
	[HideInInspector]
	public bool missionComplete = false;

	/// <summary>
	/// Registers the singleton in Awake, so Start methods on other objects can already reach
	/// Instance.
	/// </summary>
	void Awake() {

		m_instance = this;

	}

	// Use this for initialization
	public void Start() {
		// Modes other than survival and single-level leave both flags false and use the story
		// labels.
		if ( TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.SurvivalMode ) {
			isSurvivalMode = true;
		} 

		if ( TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.SingleLevelMode ) {
			isCustomMode = true;
			lblHandicap.text = Localization.Localize("Tally_Handicap");
		}
		
		m_fVictories = 0;
		m_fObjectives = 0;
		m_fFlawlessFight = 0;
		m_fFightSkill = 0;
		m_fSpecialAttack = 0;
		m_fWeaponAttack = 0;
		m_fExperience = 0;
		m_level = 0;
		m_fMoneyScore = 0;
		m_fMoneyTotal = 0;

		m_fVictories = TELBELOR_GameManager.Instance.GetPartialScoreValue(TELBELOR_GameManager.ScoreType.Victory);
		

		if( isCustomMode )
		{
			// Single-level mode shows the score multiplier in the objectives row instead of
			// mission points.
			m_fObjectives = TELBELOR_GameManager.Instance.m_scoreMultiplier;
		}
		else
		{
			m_fObjectives = TELBELOR_GameManager.Instance.GetPartialScoreValue(TELBELOR_GameManager.ScoreType.MainMissionComplete) +
							TELBELOR_GameManager.Instance.GetPartialScoreValue(TELBELOR_GameManager.ScoreType.SecondaryObjvsComplete) +
							TELBELOR_GameManager.Instance.GetPartialScoreValue(TELBELOR_GameManager.ScoreType.SideMissionComplete);
		}

		m_fFlawlessFight = TELBELOR_GameManager.Instance.GetPartialScoreValue(TELBELOR_GameManager.ScoreType.FlawlessFight);
		m_fFightSkill = TELBELOR_GameManager.Instance.GetPartialScoreValue(TELBELOR_GameManager.ScoreType.FightSkill);
		m_fSpecialAttack = TELBELOR_GameManager.Instance.GetPartialScoreValue(TELBELOR_GameManager.ScoreType.SpecialAttack);
		m_fWeaponAttack = TELBELOR_GameManager.Instance.GetPartialScoreValue(TELBELOR_GameManager.ScoreType.WeaponAttack);
		m_fTotal = TELBELOR_GameManager.Instance.GetPlayerScore();

		m_fExperience = TELBELOR_GameManager.Instance.GetPlayerExperienceGained();
		m_level = TELBELOR_GameManager.Instance.GetPlayerCurrentLevel();
		// The level labels start at the previous level; stage 10 raises them toward m_level.
		m_localLevel = TELBELOR_GameManager.Instance.GetPlayerPreviousLevel();
		lblLevel.text = m_localLevel.ToString();
		lblLevelSurvival.text = m_localLevel.ToString();
		m_fMoneyScore = TELBELOR_GameManager.Instance.PPDAmountFromScore;
		m_fMoneyTotal = TELBELOR_GameManager.Instance.GetPlayerCurrentMoney();

		// Example: previous level 3, current level 5 and current progress 0.4 give a delta of 2
		// and a target of 2.4, while the bar starts at the previous progress, say 0.7.
		m_levelDelta = m_level - m_localLevel;
		m_fSliderValue = m_levelDelta + TELBELOR_GameManager.Instance.GetPlayerExpProgression();
		m_fLocalSliderValue = TELBELOR_GameManager.Instance.GetPlayerPrevExpProgression();
		lvlProgressStory.sliderValue = m_fLocalSliderValue;
		lvlProgressSurv.sliderValue = m_fLocalSliderValue;

		// Runs after every target, label and bar is set, because it picks the screen and may start
		// the count that reads them.
		GetScoreScreen();
			
	}
	
	// Update is called once per frame
	void Update () {

		// Stages are tested with separate ifs in ascending order, so when one stage advances, the
		// next stage's block runs in the same frame. A row whose target is 0 or less therefore
		// ends at once and hands over to the next row.
		if ( m_iTallyState == 0 ) {
			if(isCustomMode) {
				lblHandicap.text = Localization.Localize("Tally_Handicap");
			}
			if ( isSurvivalMode ) {
				//Victories
				if ( m_fLocalVictories < m_fVictories ) {
					// Overshoot or skip clamps the value to the exact target, so the label never
					// shows more than the stored score.
					m_fLocalVictories += m_fVictories * Time.deltaTime / timeForAnimations;
					if ( m_fLocalVictories > m_fVictories || m_tallySkip ) {
						m_fLocalVictories = m_fVictories;
					}
				} else {
					// Reached once the displayed value has caught up with the target. It starts a
					// looping ping-pong scale pulse on the label and moves to the next stage.
					if(!playingTallyAnimTween)
					{
						playingTallyAnimTween = true;
						iTween.ScaleAdd(lblVictoriesSurvival.gameObject, iTween.Hash("x", 10.0f, "y", 10.0f, "z", 10.0f, "time", 0.2f,
														  "looptype", iTween.LoopType.pingPong));
						UpdateTallyAnimState();
					}
				}
				lblVictoriesSurvival.text = m_fLocalVictories.ToString("0");	
			} else {
				//Missions
				if ( m_fLocalObjectives < m_fObjectives ) {
					m_fLocalObjectives += m_fObjectives * Time.deltaTime / timeForAnimations;
					// In single-level mode the multiplier jumps to its value on the first step
					// instead of counting up.
					if ( m_fLocalObjectives > m_fObjectives || m_tallySkip || isCustomMode) {
						m_fLocalObjectives = m_fObjectives;
					}
				} else {
					if(!playingTallyAnimTween)
					{
						playingTallyAnimTween = true;
						iTween.ScaleAdd(lblObjectivesStory.gameObject, iTween.Hash("x", 10.0f, "y", 10.0f, "z", 10.0f, "time", 0.2f,
														  "looptype", iTween.LoopType.pingPong));
						UpdateTallyAnimState();
					}
				}
				if(isCustomMode) {
					// Custom mode shows one decimal and an x, for example 1.5 as 1.5x; other modes
					// round to whole points.
					lblObjectivesStory.text = m_fLocalObjectives.ToString("0.0") + "x";
				}else {
					lblObjectivesStory.text = m_fLocalObjectives.ToString("0");
				}
			}
		}

		if ( m_iTallyState == 1 ) {
			//First - FlawlessFight
			if ( m_fLocalFlawlessFight < m_fFlawlessFight ) {
				m_fLocalFlawlessFight += m_fFlawlessFight * Time.deltaTime / timeForAnimations;
				if ( m_fLocalFlawlessFight > m_fFlawlessFight || m_tallySkip ) {
					m_fLocalFlawlessFight = m_fFlawlessFight;
				}
			} else {
				if(!playingTallyAnimTween)
				{
					playingTallyAnimTween = true;
					if ( isSurvivalMode ) {
						iTween.ScaleAdd(lblFlawlessSurvival.gameObject, iTween.Hash("x", 10.0f, "y", 10.0f, "z", 10.0f, "time", 0.2f,
														  "looptype", iTween.LoopType.pingPong));
					} else {
						iTween.ScaleAdd(lblFlawlessStory.gameObject, iTween.Hash("x", 10.0f, "y", 10.0f, "z", 10.0f, "time", 0.2f,
														  "looptype", iTween.LoopType.pingPong));
					}
					UpdateTallyAnimState();
				}
			}
			if ( isSurvivalMode ) {
				lblFlawlessSurvival.text = m_fLocalFlawlessFight.ToString("0");
			} else {
				lblFlawlessStory.text = m_fLocalFlawlessFight.ToString("0");
			}
		}
		
		if ( m_iTallyState == 2 ) {
			//Second - FighSkill
			if ( m_fLocalFightSkill < m_fFightSkill ) {
				m_fLocalFightSkill += m_fFightSkill * Time.deltaTime / timeForAnimations;
				if ( m_fLocalFightSkill > m_fFightSkill || m_tallySkip ) {
					m_fLocalFightSkill = m_fFightSkill;
				}
			} else {
				if(!playingTallyAnimTween)
				{
					playingTallyAnimTween = true;
					if ( isSurvivalMode ) {
						iTween.ScaleAdd(lblFightSkillSurvival.gameObject, iTween.Hash("x", 10.0f, "y", 10.0f, "z", 10.0f, "time", 0.2f,
														  "looptype", iTween.LoopType.pingPong));
					} else {
						iTween.ScaleAdd(lblFightSkillStory.gameObject, iTween.Hash("x", 10.0f, "y", 10.0f, "z", 10.0f, "time", 0.2f,
														  "looptype", iTween.LoopType.pingPong));
					}
					UpdateTallyAnimState();
				}
			}
			if ( isSurvivalMode ) {
				lblFightSkillSurvival.text = m_fLocalFightSkill.ToString("0");
			} else {
				lblFightSkillStory.text = m_fLocalFightSkill.ToString("0");
			}
		}
		
		if ( m_iTallyState == 3 ) {
			//Third - SpecialAttack
			if ( m_fLocalSpecialAttack < m_fSpecialAttack ) {
				m_fLocalSpecialAttack += m_fSpecialAttack * Time.deltaTime / timeForAnimations;
				if ( m_fLocalSpecialAttack > m_fSpecialAttack || m_tallySkip ) {
					m_fLocalSpecialAttack = m_fSpecialAttack;
				}
			} else {
				if(!playingTallyAnimTween)
				{
					playingTallyAnimTween = true;
					if ( isSurvivalMode ) {
						iTween.ScaleAdd(lblSpecialsSurvival.gameObject, iTween.Hash("x", 10.0f, "y", 10.0f, "z", 10.0f, "time", 0.2f,
														  "looptype", iTween.LoopType.pingPong));
					} else {
						iTween.ScaleAdd(lblSpecialsStory.gameObject, iTween.Hash("x", 10.0f, "y", 10.0f, "z", 10.0f, "time", 0.2f,
														  "looptype", iTween.LoopType.pingPong));
					}
					UpdateTallyAnimState();
				}
			}
			if ( isSurvivalMode) {
				lblSpecialsSurvival.text = m_fLocalSpecialAttack.ToString("0");
			} else {
				lblSpecialsStory.text = m_fLocalSpecialAttack.ToString("0");
			}

		}
		
		if ( m_iTallyState == 4 ) {
			//Fourth - WeaponAttack
			if ( m_fLocalWeaponAttack < m_fWeaponAttack ) {
				m_fLocalWeaponAttack += m_fWeaponAttack * Time.deltaTime / timeForAnimations;
				if ( m_fLocalWeaponAttack > m_fWeaponAttack || m_tallySkip ) {
					m_fLocalWeaponAttack = m_fWeaponAttack;
				}
			} else {
				if(!playingTallyAnimTween)
				{
					playingTallyAnimTween = true;
					if ( isSurvivalMode ) {
						iTween.ScaleAdd(lblWeaponsSurvival.gameObject, iTween.Hash("x", 10.0f, "y", 10.0f, "z", 10.0f, "time", 0.2f,
														  "looptype", iTween.LoopType.pingPong));
					} else {
						iTween.ScaleAdd(lblWeaponsStory.gameObject, iTween.Hash("x", 10.0f, "y", 10.0f, "z", 10.0f, "time", 0.2f,
														  "looptype", iTween.LoopType.pingPong));
					}
					UpdateTallyAnimState();
				}
			}

			if ( isSurvivalMode ) {
				lblWeaponsSurvival.text = m_fLocalWeaponAttack.ToString("0");
			} else {
				lblWeaponsStory.text = m_fLocalWeaponAttack.ToString("0");
			}

		}
		
		if ( m_iTallyState == 5 ) {
			//Fifth - Total
			if ( m_fLocalTotal < m_fTotal ) {
				m_fLocalTotal += m_fTotal * Time.deltaTime / timeForAnimations;
				if ( m_fLocalTotal >= m_fTotal || m_tallySkip ) {
					m_fLocalTotal = m_fTotal;
				}
			} else {
				if(!playingTallyAnimTween)
				{
					playingTallyAnimTween = true;
					if ( isSurvivalMode ) {
						iTween.ScaleAdd(lblTotalSurvival.gameObject, iTween.Hash("x", 10.0f, "y", 10.0f, "z", 10.0f, "time", 0.2f,
														  "looptype", iTween.LoopType.pingPong));
					} else {
						iTween.ScaleAdd(lblTotalStory.gameObject, iTween.Hash("x", 10.0f, "y", 10.0f, "z", 10.0f, "time", 0.2f,
														  "looptype", iTween.LoopType.pingPong));
					}
					UpdateTallyAnimState();
				}
			}
			if ( isSurvivalMode ) {
				lblTotalSurvival.text = m_fLocalTotal.ToString("0");
			} else {
				lblTotalStory.text = m_fLocalTotal.ToString("0");
			}

		}

		// Survival has no rewards shake and goes straight to stage 7. Story parks the counter and
		// lets PlayAnimRewards restore stage 6 and advance it after 2 seconds.
		if ( m_iTallyState == 6 ) {
			if ( isSurvivalMode ) {
				UpdateTallyAnimState();
			} else {
				int t_tallyState = m_iTallyState;
				// Parking at -20 stops Update from starting the same coroutine again on the
				// following frames.
				m_iTallyState = -20;
				StartCoroutine(PlayAnimRewards(t_tallyState));
			}
		}

		if ( m_iTallyState == 7 ) {
			int t_tallyState = m_iTallyState;
			m_iTallyState = -20;
			StartCoroutine(PlayAnimExperience(t_tallyState));
		}

		if ( m_iTallyState == 8 ) {
			if ( m_fLocalExperience < m_fExperience ) {
				m_fLocalExperience += m_fExperience * Time.deltaTime / timeForAnimations;
				if ( m_fLocalExperience > m_fExperience || m_tallySkip ) {
					m_fLocalExperience = m_fExperience;
				}
			} else {
				if(!playingTallyAnimTween)
				{
					playingTallyAnimTween = true;
					if ( isSurvivalMode ) {
						iTween.ScaleAdd(lblExperienceSurvival.gameObject, iTween.Hash("x", 10.0f, "y", 10.0f, "z", 10.0f, "time", 0.2f,
														  "looptype", iTween.LoopType.pingPong));
					} else {
						iTween.ScaleAdd(lblExperience.gameObject, iTween.Hash("x", 10.0f, "y", 10.0f, "z", 10.0f, "time", 0.2f,
														  "looptype", iTween.LoopType.pingPong));
					}
					UpdateTallyAnimState();
				}
			}
			
			if ( isSurvivalMode ) {
				lblExperienceSurvival.text = m_fLocalExperience.ToString("0");
			} else {
				lblExperience.text = m_fLocalExperience.ToString("0");
			}
		}
		
		if ( m_iTallyState == 9 ) {
			int t_tallyState = m_iTallyState;
			m_iTallyState = -20;
			StartCoroutine(PlayAnimLevel(t_tallyState));
		}

		if ( m_iTallyState == 10 ) {
			if ( m_fLocalSliderValue < m_fSliderValue ) {
				// The step is a share of the remaining distance, so the bar slows as it nears the
				// target. When the step drops below 0.001 it is raised to 0.002, so the bar still
				// arrives.
				float t_tempValue = (m_fSliderValue - m_fLocalSliderValue) * Time.deltaTime / timeForAnimations;
				if( t_tempValue < 0.001f )
				{
					t_tempValue = 0.002f;
				}
				m_fLocalSliderValue += t_tempValue;
				if ( isSurvivalMode ) {
					// Only the fractional part is drawn, so a position of 1.3 shows as 0.3.
					lvlProgressSurv.sliderValue = m_fLocalSliderValue - Mathf.Floor(m_fLocalSliderValue);
				} else {
					lvlProgressStory.sliderValue = m_fLocalSliderValue - Mathf.Floor(m_fLocalSliderValue);
				}

				// Crossing 1.0 counts one level up and lowers both values by 1, which keeps the
				// gap between them. Tracing 0.7 toward 2.4: the bar wraps to level 4 with target
				// 1.4, wraps again to level 5 with target 0.4, then stops once it reaches 0.4.
				if ( m_fLocalSliderValue > 1.0f ) {
					m_localLevel++;
					m_fLocalSliderValue -= 1.0f;
					m_fSliderValue -= 1.0f;
					if ( isSurvivalMode ) {
						lblLevelSurvival.text = m_localLevel.ToString();
					} else {
						lblLevel.text = m_localLevel.ToString();
					}
				}
			} else {
				// The stage ends once the bar reaches or passes its target.
				UpdateTallyAnimState();
			}
		}

		if ( m_iTallyState == 11 ) {
			int t_tallyState = m_iTallyState;
			m_iTallyState = -20;
			StartCoroutine(PlayAnimMoney(t_tallyState));
		}

		if ( m_iTallyState == 12 ) {
			if ( m_fLocalMoneyScore < m_fMoneyScore ) {
				m_fLocalMoneyScore += m_fMoneyScore * Time.deltaTime / timeForAnimations;
				if ( m_fLocalMoneyScore > m_fMoneyScore || m_tallySkip ) {
					m_fLocalMoneyScore = m_fMoneyScore;
				}
			} else {
				if(!playingTallyAnimTween)
				{
					playingTallyAnimTween = true;
					if ( isSurvivalMode ) {
						iTween.ScaleAdd(lblMoneyScoreSurvival.gameObject, iTween.Hash("x", 10.0f, "y", 10.0f, "z", 10.0f, "time", 0.2f,
														  "looptype", iTween.LoopType.pingPong));
					} else {
						iTween.ScaleAdd(lblMoneyScore.gameObject, iTween.Hash("x", 10.0f, "y", 10.0f, "z", 10.0f, "time", 0.2f,
														  "looptype", iTween.LoopType.pingPong));
					}
					UpdateTallyAnimState();
				}
			}
			if ( isSurvivalMode ) {
				// Money labels put PP$ before the rounded amount.
				lblMoneyScoreSurvival.text = "PP$ " + m_fLocalMoneyScore.ToString("0");
			} else {
				lblMoneyScore.text = "PP$ " + m_fLocalMoneyScore.ToString("0");
			}
		}

		if ( m_iTallyState == 13 ) {
			if ( m_fLocalMoneyTotal < m_fMoneyTotal ) {
				m_fLocalMoneyTotal += m_fMoneyTotal * Time.deltaTime / timeForAnimations;
				if ( m_fLocalMoneyTotal > m_fMoneyTotal || m_tallySkip ) {
					m_fLocalMoneyTotal = m_fMoneyTotal;
				}
			} else {
				if(!playingTallyAnimTween)
				{
					playingTallyAnimTween = true;
					if ( isSurvivalMode ) {
						iTween.ScaleAdd(lblMoneyTotalSurvival.gameObject, iTween.Hash("x", 10.0f, "y", 10.0f, "z", 10.0f, "time", 0.2f,
														  "looptype", iTween.LoopType.pingPong));
					} else {
						iTween.ScaleAdd(lblMoneyTotal.gameObject, iTween.Hash("x", 10.0f, "y", 10.0f, "z", 10.0f, "time", 0.2f,
														  "looptype", iTween.LoopType.pingPong));
					}
					UpdateTallyAnimState();
				}
			}
			if ( isSurvivalMode ) {
				lblMoneyTotalSurvival.text = "PP$ " + m_fLocalMoneyTotal.ToString("0");
			} else {
				lblMoneyTotal.text = "PP$ " + m_fLocalMoneyTotal.ToString("0");
			}
		}
		
		if ( m_iTallyState == 14 ) {
			// The skip button is hidden once every count has finished.
			SkipButton.SetActive(false);
			int t_tallyState = m_iTallyState;
			m_iTallyState = -20;
			StartCoroutine(PlayAnimSharePopup(t_tallyState));
		}

		if ( m_iTallyState == 15 ) {
			int t_tallyState = m_iTallyState;
			m_iTallyState = -20;
			StartCoroutine(PlayAnimContinueBut(t_tallyState));
		}
	}

	/// <summary>
	/// Fills the objectives screen. It shows a tile and description for each primary and secondary
	/// objective, marks each objective with a check or cross, sends one analytics event per
	/// objective, and shows the win or fail banner. The tile and label arrays need at least as many
	/// entries as the current mission has descriptions.
	/// </summary>
	void GetObjectivesStatus() {
		string[] t_pObjs = TELBELOR_GameManager.Instance.GetMissionPrimaryObjectivesDescriptions(TELBELOR_GameManager.Instance.GetCurrentMissionNum());
		string[] t_sObjs = TELBELOR_GameManager.Instance.GetMissionSecondaryObjectivesDescriptions(TELBELOR_GameManager.Instance.GetCurrentMissionNum());

		// SortedList enumerates by objective-type key, so the marks follow that key order.
		SortedList<TELBELOR_MissionConfig.ObjectiveType, bool> t_primaryCompletedList = TELBELOR_GameManager.Instance.GetMissionObjectives(TELBELOR_MissionConfig.ObjectiveCategory.Primary);
		int checksAndCrossCount = 0;
		int primaryObjTrueCounter = 0;
		int primObjCount = 0;

		// Primary
		for ( int index = 0; index < t_pObjs.Length; index++ ) {
			PrimaryTiles[index].SetActive(true);
			primaryLabels[index].text = t_pObjs[index];
		}
		// Secondary
		for ( int secIndex = 0; secIndex < t_sObjs.Length; secIndex++ ) {
			SecondaryTiles[secIndex].SetActive(true);
			secondLabels[secIndex].text = t_sObjs[secIndex];
		}

		//Send event to game analytics
		string t_gmBaseName = TELBELOR_GameManager.Instance.GetStoryEventBaseName();
		int objCompletedIndex = 0;

		// Objective k owns slots 2k (check) and 2k+1 (cross). With three primaries where only the
		// second failed, slots 0, 3 and 4 are activated.
		foreach ( KeyValuePair<TELBELOR_MissionConfig.ObjectiveType, bool> entry in t_primaryCompletedList ) {
			objCompletedIndex++;
			primObjCount = t_primaryCompletedList.Count;
			if ( entry.Value ) {
				checksAndCrossPrim[checksAndCrossCount].SetActive(true);
				primaryObjTrueCounter++;
				// An event is sent only when the base name is non-empty and the analytics manager
				// exists. Its name uses the 1-based objective index, such as base_objPrimary2.
				if(t_gmBaseName.Length > 0 && RalletecMobileAnalyticsManager.getInstance() != null)
				{
					string t_eventName = string.Format("{0}_objPrimary{1}", t_gmBaseName, objCompletedIndex.ToString());
					RalletecMobileAnalyticsManager.getInstance().SendEvent(t_eventName, "Complete", null, null, null);
				}
			} else {
				checksAndCrossPrim[checksAndCrossCount+1].SetActive(true);
				
				if(t_gmBaseName.Length > 0 && RalletecMobileAnalyticsManager.getInstance() != null)
				{
					string t_eventName = string.Format("{0}_objPrimary{1}", t_gmBaseName, objCompletedIndex.ToString());
					RalletecMobileAnalyticsManager.getInstance().SendEvent(t_eventName, "Incomplete", null, null, null);
				}
			}
			checksAndCrossCount = checksAndCrossCount + 2;
		}

		checksAndCrossCount = 0;
		objCompletedIndex = 0;
		// The secondary list reuses the same variable and the same two-slot layout, in
		// checksAndCrossSeco.
		t_primaryCompletedList = TELBELOR_GameManager.Instance.GetMissionObjectives(TELBELOR_MissionConfig.ObjectiveCategory.Secondary);
		foreach ( KeyValuePair<TELBELOR_MissionConfig.ObjectiveType, bool> entry in t_primaryCompletedList ) {
			objCompletedIndex++;
			if ( entry.Value ) {
				checksAndCrossSeco[checksAndCrossCount].SetActive(true);

				if(t_gmBaseName.Length > 0 && RalletecMobileAnalyticsManager.getInstance() != null)
				{
					string t_eventName = string.Format("{0}_objSec{1}", t_gmBaseName, objCompletedIndex.ToString());
					RalletecMobileAnalyticsManager.getInstance().SendEvent(t_eventName, "Complete", null, null, null);
				}
			} else {
				checksAndCrossSeco[checksAndCrossCount + 1].SetActive(true);
				
				if(t_gmBaseName.Length > 0 && RalletecMobileAnalyticsManager.getInstance() != null)
				{
					string t_eventName = string.Format("{0}_objSec{1}", t_gmBaseName, objCompletedIndex.ToString());
					RalletecMobileAnalyticsManager.getInstance().SendEvent(t_eventName, "Incomplete", null, null, null);
				}
			}
			checksAndCrossCount = checksAndCrossCount + 2;
		}

		// With no primary objectives both counters stay 0, so the mission counts as complete;
		// secondary results never affect this.
		if ( primaryObjTrueCounter == primObjCount ) {
			WinOrFail[0].SetActive(true);
			missionComplete = true;
		} else {
			WinOrFail[1].SetActive(true);
		}

	}

	/// <summary>
	/// Picks the score screen: scoreScreens[0] with objectives for scripted main missions, [2] with
	/// the count for other scripted, tutorial and single-level runs, and [1] for survival. Any
	/// other mode shows no screen and starts no count.
	/// </summary>
	void GetScoreScreen() {
		if ( TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.ScriptedMission || TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.Tutorial ||
		      TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.SingleLevelMode ) {
			// Tutorial and single-level runs never take the objectives screen, even when
			// IsMainMission is true.
			if ( TELBELOR_GameManager.Instance.IsMainMission() && (TELBELOR_GameManager.Instance.GetGameMode() != TELBELOR_GameManager.GameModeType.Tutorial && 
			     TELBELOR_GameManager.Instance.GetGameMode() != TELBELOR_GameManager.GameModeType.SingleLevelMode)) {
				// This branch does not start the count; StartTallyAnimationCoroutine is public, so
				// it can be started separately.
				scoreScreens[0].SetActive(true);
				GetObjectivesStatus();
			} else {
				scoreScreens[2].SetActive(true);
				
				StartTallyAnimationCoroutine();
			}
		} else if ( TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.SurvivalMode ) {
			
			StartTallyAnimationCoroutine();
			scoreScreens[1].SetActive(true);

			// Survival starts its bar at the previous progress, as set in Start; the level step
			// fills it from there.
			lvlProgressSurv.sliderValue = TELBELOR_GameManager.Instance.GetPlayerPrevExpProgression();
		}
	}
	
	/// <summary>
	/// Starts the sequence after a one-second intro wait.
	/// </summary>
	public void StartTallyAnimationCoroutine()
	{
		StartCoroutine( StartTallyAnimation(1.0f));
	}
	
	/// <summary>
	/// Plays the score panel's intro animation and, after the wait, sets stage 0 so that Update
	/// begins counting.
	/// </summary>
	IEnumerator StartTallyAnimation(float wait) {

		if ( isSurvivalMode ) {
			ActiveAnimation.Play(animTally[6], "Tally_Survival_Score", AnimationOrTween.Direction.Forward);
		} else {
			ActiveAnimation.Play(animTally[5], "Tally_Left_Score", AnimationOrTween.Direction.Forward);
		}

		yield return new WaitForSeconds(wait);
		m_iTallyState = 0;
	}

	/// <summary>
	/// Each Play coroutine receives the stage that Update parked, restores it after its delay and
	/// advances it by one, so the sequence resumes at the next stage.
	/// </summary>
	IEnumerator PlayAnimRewards(int tallyState) {

		ActiveAnimation.Play(animTally[0], "Tally_Shake_StoryMode", AnimationOrTween.Direction.Forward);
		audioTally[0].audio.Play();

		yield return new WaitForSeconds(2.0f);
		m_iTallyState = tallyState;
		UpdateTallyAnimState();
	}

	IEnumerator PlayAnimExperience(int tallyState) {

		if ( isSurvivalMode ) {
			ActiveAnimation.Play(animTally[7], "Tally_Survival_Experience", AnimationOrTween.Direction.Forward);
			audioTally[1].audio.Play();
		} else {
			ActiveAnimation.Play(animTally[1], "Tally_Right_Experience", AnimationOrTween.Direction.Forward);
			audioTally[1].audio.Play();		
		}

		yield return new WaitForSeconds(0.3f);
		m_iTallyState = tallyState;
		UpdateTallyAnimState();
	}

	IEnumerator PlayAnimLevel(int tallyState) {

		if ( isSurvivalMode ) {
			ActiveAnimation.Play(animTally[8], "Tally_Surviva_Level", AnimationOrTween.Direction.Forward);
		} else {
			ActiveAnimation.Play(animTally[2], "Tally_Right_Level", AnimationOrTween.Direction.Forward);
		}

		yield return new WaitForSeconds(0.3f);
		m_iTallyState = tallyState;
		UpdateTallyAnimState();
	}

	IEnumerator PlayAnimMoney(int tallyState) {

		if ( isSurvivalMode ) {
			ActiveAnimation.Play(animTally[9], "Tally_Survival_Money", AnimationOrTween.Direction.Forward);

		} else {
			ActiveAnimation.Play(animTally[3], "Tally_Right_Money", AnimationOrTween.Direction.Forward);

		}

		yield return new WaitForSeconds(0.3f);
		m_iTallyState = tallyState;
		UpdateTallyAnimState();
	}

	IEnumerator PlayAnimSharePopup(int tallyState) {

		yield return new WaitForSeconds(0.3f);
		// Checks for pending pop-up messages before the continue-button stage.
		popUp.CheckForMessages();
		m_iTallyState = tallyState;
		UpdateTallyAnimState();

	}

	IEnumerator PlayAnimContinueBut(int tallyState) {

		if ( isSurvivalMode ) {
			ActiveAnimation.Play(animTally[10], "Tally_But_Survival_Continue", AnimationOrTween.Direction.Forward);
		} else {
			ActiveAnimation.Play(animTally[4], "Tally_But_Continue", AnimationOrTween.Direction.Forward);
		}
		yield return new WaitForSeconds(0.3f);
		m_iTallyState = tallyState;
		UpdateTallyAnimState();

	}

	/// <summary>
	/// Every stage change passes through here; the call also clears the tween flag so the next
	/// stage can start its own pulse.
	/// </summary>
	void UpdateTallyAnimState() {
		m_iTallyState++;
		playingTallyAnimTween = false;
	}

	/// <summary>
	/// Drops references to scene objects and clears the singleton, so Instance returns null
	/// afterwards.
	/// </summary>
	void OnDestroy() {

		PrimaryTiles = null;
		SecondaryTiles = null;
		primaryLabels = null;
		secondLabels = null;
		checksAndCrossPrim = null;
		checksAndCrossSeco = null;
		WinOrFail = null;
		scoreScreens = null;
		SkipButton = null;
		lvlProgressStory = null;
		lvlProgressSurv = null;
		popUp = null;

		lblObjectivesStory = null;
		lblFlawlessStory = null;
		lblFightSkillStory = null;
		lblSpecialsStory = null;
		lblWeaponsStory = null;
		lblTotalStory = null;
		lblVictoriesSurvival = null;
		lblFlawlessSurvival = null;
		lblFightSkillSurvival = null;
		lblSpecialsSurvival = null;
		lblWeaponsSurvival = null;
		lblTotalSurvival = null;
		lblExperience = null;
		lblLevel = null;
		lblMoneyScore = null;
		lblMoneyTotal = null;
		lblExperienceSurvival = null;
		lblLevelSurvival = null;
		lblMoneyScoreSurvival = null;
		lblMoneyTotalSurvival = null;
		lblHandicap = null;
		animTally = null;
		audioTally = null;
		m_instance = null;
	}

}
