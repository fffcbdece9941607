/*
 * Runs one fight between a registered player and enemy: it keeps the HUD in step with both,
 * resolves each enemy attack as a hit, a deferred hit or an evade, and counts the statistics that
 * the many getters expose. Awake publishes the singleton, RegisterPlayer and RegisterEnemy bind
 * the fighters and their HUD widgets, and Update does nothing until both exist. Sequences are
 * queued by CheckForPhaseChange and played from Update. PlaySequence freezes the fighters and
 * drops the combat camera, and OnSequenceEnd builds a new camera and re-enables movement.
 * SlowDownController owns Time.timeScale, fed by m_slowTime and m_specialAttackChargeTime, which
 * the hit handlers set.
 */
using UnityEngine;
using System.Collections;
using com.sellaria; 

public class TELBELOR_LevelManager : MonoBehaviour
{
	#region Enums

	/// <summary>
	/// Each member name is appended to "HUD_POPUP_" in UpdateTextPopup to form a localization key,
	/// so renaming a member changes which text is shown.
	/// </summary>
	public enum PopUpMessages
	{
		DAMAGE,
		PERFECTDODGE,
		BLOCKED,
		COMBOBREAKER,
		PARRY,
		COMBO1,
		COMBO2,
		COMBO3,
		SCRATCH
	}
	
	/// <summary>
	/// NORMAL is the zero value, and PlaySequence treats a zero entry in m_TransitionTypes as a
	/// plain transition with no building destruction.
	/// </summary>
	public enum TransitionType
	{
		NORMAL,
		LEFT_BUILDING,
		RIGHT_BUILDING,
		BOTH_BUILDINGS
	}

	/// <summary>
	/// ST_NONE means nothing is waiting in m_queuedSequence; every other value is played once by
	/// PlaySequence and then reset.
	/// </summary>
	private enum SequenceType
	{
		ST_INTRO,
		ST_TRANSITION,
		ST_OUTRO,
		ST_GAMEOVER,
		ST_NONE	
	}

	#endregion

	#region Public vars

	/// <summary>
	/// Starts at 1 in Start and goes up by one each time Update plays a queued transition.
	/// PlaySequence reads m_TransitionTypes[m_currentPhase - 2], so the first transition (phase 2)
	/// uses entry 0.
	/// </summary>
	[HideInInspector]
	public int				m_currentPhase;

	//Player/Enemy
	private com.sellaria.TELBELOR_Player				m_player;
	private TELBELOR_Enemy				m_enemy;

	//pause
	private bool					m_isPaused = false;
	/// <summary>
	/// Becomes true only when the intro sequence ends, and false once the outro or game over plays;
	/// OnApplicationPause opens the pause menu only while it is true.
	/// </summary>
	private bool					m_canPauseLevel;

	//finisher
	private float					m_finisherTimer = 0;

	//camera
	private CombatCamera			m_camera;

	//Audio Pos
	[HideInInspector]
	public Vector3					m_audioPos;

	//sequences
	public USSequencer 				m_introSequence;
	public USSequencer 				m_transitionNormalSequence;
	public USSequencer 				m_transitionLeftDestructionSequence;
	public USSequencer 				m_transitionRightDestructionSequence;
	public USSequencer 				m_outroSequence;
	public USSequencer 				m_gameOverSequence;
	public USSequencer				m_finisherSequence;
	/// <summary>
	/// Written by CheckForPhaseChange and read each frame by Update, which plays it when the player
	/// is not mid weapon or special attack, or after the finisher timer runs out.
	/// </summary>
	private SequenceType			m_queuedSequence = SequenceType.ST_NONE;
	
	/// <summary>
	/// Lets OnSequenceEnd tell the end of the intro apart from other sequence ends, because only
	/// the intro end enables pausing.
	/// </summary>
	private bool 					m_isIntroSequence = false;

	//buildings
	public TELBELOR_LevelManager.TransitionType[]	m_TransitionTypes = new TELBELOR_LevelManager.TransitionType[3];

	// water scene vfx stuff
	public bool						SceneWithWaterVfx;

	//spawner
	private GameObject				m_spawnPrefab;

	//hud stuff
	private GameObject				m_spawnerEnemy;
	/// <summary>
	/// Hit effect scripts on the player and enemy health bars; OnHit is called on them when damage
	/// lands.
	/// </summary>
	private SCR_GetHit				m_playerHitFxScript;
	private SCR_GetHit				m_enemyHitFxScript;
	//Special stuff
	private GameObject				m_fullMomentumObj;
	/// <summary>
	/// Its value is momentum divided by m_momentumConversionFactor, so 1.0 matches the momentum
	/// that OnSpecialAttackClicked requires.
	/// </summary>
	private UISlider				m_momentumBar;
	private UIButton				m_momentumBtn;
	//Weapon stuff
	private UIFilledSprite			m_weaponReloadBar;
	private UIButton				m_weaponBtn;
	private UILabel					m_weaponAmmoLbl;
	private GameObject				m_fullWeaponReloadObj;
	//health stuff
	private UISlider				m_playerHealthBar;
	/// <summary>
	/// Plays together with the repair bar particles while nanobots heal the player.
	/// </summary>
	private ParticleSystem			m_playerHealingFx;
	private UISlider				m_enemyHealthBar;
	/// <summary>
	/// Both max health values are used as divisors for the bar ratios, so the register methods fall
	/// back to 1 when the starting value is zero or negative.
	/// </summary>
	private float					m_playerMaxHealth;
	private float					m_enemyMaxHealth;
	//popup stuff
	private GameObject				m_popupMessage;
	/// <summary>
	/// The label and localize arrays are used only at indices 0 and 1, and those indices pair with
	/// m_popupInitialScale[0] and [1].
	/// </summary>
	private UITexture				m_popupMessageBg;
	private UILabel[]				m_popupMessageLbl;
	private UILocalize[]			m_popupMessageLoc;
	private Vector3[]				m_popupInitialScale = new Vector3[2];
	private Vector3					m_popupInitialPosition;
	//stance stuff
	private bool					m_queueEnemyHit;
	/// <summary>
	/// Raised while an enemy attack is in its hitting window but does not land, because the player
	/// is evading or blocking an upper attack. If the window closes with it still raised, the
	/// attack counts as evaded.
	/// </summary>
	private bool					m_evadeAttackFlag;

	//slow down
	[HideInInspector]
	public float					m_slowTime;
	/// <summary>
	/// The time scale that SlowDownController set last. It also divides Time.deltaTime to turn
	/// scaled frame time back into roughly real time.
	/// </summary>
	private float					m_currentSlow = 1;

	// scores
	private float					m_timeElapsedInFight;
	/// <summary>
	/// The current unbroken run of time with a full momentum bar and the longest such run;
	/// ResetTimeWithMaxMomentum folds the first into the second.
	/// </summary>
	private float					m_currentTimeWithMaxMomentum;
	private float					m_maxTimeWithMaxMomentum;
	/// <summary>
	/// Start sizes this array to 10, and PlayerDidAllAttackMoves checks only indices 1 to 8.
	/// </summary>
	[HideInInspector]
	public bool[]					m_usedAttackDirection;
	/// <summary>
	/// Each flag is set the first time an evade to that side succeeds in this fight, and is never
	/// cleared.
	/// </summary>
	private bool					m_hasEvadedAttackLeft;
	private bool					m_hasEvadedAttackRight;
	private int						m_timesEvaded;
	private int						m_timesBlockedAttack;
	private int						m_timesParriedAttack;
	private int						m_timesCounterAttacked;
	private int						m_timesSpecialAttackUsed;
	private int						m_timesWeaponAttackUsed;
	private int						m_timesHeavySupportUsed;
	[HideInInspector]
	public int						m_meleeScorePlayer = 0;
	/// <summary>
	/// Base score per melee hit, read from config in Start and scaled in UpdateMeleeScore.
	/// </summary>
	private int						m_meleeScorePerHit;
	/// <summary>
	/// Set once the enemy's health reaches zero, by CheckForPhaseChange, according to the kind of
	/// attack that made the kill.
	/// </summary>
	private bool					m_finishedWithSpecial;
	private bool					m_finishedWithWeapon;
	private bool					m_finishedWithSupportHeavy;
	private bool					m_playerHitBySpecialAttack;
	// on special attack
	private bool					m_onSpecialOrWeaponAttack;
	// support item stuff
	private bool					m_equippedSupportShield;
	/// <summary>
	/// Measured in multiples of the player's start health: 0.5 absorbs damage up to half of
	/// m_startHealth.
	/// </summary>
	private float					m_shieldDamageAbsorptionLeft;
	private UISlider				m_shieldOnHUD;
	private bool					m_equippedSupportRepair;
	/// <summary>
	/// Repair pool, also in multiples of start health, capped at 12 for the HUD. A start time of 0
	/// means no repair burst is running, and every enemy hit sets it back to 0.
	/// </summary>
	private float					m_healthRepairLeft;
	private float					m_healthBeforeRepair;
	private float					m_healthRepairStartTime;
	private float					m_healthInitialRepairLeft;
	private UISlider				m_healthRepairOnHUD;
	private ParticleSystem			m_healthRepairFx;
	/// <summary>
	/// The uncapped repair amount at registration; when it is above 12 it is used to work out the
	/// stored item count.
	/// </summary>
	private float					m_totalNanoBotsLeft;
	private bool					m_equippedSupportAttack;
	private bool					m_equippedSupportIntel;
	private bool					m_equippedSupportHeavy;
	/// <summary>
	/// The heavy support fires each time the accumulated time reaches the configured interval.
	/// </summary>
	private float					m_supportHeavyTimeToFire;
	private float					m_supportHeavyTimeCurrent;
	private GameObject				m_supportHeavyOnHUD;
	// tap effect stuff
	private float					m_specialAttackChargeTime;
	private GameObject				m_specialTapEffect;
	private GameObject				m_specialTapEffectText;
	private GameObject				m_specialTapEffectBase;
	private GameObject				m_specialTapEffectHalf;
	private GameObject				m_specialFrontTapEffect;
	private GameObject				m_specialFrontTapEffectFull;
	private UILabel					m_specialPowerText;
	/// <summary>
	/// The unscaled local size of the front tap effect; it is the base for the growth in
	/// UpdateSpecialTapEffect and the value the effect is reset to.
	/// </summary>
	private Vector3					m_specialFrontTapEffectSize;
	// consecutive stats
	private int						m_continuousParries;
	private int						m_continuousEvades;
	private int						m_continuousCombo;

	[HideInInspector]
	public GameObject				m_backLight;
	[HideInInspector]
	public GameObject				m_frontLight;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so Instance is null before the level awakes and after
	/// it is destroyed.
	/// </summary>
	private static TELBELOR_LevelManager	m_instance = null;
	
	public static TELBELOR_LevelManager Instance
	{
		get
		{
			return m_instance;
		}
	}

	#endregion
	
	#region Unity LifeCycle

	/// <summary>
	/// The two character lights are looked up by scene name; if one is missing an error is logged
	/// and Awake carries on.
	/// </summary>
	void Awake()
	{
		m_instance = this;

		m_backLight = GameObject.Find("Directional light_CHARACTER_back");
		m_frontLight = GameObject.Find("Directional light_CHARACTER_front");

		if(m_backLight == null || m_frontLight == null)
			Debug.LogError("can't find front or back lights");
	}

	/// <summary>
	/// Binds the enemy and its health bar, then places a divider on the bar at each phase-change
	/// health threshold. It also caches the popup widgets and shows the icon for the current enemy
	/// type. The divider array must have at least as many entries as m_phaseCombo.
	/// </summary>
	public void RegisterEnemy(TELBELOR_Enemy enemy)
	{
		m_enemy = enemy;
		
		//hud
		GameObject enemyHealth = GameObject.Find("Health_K");
		m_enemyHealthBar = enemyHealth.GetComponent<UISlider>();
		m_enemyHitFxScript = enemyHealth.GetComponent<SCR_GetHit>();
		m_enemyHealthBar.sliderValue = 1.0f;
		
		// Fallback of 1 keeps the later health/max divisions finite.
		if(m_enemy.m_health>0)
		{
			m_enemyMaxHealth = m_enemy.m_health;
		}
		else
		{
			m_enemyMaxHealth = 1;
		}
		
		
		int phaseCount = m_enemy.m_phaseCombo.Length;
		
		GameObject healthBarDivision;
		Vector3 pos = new Vector3();
		float healthbarHudOffset = enemyHealth.transform.FindChild("Fill").transform.localPosition.x;
		
		for(int i=0; i<phaseCount;i++)
		{
			healthBarDivision = TELBELOR_GuiInstance.Instance.m_healthBarDivisionsKaiju[i];	
			// The slider is borrowed as a position calculator: setting it to the threshold ratio
			// moves its thumb, whose x gives the divider position. For example, with 1000 max
			// health and a threshold of 600, the value is 0.6.
			m_enemyHealthBar.sliderValue = m_enemy.m_phaseCombo[i].HealthToChangePhase/m_enemyMaxHealth; 
			
			// A threshold of zero or less places no divider, and that division stays inactive.
			if(m_enemyHealthBar.sliderValue <= 0.0f )
			{
				continue;
			}
			
			// Ratios above 0.95 are clamped so the divider is not drawn at the very end of the
			// bar.
			if(m_enemyHealthBar.sliderValue >0.95f )
			{
				m_enemyHealthBar.sliderValue = 0.95f;
			}
			
			// The thumb x is added to the Fill child's x offset so the divider lines up with the
			// filled part of the bar.
			pos = new Vector3(m_enemyHealthBar.thumb.transform.localPosition.x, healthBarDivision.transform.localPosition.y, healthBarDivision.transform.localPosition.z );
			pos.x += healthbarHudOffset;
			healthBarDivision.transform.localPosition = pos;
			healthBarDivision.SetActive(true);     
		}
		
		// Restores the full bar after the thumb was moved for the divider placement.
		m_enemyHealthBar.sliderValue = 1.0f;
		//popup messages
		m_popupMessage = GameObject.Find("HUD_POPUP"); 
		m_popupMessageBg = m_popupMessage.GetComponentInChildren<UITexture>();
		m_popupMessageLbl = m_popupMessage.GetComponentsInChildren<UILabel>();
		m_popupMessageLoc = m_popupMessage.GetComponentsInChildren<UILocalize>();
		// These scales are the targets that _waitAndUpdatePopUp restores the labels to on each
		// popup.
		m_popupInitialScale[0] =m_popupMessage.transform.Find("front_label").localScale;
		
		m_popupInitialScale[1] =m_popupMessage.transform.Find("back_label").localScale;
		
		
		
		
		int enemyType = (int)TELBELOR_GameManager.Instance.m_currentEnemytype;
		
		// The bounds check leaves the icon hidden for enemy types with no matching icon.
		if(enemyType < TELBELOR_GuiInstance.Instance.m_KaijusIcons.Length)
		{
			TELBELOR_GuiInstance.Instance.m_KaijusIcons[enemyType].SetActive(true);
		}
	}
	
	/// <summary>
	/// Binds the player and its HUD, draws one divider every 100 health, sets up the weapon button
	/// from the current reload state, and shows the player's icon.
	/// </summary>
	public void RegisterPlayer(com.sellaria.TELBELOR_Player player)
	{
		m_player = player;
		
		GameObject playerHealth = GameObject.Find("Health_J");
		m_playerHealthBar = playerHealth.GetComponent<UISlider>();			
		m_playerHealingFx = playerHealth.GetComponentInChildren<ParticleSystem>();
		m_playerHitFxScript = playerHealth.GetComponent<SCR_GetHit>();
		
		if(m_player.m_startHealth > 0)
		{
			m_playerMaxHealth = m_player.m_startHealth;
		}
		else
		{
			m_playerMaxHealth = 1;
		}
		
		// Integer truncation: 450 start health gives 4 dividers, and 500 gives 5.
		int howManySqaures = (int)(m_player.m_startHealth / 100);
		
		GameObject healthBarDivision;
		Vector3 pos = new Vector3();
		float healthbarHudOffset = playerHealth.transform.FindChild("Fill").transform.localPosition.x;
		
		for(int i=0; i<howManySqaures;i++)
		{
			healthBarDivision = TELBELOR_GuiInstance.Instance.m_healthBarDivisions[i];	
			// The ratio for divider i is (i+1)*100 over max health. With 450 health the ratios are
			// 0.22, 0.44, 0.67 and 0.89; with 500 the fifth ratio is 1.0 and is skipped.
			m_playerHealthBar.sliderValue = ((i+1)*100) / m_playerMaxHealth; 
			
			if(m_playerHealthBar.sliderValue >=1.0f )
			{
				continue;
			}
			
			if(m_playerHealthBar.sliderValue >0.95f )
			{
				m_playerHealthBar.sliderValue = 0.95f;
			}
			
			pos = new Vector3(m_playerHealthBar.thumb.transform.localPosition.x, healthBarDivision.transform.localPosition.y, healthBarDivision.transform.localPosition.z );
			pos.x += healthbarHudOffset;
			healthBarDivision.transform.localPosition = pos;
			healthBarDivision.SetActive(true);     
		}
		
		// Uses current health, not start health, so a fighter that is already damaged shows a
		// partly empty bar.
		m_playerHealthBar.sliderValue = m_player.m_health/m_playerMaxHealth;			
		
		//Weapon stuff
		GameObject weaponBtn = GameObject.Find("BUT_WeaponAttack");
		m_weaponBtn = weaponBtn.GetComponent<UIButton>();
		
		m_weaponReloadBar = weaponBtn.GetComponentInChildren<UIFilledSprite>();
		m_weaponAmmoLbl = weaponBtn.GetComponentInChildren<UILabel>();
		m_fullWeaponReloadObj = weaponBtn.transform.FindChild("Weapon Sprite (loaded)").gameObject;
		
		// A positive reload factor means the weapon is ready, so it shows ammo and enables the
		// button. Otherwise the button is disabled, and it is hidden entirely when the game
		// manager has no weapon object.
		if(m_player.GetWeaponReloadFactor() > 0)
		{
			m_weaponAmmoLbl.text = m_player.m_ammoAmount.ToString();
			m_weaponReloadBar.fillAmount = 1;
			m_weaponBtn.isEnabled = true;
			m_fullWeaponReloadObj.SetActive(true);
		}
		else
		{
			m_weaponAmmoLbl.text = "0";
			m_weaponReloadBar.fillAmount = 0;
			m_weaponBtn.isEnabled = false;
			m_fullWeaponReloadObj.SetActive(false);
			if(!TELBELOR_GameManager.Instance.m_weaponObj)
			{
				weaponBtn.SetActive(false);
			}
		}
		
		int playerType = (int)TELBELOR_GameManager.Instance.GetSelectedPlayer();
		// In the tutorial the icon is always that of one fixed player type, whatever player is
		// selected.
		if(TELBELOR_GameManager.Instance.IsTutorial())
			playerType = (int)TELBELOR_GameManager.PlayerType.GipsyDanger;
		
		if(playerType < TELBELOR_GuiInstance.Instance.m_JaegersIcons.Length)
		{
			TELBELOR_GuiInstance.Instance.m_JaegersIcons[playerType].SetActive(true);
		}
	}
	
	/// <summary>
	/// Resets phase and pause, records the camera position as the audio position, sets up the
	/// momentum HUD and support items, and then spawns the characters. It also clears rewards and
	/// bumps the profile's battle and per-player usage counters.
	/// </summary>
	void Start()
	{
		//setup stage
		m_currentPhase = 1;
		m_isPaused = false;

		//camera
		GameObject cam = GameObject.Find("MainCamera");
		
		m_spawnerEnemy = GameObject.Find("Spawner Enemy");
		
		if(cam != null)
		{
			m_audioPos = cam.transform.position;
		}
		else
		{
			m_audioPos = Vector3.zero;
		}
		
		// momentum stuff
		m_usedAttackDirection = new bool[10];
		m_momentumBar = GameObject.Find("Special Progress Bar").GetComponent<UISlider>();
		m_momentumBar.sliderValue = 0;
		m_momentumBtn = GameObject.Find("BUT_SpecialAttack").GetComponent<UIButton>();
		m_momentumBtn.isEnabled = true;
		m_fullMomentumObj = GameObject.Find("Special Sprite (loaded)");
		m_fullMomentumObj.SetActive(false);
		
		
		m_meleeScorePerHit = TELBELOR_GlobalConfig.Instance.GetMeleeScore();
		
		// current support item stuff
		RegisterSupportItemsEquipped();
		
		GameObject playerPos = GameObject.Find("Marker_Player");
		GameObject enemyPos = GameObject.Find("Marker_Enemy");

		// Receives the scene markers where the player and enemy are to be placed.
		TELBELOR_GameManager.Instance.SpawnCharacters( playerPos, enemyPos ); 
		
		//clear reward
		TELBELOR_GameManager.Instance.m_rewardManager.ClearRewards();
		
		//update player profile stats
		TELBELOR_GameManager.Instance.m_playerProfile.totalBattles++;
		// Uses the selected player even in the tutorial, where the HUD icon is forced to a fixed
		// type.
		TELBELOR_GameManager.Instance.m_playerProfile.jaegerUsed[(int)TELBELOR_GameManager.Instance.GetSelectedPlayer()]++;
	}

	#endregion
	
	#region Sequences

	/// <summary>
	/// The intro, like every sequence, freezes both fighters until OnSequenceEnd.
	/// </summary>
	public void StartLevel()
	{
		PlaySequence(SequenceType.ST_INTRO);
	}

	#endregion

	#region Updates
	
	/// <summary>
	/// Nothing runs until both fighters are registered. CheckEnemyAttack runs every frame after
	/// that, but the HUD, support and score updates run only while a combat camera exists, which is
	/// between OnSequenceEnd and the next PlaySequence.
	/// </summary>
	void Update()
	{
		
		if (m_player == null || m_enemy == null)
		{
			return;
		}
		
		CheckEnemyAttack();
		
		if(m_camera != null)
		{
			float delta = Time.deltaTime;
			
			m_camera.Update();
			
			// The same ratio is used for the special button check, so a value of 1 or more counts
			// as full momentum.
			m_momentumBar.sliderValue = m_player.GetCurrentMomentum()/TELBELOR_GlobalConfig.Instance.m_momentumConversionFactor;
			m_weaponReloadBar.fillAmount = m_player.GetWeaponReloadFactor();		
			
			//support item things
			if(!m_isPaused)
			{
				// Repair and heavy support are frozen while paused, so their timers do not
				// advance.
				UpdateSupportItemEffectRepair();
				UpdateSupportItemEffectHeavy();
			}
			
			//score
			if(m_momentumBar.sliderValue >= 1.0f)
			{
				m_currentTimeWithMaxMomentum += delta;
			}
			
			//weapon check
			if(m_weaponReloadBar.fillAmount >= 1 && !m_weaponBtn.isEnabled)
			{
				m_weaponBtn.isEnabled = true; 
				m_fullWeaponReloadObj.SetActive(true);
			}
			
			// scoring: add time if not on finisher animation
			if(!IsOnFinisher())
			{
				// Fight time stops counting during the finisher so that the finisher does not
				// count against the time score.
				m_timeElapsedInFight += delta;
			}
		}
		// Runs even outside combat so that a slowdown started before a sequence still eases back
		// to normal.
		SlowDownController();

		//queued sequences
		if(m_queuedSequence != SequenceType.ST_NONE)
		{
			//finished stuff
			if(m_finisherTimer > 0)
			{
				// Uses scaled time, so slow-motion stretches the finisher in real time.
				m_finisherTimer -= Time.deltaTime;

				if(m_finisherTimer <= 0)
				{   
					PlaySequence(m_queuedSequence);
					m_queuedSequence = SequenceType.ST_NONE;
					TELBELOR_GuiInstance.Instance.OnFinisherEnd();
				}
			}
			else
			{
				if(!m_player.GetIsWeaponAttack() && !m_player.GetIsSpecialAttack() && !TELBELOR_GameManager.Instance.IsTutorialBound())
				{
					if(m_enemy.GetHealth() <= 0)
					{	
						// The outro is not played yet: the timer delays it, and the first branch
						// plays it when the timer expires.
						m_finisherTimer = TELBELOR_GlobalConfig.Instance.m_finisherLength;

						if(TELBELOR_GameManager.Instance.IsTutorial())
						{
							m_finisherTimer = TELBELOR_GlobalConfig.Instance.m_tutorialFinisherLength;
							// Finishing the tutorial marks it passed in the profile and switches
							// the selected player for later fights.
							TELBELOR_GameManager.Instance.m_playerProfile.passedTutorial = 1;
							TELBELOR_GameManager.Instance.m_playerProfile.jaegerSelected = 0;
							TELBELOR_GameManager.Instance.SetSelectedPlayer(TELBELOR_GameManager.PlayerType.CoyoteTango);
						}

						m_enemy.OnFinisher();
						m_enemy.GoToOpenState();
                        
						// If the enemy could not enter its open state, the blend flag is set to
						// break its current combo.
						if(!m_enemy.IsOnOpenState())
						{
							m_enemy.m_animator.SetBool("BreakComboBlend", true);
						}
						
						m_player.OnFinisher();
						
						TELBELOR_GuiInstance.Instance.OnFinisherStart();

						if(TELBELOR_GameManager.Instance.IsTutorial())
						{
							TELBELOR_GameManager.Instance.ShowTutorial(false,false);
						}
						
					}
					else
					{
						
						// The phase goes up before PlaySequence, so going from phase 1 to 2 picks
						// m_TransitionTypes[0].
						if(m_queuedSequence == SequenceType.ST_TRANSITION)
							m_currentPhase++;
						PlaySequence(m_queuedSequence);
						m_queuedSequence = SequenceType.ST_NONE;
					}		
				}
			}
		}
	}
	
	/// <summary>
	/// Resolves the enemy's current attack each frame. It connects when the attack side matches the
	/// player's position, except for an upper attack against a blocking player. Otherwise it
	/// applies a deferred hit after a long evade, or, when the hitting window has closed, credits
	/// an evade.
	/// </summary>
	private void CheckEnemyAttack()
	{
		if((m_enemy.IsHittingCenter() && m_player.IsOnCenter() ||
		   m_enemy.IsHittingLeft() && m_player.IsOnLeft() ||
		   m_enemy.IsHittingRight() && m_player.IsOnRight()) &&
		   // an upper attack against a blocking player doesn't connect
		   !(m_enemy.IsHittingUpper() && m_player.IsBlocking()))
		{
			m_enemy.AttackHit();
			m_evadeAttackFlag = false;
			if(m_enemy.IsSpecialAttack() && !m_playerHitBySpecialAttack)
				m_playerHitBySpecialAttack = true;
			
			// During a long evade the hit is not applied now but queued, and the else-if branch
			// applies it once the evade is over.
			if(m_player.IsMovingLongEvade())
			{
				m_queueEnemyHit = true;
			}
			else
			{
				// Health is compared before and after OnHit, so the damage popup and hit effect
				// appear only when the health value changed.
				float preHealth = m_player.GetHealth();
                
				m_player.OnHit(m_enemy.GetHitDamage(),m_enemy.GetHitHorizontalDir(),m_enemy.GetHitVerticalDir());
                
				m_continuousParries = 0;
				m_continuousEvades = 0;
				
				float currHealth = m_player.GetHealth();
				//if your health changes, play this
				if(preHealth != currHealth)
				{
					UpdateTextPopup(PopUpMessages.DAMAGE, Color.red);
					m_playerHitFxScript.OnHit();
				}
                
                // The bar is updated even when health did not change, so it stays in sync with the
                // player.
                m_playerHealthBar.sliderValue = currHealth/m_playerMaxHealth;
                
				// repair nanobots, cancels even if damage is absorbed
				m_healthRepairStartTime = 0;
				
                //check if player lost
                if(currHealth <= 0)
                {

                    // Losing plays the game over sequence and reports the fight as finished with
                    // zero score and zero health ratio.
                    PlaySequence(SequenceType.ST_GAMEOVER);
                    m_player.PlayDeathSound();
                    
                    TELBELOR_GameManager.Instance.OnFightFinished(0, 0);
                }
                
			}
		}
		else if(m_queueEnemyHit)
		{
			// player already ended evade
			if(!m_player.IsMovingLongEvade())
			{
				// The deferred hit always plays the hit effect, and unlike the direct path it
				// shows no damage popup.
				m_evadeAttackFlag = false;
				m_player.OnHit(m_enemy.GetHitDamage(),m_enemy.GetHitHorizontalDir(),m_enemy.GetHitVerticalDir());
				m_continuousParries = 0;
				m_continuousEvades = 0;
				m_playerHitFxScript.OnHit();
				
				float currHealth = m_player.GetHealth();
				m_playerHealthBar.sliderValue = currHealth/m_playerMaxHealth;
				// repair nanobots, cancels even if damage is absorbed
				m_healthRepairStartTime = 0;
                   
                // Cleared only after the hit is applied; while the long evade lasts, this branch
                // waits.
                m_queueEnemyHit = false;
                //check if player lost
                if(currHealth <= 0)
                {

                    PlaySequence(SequenceType.ST_GAMEOVER);
                    m_player.PlayDeathSound();
                    
                    TELBELOR_GameManager.Instance.OnFightFinished(0, 0);
                }   
			}
		}
		else
		{
			// check if player evaded
			if(m_enemy.IsHittingCenter() ||
			   m_enemy.IsHittingLeft() ||
			   m_enemy.IsHittingRight() )
			{
				// Inside the hitting window without contact, the flag is raised only if the player
				// is actually evading or blocking an upper attack. A player who merely stands
				// elsewhere does not get the flag.
				if(m_player.IsEvading() ||  m_enemy.IsHittingUpper() && m_player.IsBlocking())
				{
					// hes evading but the attack didnt connect yet
					m_evadeAttackFlag = true;
				}
			}
			else if(m_evadeAttackFlag)
			{
				// The first successful evade to each side is recorded, and only one side per evade
				// can be credited.
				if(!m_hasEvadedAttackLeft && m_player.IsEvadingLeft())
				{
					m_hasEvadedAttackLeft = true;
				}
				else if(!m_hasEvadedAttackRight && m_player.IsEvadingRight())
				{
					m_hasEvadedAttackRight = true;
				}
				// evaded
				m_player.m_wasPrevEvadeSuccesful = true;

				// A credited evade extends the evade streak and breaks the parry streak.
				m_timesEvaded++;
				m_continuousEvades++;
				m_continuousParries = 0;
				m_evadeAttackFlag = false;
				m_enemy.OnAttackEvaded();
				
				// slow motion only on combos
				if(m_enemy.m_remainingAttacksInCombo == 0 && !m_player.GetIsSpecialAttack() )
				{
					// special stats only on combos
					m_player.StoppedLastHit();

					// The slowdown and the PERFECTDODGE popup (at three or more evades in a row)
					// happen only when the evaded attack was the last in the enemy's combo and no
					// special attack is running.
					m_slowTime = TELBELOR_GlobalConfig.Instance.m_slowLengthAfterEvade;
					if(m_continuousEvades >= 3)
					{
						UpdateTextPopup(PopUpMessages.PERFECTDODGE, Color.green);
					}
				}
			}
		}
	}
	/// <summary>
	/// Clears the player's count of hits taken in a row; it does nothing when no player is
	/// registered.
	/// </summary>
	public void ResetConsecutiveHits()
	{
		if (m_player)
		{
			m_player.ResetHitsReceived();
		}
	}

	/// <summary>
	/// Counts a block and updates its achievement, and starts the evade-length slowdown when the
	/// block stopped the final attack of an enemy combo. It leaves the parry and evade streaks
	/// untouched.
	/// </summary>
	public void AttackBlocked()
	{
		m_timesBlockedAttack ++;
		
		TELBELOR_GameManager.Instance.m_achievementManager.UpdateAchievement(EAchievementType.RockSolidFighter, EAchievementEvent.DefaultEvent, 0, 0);
		
		// slow motion only on combos
		if(m_enemy.m_remainingAttacksInCombo == 0 )
		{
			m_player.StoppedLastHit();

			m_slowTime = TELBELOR_GlobalConfig.Instance.m_slowLengthAfterEvade;
			
		}
	}
	
	/// <summary>
	/// Weapon attacks reach the enemy through GotHitSpecial with damage only; all other attacks
	/// pass direction and the special flag. Only a landed hit grants momentum, scores, updates the
	/// enemy bar, extends the combo and checks for a phase change. The return value tells the
	/// caller whether the hit landed.
	/// </summary>
	public bool HitEnemy()
	{
		bool gotHit = false;
				
		if(m_player.GetIsWeaponAttack())
		{
			gotHit = m_enemy.GotHitSpecial(m_player.GetHitDamage());
		}
		else
		{
			gotHit = m_enemy.GotHit(m_player.GetHitDamage(), m_player.GetHitHorizontalDir(), m_player.GetHitVerticalDir(), m_player.GetIsSpecialAttack());
		}
		
		if(gotHit)
		{	
			m_player.GainMomentumAttack();
			UpdateMeleeScore();
			UpdateEnemyHealthBar();
			m_continuousCombo++;
			
			if(m_player.GetIsSpecialAttack())
			{
				m_player.SpecialHitEnemy();
			}
			else
			{
				m_player.NormalHitEnemy();
			}
            
            // During the finisher, hits no longer queue sequences or set the finish flags.
            if(!IsOnFinisher())
			    CheckForPhaseChange(false);
		}
				
		return gotHit;
	}
	
	/// <summary>
	/// Support damage bypasses score, momentum and combo. The heavy flag is passed on so a kill by
	/// the airstrike is credited to heavy support and does not stop tweens on a phase change.
	/// </summary>
	public void HitEnemySupportAttack(float damage, bool hitFromHeavySupport)
	{
        m_enemy.GotHitWeak(damage);
				
        UpdateEnemyHealthBar();
        
        if(!IsOnFinisher())
            CheckForPhaseChange(hitFromHeavySupport);
	}
    
    /// <summary>
    /// Score grows by per-hit score times a momentum modifier times a bonus. The bonus is 1 unless
    /// a counter attack applies. For example, 10 per hit with modifier 2 and a counter bonus of 3
    /// adds 60.
    /// </summary>
    public void UpdateMeleeScore()
    {
        float Momentum = m_player.GetCurrentMomentum()/TELBELOR_GlobalConfig.Instance.m_momentumConversionFactor;
        int Bonus = 1;
        
        if(CheckForCounterAttack())
        {
            Bonus = TELBELOR_GlobalConfig.Instance.GetCounterAttackMeleeBonus();
            m_timesCounterAttacked++;
        }
        m_meleeScorePlayer += m_meleeScorePerHit * TELBELOR_GlobalConfig.Instance.GetMeleeScoreModifier(Momentum)*Bonus;
    }
    
    /// <summary>
    /// A streak of three or more parries or evades makes this hit a counter attack; both streaks
    /// are then zeroed, so each streak earns the bonus once.
    /// </summary>
    private bool CheckForCounterAttack()
    {
        if(m_continuousParries >= 3)
        {
            m_continuousParries = 0;
            m_continuousEvades = 0;
            return true;
        }
        else if(m_continuousEvades >= 3)
        {
            m_continuousEvades = 0;
            m_continuousParries = 0;
            return true;
        }
        else
            return false;
    }
	
	/// <summary>
	/// When the enemy blocks the incoming attack, the player's attack feedback is hidden and a grey
	/// BLOCKED popup is shown.
	/// </summary>
	public void IncomingAttackJaeger()
	{
		if(m_enemy.BlockIncomingAttack())
		{
			m_player.m_attackFeedback.renderer.enabled = false;
			UpdateTextPopup(PopUpMessages.BLOCKED, Color.grey);
		}
	}
	
	/// <summary>
	/// A scratch is a weak hit that gives a small momentum gain; it adds no melee score and does
	/// not extend the combo.
	/// </summary>
	public void ScratchEnemy()
	{
        m_enemy.GotHitWeak(m_player.GetScratchDamage());
		
		m_player.GainMomentumSmall();

		UpdateEnemyHealthBar();

		m_player.ScratchHitEnemy();

        if(!IsOnFinisher())
            CheckForPhaseChange(false);
	}
	
	/// <summary>
	/// Turns the player's swipe into a side factor (+1 right, -1 left) and a vertical factor (+1
	/// up, -1 down). The side must share the sign of the enemy's horizontal direction, and the
	/// vertical must have the opposite sign of its vertical direction, or both must be zero. A side
	/// factor of 0 (AD_UP, AD_DOWN or an unlisted direction) never matches a side, so it never
	/// parries.
	/// </summary>
	public bool CheckForParry(com.sellaria.TELBELOR_Player.AttackDirection direction)
	{
		int parrySideFactor=0;
		int parryVerticalFactor=0;
		switch(direction)
		{
		case com.sellaria.TELBELOR_Player.AttackDirection.AD_RIGHT:
			parrySideFactor=1;
			parryVerticalFactor=0;
			break;
		case com.sellaria.TELBELOR_Player.AttackDirection.AD_RIGHT_UP:
			parrySideFactor=1;
			parryVerticalFactor=1;
			break;
		case com.sellaria.TELBELOR_Player.AttackDirection.AD_RIGHT_DOWN:
			parrySideFactor=1;
			parryVerticalFactor=-1;
			break;
		case com.sellaria.TELBELOR_Player.AttackDirection.AD_LEFT:
			parrySideFactor=-1;
			parryVerticalFactor=0;
			break;
		case com.sellaria.TELBELOR_Player.AttackDirection.AD_LEFT_UP:
			parrySideFactor=-1;
			parryVerticalFactor=1;
			break;
		case com.sellaria.TELBELOR_Player.AttackDirection.AD_LEFT_DOWN:
			parrySideFactor=-1;
			parryVerticalFactor=-1;
			break;
		case com.sellaria.TELBELOR_Player.AttackDirection.AD_UP:
			parrySideFactor=0;
			parryVerticalFactor=1;
			break;
		case com.sellaria.TELBELOR_Player.AttackDirection.AD_DOWN:
			parrySideFactor=0;
			parryVerticalFactor=-1;
			break;
		}
		
		float attackHorizontal = m_enemy.GetHitHorizontalDir();
		float attackVertical = m_enemy.GetHitVerticalDir();
		
		bool sideParry = false;
		bool verticalParry=false;
		
		if(parrySideFactor>0&&attackHorizontal>0||parrySideFactor<0&&attackHorizontal<0)
		{
			sideParry=true;
		}
		// For example, AD_RIGHT_UP (1, 1) matches an attack with horizontal > 0 and vertical < 0,
		// and AD_LEFT (-1, 0) matches horizontal < 0 with vertical exactly 0.
		if( (parryVerticalFactor>0 && attackVertical<0) || (parryVerticalFactor<0 && attackVertical>0) ||
		     (parryVerticalFactor==0 &&attackVertical==0) )
		{
			verticalParry=true;
		}
		
		// Even a matching direction fails outside the enemy's parry window, which is an animator
		// float above zero.
		if(sideParry && verticalParry && m_enemy.m_animator.GetFloat("CanBeParried") > 0.0f)
		{
			m_timesParriedAttack++;
			m_enemy.OnAttackParried();
			
			m_continuousParries ++;
			m_continuousEvades = 0;
			
			TELBELOR_GameManager.Instance.m_achievementManager.UpdateAchievement(EAchievementType.MasterDeflector, EAchievementEvent.DefaultEvent, 0, 0);
			
			return true;
		}

		return false;
	}

    /// <summary>
    /// Starting the charge time makes SlowDownController hold the charge slow-motion until it runs
    /// out; the enemy is stunned for the configured special stun time.
    /// </summary>
    public void HitSpecialReaction()
    {
        m_onSpecialOrWeaponAttack = true;
        
        m_specialAttackChargeTime = TELBELOR_GlobalConfig.Instance.m_specialAttackChargeTime;
        m_enemy.m_stunLength = TELBELOR_GlobalConfig.Instance.m_kaijuSpecialStunTime;
    }
    
    /// <summary>
    /// Breaks the enemy combo through animator flags and stuns the enemy for the configured weapon
    /// stun time.
    /// </summary>
    public void HitWeaponReaction()
    {
		m_enemy.m_animator.SetBool("BreakCombo", true);
		m_enemy.m_animator.SetBool("GotHitWeapon", true);
		
        m_onSpecialOrWeaponAttack = true;
        
        m_enemy.m_stunLength = TELBELOR_GlobalConfig.Instance.m_kaijuWeaponStunTime;
        
    }
    
	/// <summary>
	/// A kill takes precedence over a phase change. It records the finishing kind (weapon before
	/// special before heavy support) and queues the outro. Otherwise a phase change queues a
	/// transition and stops every running iTween, except when the airstrike caused it. Any
	/// exception from iTween.Stop is ignored.
	/// </summary>
	private void CheckForPhaseChange(bool attackFromHeavySupport)
	{
		//is the enemy dead?
		if(m_enemy.GetHealth() <= 0.0f)
		{
			if(m_player.GetIsWeaponAttack())
			{
				m_finishedWithWeapon = true;
			}
			else if(m_player.GetIsSpecialAttack())
			{
				m_finishedWithSpecial = true;
			}
			else if(attackFromHeavySupport)
			{
				m_finishedWithSupportHeavy = true;
				TELBELOR_GameManager.Instance.m_achievementManager.UpdateAchievement(EAchievementType.FriendsOnHighPlaces, EAchievementEvent.DefaultEvent, 0, 0);
			}
			
			m_queuedSequence = SequenceType.ST_OUTRO;

			return;
		}

		// different phase
		if(m_enemy.HasChangedPhase())
		{
			m_queuedSequence = SequenceType.ST_TRANSITION;

			if(!attackFromHeavySupport)
			{
				try
				{
					iTween.Stop();
				}
				catch (System.Exception)
				{
				}
			}
		}
	}
	
	
	//Sequence stuff
	private void PlaySequence(SequenceType type)
	{
		//reset camera
		if(m_camera != null)
		{
			// The camera is reset and then released, and Update's combat block stays off until
			// OnSequenceEnd creates a new one.
			m_camera.ResetPosition();
		}
		
		//unregister combat camera
		m_camera = null;
		
		// Both fighters are put back in place, frozen and detached from the old camera for the
		// whole sequence.
		if(m_player != null && m_enemy != null)
		{
			m_player.ResetPosition();
			
			m_player.EnableMovement(false);
			m_enemy.EnableMovement(false);
			
			m_player.UnregisterCombatCamera();
			m_enemy.UnregisterCombatCamera();
		}
		
		switch(type)
		{
		case SequenceType.ST_INTRO:
			{
				m_isIntroSequence = true;
				m_introSequence.Play();

				break;
			}
		case SequenceType.ST_TRANSITION:
			{
				// The transition index is the phase minus 2. A configured building destruction is
				// used only if that entry exists, is not NORMAL, and a random roll in [0,1] is at
				// or below the configured probability; otherwise the normal transition plays.
				int transitionType = m_currentPhase - 2;
				TransitionType preselected = TransitionType.NORMAL;
				
				if(m_TransitionTypes.Length > transitionType && m_TransitionTypes[transitionType] != 0 && UnityEngine.Random.Range(0.0f,1.0f) <= TELBELOR_GlobalConfig.Instance.m_buildingDestructionPossibility)
					preselected = m_TransitionTypes[transitionType];
				
				switch(preselected)
				{
				    case TransitionType.NORMAL:
				    {		
                        // Each transition sequencer is stopped before it plays, because the same
                        // one can be chosen for more than one phase change.
                        m_transitionNormalSequence.Stop();	                  
                        m_transitionNormalSequence.Play();
					    break;
				    }
				    
				    case TransitionType.LEFT_BUILDING:
				    {
                        m_transitionLeftDestructionSequence.Stop();
                        m_transitionLeftDestructionSequence.Play();
					    break;
				    }
				    case TransitionType.RIGHT_BUILDING:
				        m_transitionRightDestructionSequence.Stop();
				        m_transitionRightDestructionSequence.Play();
					    break;
				        
				    case TransitionType.BOTH_BUILDINGS:
                        // For both buildings, one side is picked with even odds.
                        if(UnityEngine.Random.Range(0.0f,1.0f) <= 0.5f)
                        {
                            m_transitionLeftDestructionSequence.Stop();
                            m_transitionLeftDestructionSequence.Play();
                        }
                        else
                        {
                            m_transitionRightDestructionSequence.Stop();
                            m_transitionRightDestructionSequence.Play();
                        }
						break;
				}
				break;
			}
		case SequenceType.ST_OUTRO:
			{
				// Victory reports the victory score and the player's remaining health ratio. The
				// finisher sequence plays when the finisher bar is full and the story does not
				// demand a simple death, or always on the last mission; otherwise the plain outro
				// plays.
				m_canPauseLevel = false;
				TELBELOR_GameManager.Instance.OnFightFinished(TELBELOR_GlobalConfig.Instance.GetVictoryScore(), m_player.GetRemainingHealthRatio());
				if((m_player.IsFinisherBarComplete()) && !TELBELOR_GameManager.Instance.MustPlaySimpleDeathInStory() || TELBELOR_GameManager.Instance.IsFinishingLastMission())
					m_finisherSequence.Play();
				else m_outroSequence.Play();

				break;
			}
		case SequenceType.ST_GAMEOVER:
			{
				// Pausing is disabled, then the profile counter for the current enemy type is
				// incremented and its highest fought category is raised to the current one if that
				// is higher.
				m_canPauseLevel = false;
				TELBELOR_GameManager.Instance.m_playerProfile.kaijuTypeVictory[(int)TELBELOR_GameManager.Instance.m_currentEnemytype]++;
				if(TELBELOR_GameManager.Instance.GetEnemyCategory() > TELBELOR_GameManager.Instance.m_playerProfile.kaijuMaxLevelFighted[(int)TELBELOR_GameManager.Instance.m_currentEnemytype])
					TELBELOR_GameManager.Instance.m_playerProfile.kaijuMaxLevelFighted[(int)TELBELOR_GameManager.Instance.m_currentEnemytype] = TELBELOR_GameManager.Instance.GetEnemyCategory();
				m_gameOverSequence.Play();
				break;
			}
		default:
			break;
		}
	}
	
	/// <summary>
	/// Unfreezes the fighters and gives both a fresh combat camera, then ends any long evade. In
	/// the tutorial it shows or hides tutorial and HUD elements by the tutorial's bound state while
	/// the enemy lives; outside the tutorial it starts the story tutorial while the enemy is at
	/// full health.
	/// </summary>
	private void OnSequenceEnd()
	{
		if(m_player != null && m_enemy != null)
		{
			m_player.EnableMovement(true);
			m_enemy.EnableMovement(true);
		
			//register new camera
			m_camera = new CombatCamera("MainCamera", m_enemy.transform, m_player.transform);
		
			m_player.RegisterCombatCamera(m_camera);
			m_enemy.RegisterCombatCamera(m_camera);

			m_player.OnEndLongEvade();			
		
			if(TELBELOR_GameManager.Instance.IsTutorial())
			{
				if(!TELBELOR_GameManager.Instance.IsTutorialBound() && m_enemy.m_health > 0.0f )
				{
					TELBELOR_GameManager.Instance.ShowTutorial( false, false );

					TELBELOR_GuiInstance.Instance.ShowHudElements();
				}
				else if( m_enemy.m_health > 0.0f )
				{
					TELBELOR_GuiInstance.Instance.HideHudForTutorial();
				}
			}
			else if(m_enemy.m_fullHealth == m_enemy.m_health)
			{
				TELBELOR_GameManager.Instance.StoryTutorialStartFight();
			}

			if(m_isIntroSequence)
			{
				// Pausing is enabled only at the end of the intro, not after a transition.
				m_canPauseLevel = true;
				m_isIntroSequence = false;
			}
		}
	}
	#endregion

	#region Hud

	/// <summary>
	/// During the finisher the bar and hit effect are frozen.
	/// </summary>
	public void UpdateEnemyHealthBar()
	{
        if(!IsOnFinisher())
        {
			m_enemyHitFxScript.OnHit();
            m_enemyHealthBar.sliderValue = m_enemy.GetHealth()/m_enemyMaxHealth;
        }
	}
	
	/// <summary>
	/// Localizes both labels with the message key, then recolours labels and background. Pure red
	/// and pure green are swapped for custom shades, and any other colour is used as given. Running
	/// tweens on the three objects are stopped before the coroutine restarts the animation.
	/// </summary>
	public void UpdateTextPopup(PopUpMessages message, Color color)
	{
		// update message
		string messageKey = "HUD_POPUP_" + message.ToString();
		m_popupMessageLoc[0].key = messageKey;
		m_popupMessageLoc[0].Localize();
		m_popupMessageLoc[1].key = messageKey;
		m_popupMessageLoc[1].Localize();
		
		//HACK changed color for real
		if(color == Color.red)
		{
			color = new Color(0.824f,0.29f,0);
		}
		else if(color == Color.green)
		{
			color = new Color(0.275f,0.588f,0.043f);
		}
		
		// update color
		m_popupMessageLbl[0].color = color;
		m_popupMessageLbl[1].color = color;
		m_popupMessageBg.color = color;
		
		// stop animation to set it again
		if(m_popupMessageLbl[0].gameObject != null)
			iTween.Stop(m_popupMessageLbl[0].gameObject);
		if(m_popupMessageLbl[1].gameObject != null)
			iTween.Stop(m_popupMessageLbl[1].gameObject);		
		if(m_popupMessageBg.gameObject != null)
			iTween.Stop(m_popupMessageBg.gameObject);
		
		StartCoroutine(_waitAndUpdatePopUp());
	}
	
	/// <summary>
	/// Yields once before restarting, then resets the alphas and starts one-second fades to zero.
	/// The front label grows from zero to its stored scale in 0.1 s, the back label grows 1.5 times
	/// over 5 s, and the background scales out with an overshoot ease.
	/// </summary>
	private IEnumerator _waitAndUpdatePopUp()
	{
		yield return new WaitForSeconds(0.0f);
		m_popupMessageLbl[0].GetComponent<TweenAlpha>().alpha = 1f;
		m_popupMessageLbl[1].GetComponent<TweenAlpha>().alpha = 0.2f;
		m_popupMessageBg.GetComponent<TweenAlpha>().alpha = 0.9f;
		
		// reset alpha and scale of labels and bg
		TweenAlpha.Begin(m_popupMessageLbl[0].gameObject,1,0);
		TweenAlpha.Begin(m_popupMessageLbl[1].gameObject,1,0);
		TweenAlpha.Begin(m_popupMessageBg.gameObject,1,0);
		m_popupMessageLbl[0].transform.localScale = TELBELOR_GameManager.s_scaleZero;
		iTween.ScaleTo(m_popupMessageLbl[0].gameObject, m_popupInitialScale[0], 0.1f);
		m_popupMessageLbl[1].transform.localScale = m_popupInitialScale[1];
		iTween.ScaleBy(m_popupMessageLbl[1].gameObject, Vector3.one*1.5f, 5);
		m_popupMessageBg.transform.localScale = Vector3.one;
		iTween.ScaleBy(m_popupMessageBg.gameObject, iTween.Hash("x",700.0f,"y",150.0f,"time", 0.5f, "easetype",iTween.EaseType.easeOutBack ));
	}

	/// <summary>
	/// Ammo is shown as the player's raw ammo count.
	/// </summary>
	public void UpdatePlayerAmmoLbl()
	{
		m_weaponAmmoLbl.text = m_player.m_ammoAmount.ToString();
	}

	/// <summary>
	/// Hides the loaded weapon sprite; Update shows it again when the reload bar fills.
	/// </summary>
	public void DisableWeaponFullObj()
	{
		m_fullWeaponReloadObj.SetActive(false);
	}
	#endregion
	
	#region Player_Buttons
	/// <summary>
	/// The input handlers below pass straight to the player.
	/// </summary>
	public void OnBlockClicked()
	{	
		m_player.OnBlock();
	}
	
	public void OnBlockReleased()
	{
		m_player.OnBlockReleased();
	}
	
	public void OnEvadeRightClicked()
	{
		m_player.OnEvadeRight();
	}
	
	public void OnEvadeLeftClicked()
	{
		m_player.OnEvadeLeft();
	}
	
	/// <summary>
	/// The click is ignored if input is blocked, there is no weapon or ammo, the reload is
	/// unfinished, or a weapon attack is already queued. The &amp;&amp; binds the last two checks
	/// into one condition.
	/// </summary>
	public void OnWeaponAttackClicked()
	{
		if(m_player.IsInputBlocked() || !m_player.m_hasWeapon || m_player.m_ammoAmount == 0 || m_player.m_reloadProgress < m_player.m_reloadTotalTime || m_player.m_queuedAttack != null && m_player.m_queuedAttack.type == TELBELOR_Player.AttackType.WEAPON)
		{
			return;
		}
		
		TELBELOR_GameManager.Instance.StoryIgnoreTutorialWeapon();
		m_player.OnWeaponAttack(false);
	}
	
	/// <summary>
	/// Disabling the button here pairs with Update, which re-enables it when the reload bar is full
	/// again.
	/// </summary>
	public void OnStartWeaponAttack()
	{
        m_timesWeaponAttackUsed ++;
		
        m_weaponBtn.isEnabled = false;
        TELBELOR_GameManager.Instance.m_achievementManager.UpdateAchievement(EAchievementType.RangedExecutioner, EAchievementEvent.DefaultEvent, 0, 0);
	}
	
	/// <summary>
	/// Needs at least one full bar of momentum and no special attack already queued. The passed
	/// effect objects are stored for UpdateSpecialTapEffect, OnStartSpecialAttack and
	/// EndSpecialTapEffect, so this must run before them.
	/// </summary>
	public void OnSpecialAttackClicked(GameObject tapEffect, GameObject frontTapEffect, GameObject tapEffectHalf, GameObject frontTapEffectFull, GameObject TapEffectText, GameObject TapEffectBase, UILabel PowerText)
	{
		
		if(m_player.IsInputBlocked() || m_player.GetCurrentMomentum() < TELBELOR_GlobalConfig.Instance.m_momentumConversionFactor || m_player.m_queuedAttack != null && m_player.m_queuedAttack.type == TELBELOR_Player.AttackType.SPECIAL)
		{
			return;
		}
		
		m_player.OnSpecialAttack(false);
		
		// save the objects for update calls
		m_specialTapEffectHalf = tapEffectHalf;
		m_specialFrontTapEffect = frontTapEffect;
		// Stored before any growth so the effect can be reset to this size later.
		m_specialFrontTapEffectSize = frontTapEffect.transform.localScale;
		m_specialFrontTapEffectFull = frontTapEffectFull;
		m_specialTapEffectText = TapEffectText;
		m_specialTapEffectBase = TapEffectBase;
		m_specialPowerText = PowerText;

		m_specialTapEffectHalf.transform.localScale = m_specialFrontTapEffectSize;

	}
	
	/// <summary>
	/// Shows the tap UI at full alpha and "100%", hides the loaded-special sprite and counts the
	/// use. In single-level mode an analytics event is sent, named from the enemy base name, the
	/// category and the player base name.
	/// </summary>
	public void OnStartSpecialAttack()
	{
		m_specialTapEffectText.SetActive(true);
		m_specialFrontTapEffect.GetComponent<TweenAlpha>().alpha = 1;
		m_specialTapEffectBase.GetComponent<TweenAlpha>().alpha = 1;
		m_timesSpecialAttackUsed ++;
        m_fullMomentumObj.SetActive(false);
		
		m_specialPowerText.text = "100%";
		
		TELBELOR_GameManager.Instance.m_achievementManager.UpdateAchievement(EAchievementType.AbsoluteBrawler, EAchievementEvent.DefaultEvent, 0, 0);
		
		if(RalletecMobileAnalyticsManager.getInstance() != null && TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.SingleLevelMode)
		{
			string eventName = "Custom_" + TELBELOR_GameManager.Instance.GetEnemyBaseName(TELBELOR_GameManager.Instance.GetSingleLevelEnemyType())
				+ "-Cat" + TELBELOR_GameManager.Instance.GetEnemyCategory() + "_" + TELBELOR_GameManager.Instance.GetPlayerBaseName(TELBELOR_GameManager.Instance.GetSelectedPlayer()) + "_Special";

			RalletecMobileAnalyticsManager.getInstance().SendEvent(eventName, "Successful", null, null, null);
		}
	}

    /// <summary>
    /// Shows the loaded-special sprite and plays the charged effect on it.
    /// </summary>
    public void EnableMomentumBtn()
    {
        m_fullMomentumObj.SetActive(true);
		TELBELOR_FXManager.Instance.OnSpecialAttackCharged(m_fullMomentumObj);
    }

    /// <summary>
    /// Hiding the loaded sprite also zeroes the combo count.
    /// </summary>
    public void DisableMomentumBtn()
    {
        m_fullMomentumObj.SetActive(false);
        m_continuousCombo = 0;
    }
	#endregion

	#region PauseAndKaiju

	/// <summary>
	/// Only the flag is toggled; this class then skips slowdown, repair and airstrike updates,
	/// while other code decides what pausing does to time.
	/// </summary>
	public void SwitchPause()
	{
		m_isPaused = !m_isPaused;
	}

	public void SetBlockPlayerInput( bool block )
	{
		m_player.SetInputBlocked( block );
	}

	public bool IsPaused()
	{
		return m_isPaused;
	}

	public Vector3 GetEnemyPosition()
	{
		return m_enemy.transform.position;
	}

	public Vector3 GetPlayerEndPosition()
	{
		return m_player.m_longEvadeEndPosition;	
	}

	/// <summary>
	/// Puts the enemy in its open state and leaves 0.3 s of slowdown for SlowDownController to ease
	/// back to normal speed.
	/// </summary>
	public void StopSlow()
	{
		m_enemy.GoToOpenState();
		m_slowTime = 0.3f;
	}

	public void EnemyToOpenState()
	{
		m_enemy.GoToOpenState();
	}
	#endregion

	#region Controller

	/// <summary>
	/// Has three modes. While special charge time remains, it holds the charge slow and, on expiry,
	/// restores normal speed, ends the charge and closes the tap effect. During a special's last
	/// hit it applies that slow. Otherwise, the evade slowdown holds the deepest slow in its first
	/// half, then eases toward 1.
	/// </summary>
	public void SlowDownController()
	{
		if(m_isPaused)
		{
			return;
		}
		
		// Dividing by the current time scale turns scaled frame time back into roughly real time:
		// at scale 0.25, a 0.004 s scaled frame counts as 0.016 s.
		float delta = Time.deltaTime/m_currentSlow;
		
		if(m_specialAttackChargeTime > 0.0f)
		{
			m_specialAttackChargeTime -= delta;
			float timeScale = TELBELOR_GlobalConfig.Instance.m_specialAttackChargeSlow;
			if(m_specialAttackChargeTime <= 0.0f)
			{
				timeScale = 1.0f;
				m_slowTime = 0.0f;
				m_player.EndSpecialAttackCharge();
				EndSpecialTapEffect();
			}
			
			Time.timeScale = timeScale;
			m_currentSlow = timeScale;

			return;
		}else if(m_player.IsLastHitSpecialSlow())
		{
			// In this mode neither m_currentSlow nor m_slowTime changes, so the evade easing
			// resumes from where it was.
			Time.timeScale = TELBELOR_GlobalConfig.Instance.m_specialAttackLastHitSlow;
		}else{
		
			float newSlow = m_currentSlow;
			
			float halfMax = TELBELOR_GlobalConfig.Instance.m_slowLengthAfterEvade * 0.5f;
			float halfMin = TELBELOR_GlobalConfig.Instance.m_maxSlowAfterEvade; 
			
			// The deepest slow is held while more than half of the configured evade slow length
			// remains.
			if(m_slowTime > halfMax)
			{
				newSlow = halfMin;
			}
			else if(m_slowTime > 0.0f)
			{
				
				// Closes the gap to normal speed in proportion to delta over the time left. From
				// 0.2 with 0.5 s left and a 0.05 s delta, the result is 0.2 + 0.1 × 0.8 = 0.28.
				newSlow = m_currentSlow + delta/m_slowTime * (1.0f-m_currentSlow);
				
				newSlow = Mathf.Clamp(newSlow, 0.0f, 1.0f);
			}
			else
			{
				// Once the slow time is used up, the scale returns to 1 and the player's last-hit
				// stop is cancelled.
				newSlow = 1.0f;
				m_player.CancelStoppedLastHit();
			}
			
			Time.timeScale = newSlow;
			m_currentSlow = newSlow;
			m_slowTime -= delta;
		}
	}
	
	/// <summary>
	/// The parry window counts as ended below 0.5, while CheckForParry accepts any value above 0,
	/// so values between 0 and 0.5 count as both.
	/// </summary>
	public bool EnemyEndedParryTime()
	{
		return m_enemy.m_animator.GetFloat("CanBeParried") < 0.5f;
	}
	
	/// <summary>
	/// Plays the parry sound and animation, and starts the slowdown only if the parried attack was
	/// the last one in the enemy combo.
	/// </summary>
	public void EnemyParryAnimation()
	{
		m_enemy.PlayParrySound();
		
		m_enemy.m_animator.SetBool("AttackParried", true);
		// slow motion only on combos
		if(m_enemy.m_remainingAttacksInCombo == 0 )
		{
			m_player.StoppedLastHit();
			
			m_slowTime = TELBELOR_GlobalConfig.Instance.m_slowLengthAfterEvade;
		}
		
	}

	public void EnemyCancelSlowDown()
	{
		m_enemy.CancelSlowDown();
	}

	public float GetTimeElapsedSinceFightStarted()
	{
		return m_timeElapsedInFight;
	}

	public float GetTimeWithMaxMomentum()
	{
		return m_maxTimeWithMaxMomentum;
	}

	/// <summary>
	/// Call this when a momentum run ends; it keeps the longest run and starts the current one from
	/// zero.
	/// </summary>
	public void ResetTimeWithMaxMomentum()
	{
		if(m_currentTimeWithMaxMomentum > m_maxTimeWithMaxMomentum)
		{
			m_maxTimeWithMaxMomentum =  m_currentTimeWithMaxMomentum;
		}
		m_currentTimeWithMaxMomentum = 0.0f;
	}

	public int GetTimesEvaded()
	{
		return m_timesEvaded;
	}

	public int GetTimesBlocked()
	{
		return m_timesBlockedAttack;
	}

	public int GetTimesParriedAttack()
	{
		return m_timesParriedAttack;
	}
	public int GetTimesCounterAttacked()
	{
		return m_timesCounterAttacked;
	}

	public int GetTimesSpecialAttackUsed()
	{
		return m_timesSpecialAttackUsed;
	}
	
	public int GetTimesWeaponAttackUsed()
	{
		return m_timesWeaponAttackUsed;
	}

	public int GetTimesHeavySupportUsed()
	{
		return m_timesHeavySupportUsed;
	}

	/// <summary>
	/// Direction slots 0 and 9 are not required.
	/// </summary>
	public bool PlayerDidAllAttackMoves()
	{
		for(int i=1; i< 9; i++)
		{
			if( !m_usedAttackDirection[i] )
			{
				return false;
			}
		}
		return true;
	}

	public bool PlayerHasEvadedBothSides()
	{
		if(m_hasEvadedAttackLeft && m_hasEvadedAttackRight)
		{
			return true;
		}
		return false;
	}

	public bool FinishedWithSpecial()
	{
		return m_finishedWithSpecial;
	}

	public bool FinishedWithWeapon()
	{
		return m_finishedWithWeapon;
	}
	
	public bool FinishedWithHeavySupport()
	{
		return m_finishedWithSupportHeavy;
	}

	public bool GetIsUsingAnySupportItem()
	{
		if(m_equippedSupportShield || m_equippedSupportRepair || m_equippedSupportIntel || m_equippedSupportHeavy || m_equippedSupportAttack)
		{
			return true;
		}
		return false;
	}
	public bool GetUsedAttackDrones()
	{
		return m_equippedSupportAttack;
	}

	public bool GetUsedHeavySupport()
	{
		return m_equippedSupportHeavy;
	}

	public bool GetUsedRepairBots()
	{
		return m_equippedSupportRepair;
	}
	
	/// <summary>
	/// Damaged means below the max recorded at registration.
	/// </summary>
	public bool WasPlayerDamaged()
	{
		if(m_player.m_health >= m_playerMaxHealth)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Remaining health as a percentage of the registered max: 750 of 1000 gives 75.
	/// </summary>
	public float GetPlayerHealthLeftFactor()
	{
		return 100*(m_player.m_health/m_playerMaxHealth);
	}

	public bool WasPlayerHitBySpecialAttack()
	{
		return m_playerHitBySpecialAttack;
	}

	/// <summary>
	/// The HUD bars are looked up before the equip checks because unequipped ones are hidden. An
	/// item counts as equipped only when it is equipped and its amount is above zero. The heavy
	/// support beacon is used up here, at fight start, not when it fires.
	/// </summary>
	public void RegisterSupportItemsEquipped()
	{
		// check which ones are equiped
		GameObject shieldBar = GameObject.Find("DefensePBar");
		m_shieldOnHUD = shieldBar.GetComponent<UISlider>();
		// repair
		GameObject repairBar = GameObject.Find("NanoBots_Bar");
		m_healthRepairOnHUD = repairBar.GetComponent<UISlider>();
		// heavy support
		m_supportHeavyOnHUD = GameObject.Find("Sprite_AirStrike");
		
		if(TELBELOR_GameManager.Instance.IsSupportItemEquipped(TELBELOR_GameManager.SupportItemType.Shield) && TELBELOR_GameManager.Instance.GetSupportItemAmount(TELBELOR_GameManager.SupportItemType.Shield) > 0)
		{
			m_equippedSupportShield = true;
			m_shieldDamageAbsorptionLeft = TELBELOR_GameManager.Instance.GetSupportItemAmount(TELBELOR_GameManager.SupportItemType.Shield);
			// The shield bar shows the fractional part of the amount: 2.3 shows 0.3, and a whole
			// number such as 2.0 shows a full bar.
			float sliderp = m_shieldDamageAbsorptionLeft - (int)m_shieldDamageAbsorptionLeft;
			if(sliderp <= 0)
			{
				m_shieldOnHUD.sliderValue = 1.0f;
			}
			else
			{
				m_shieldOnHUD.sliderValue = sliderp;
			}
		}
		else
		{
			shieldBar.SetActive(false);
		}
		
		if(TELBELOR_GameManager.Instance.IsSupportItemEquipped(TELBELOR_GameManager.SupportItemType.RepairNanoBots) && TELBELOR_GameManager.Instance.GetSupportItemAmount(TELBELOR_GameManager.SupportItemType.RepairNanoBots) > 0)
		{
			m_equippedSupportRepair = true;
			
			m_healthRepairFx = m_healthRepairOnHUD.GetComponentInChildren<ParticleSystem>();
			
			m_healthRepairLeft = TELBELOR_GameManager.Instance.GetSupportItemAmount(TELBELOR_GameManager.SupportItemType.RepairNanoBots);
			
			m_totalNanoBotsLeft = m_healthRepairLeft;
			
			if(m_healthRepairLeft > 12)
			{
				m_healthRepairLeft = 12;
			}
			
			// Dots count the whole units beyond the one on the bar. An amount of 3.0 gives a full
			// bar and 2 dots, 3.4 gives 0.4 and 3 dots, and the cap of 12 gives at most 11 dots.
			float sliderp = m_healthRepairLeft - (int)m_healthRepairLeft;
			int dotsToActivate = 0;
			
			if(sliderp <= 0.0f )
			{
				m_healthRepairOnHUD.sliderValue = 1.0f;
				dotsToActivate = (int)m_healthRepairLeft-1;
			}
			else
			{
				m_healthRepairOnHUD.sliderValue = sliderp;
				dotsToActivate = (int)m_healthRepairLeft;
			}
			
			for(int i=0; i < dotsToActivate; i++ )
			{
				TELBELOR_GuiInstance.Instance.m_nanoBotsDots[i].SetActive(true);
			}
		}
		else
		{   
			repairBar.SetActive(false);
		}
		if(TELBELOR_GameManager.Instance.IsSupportItemEquipped(TELBELOR_GameManager.SupportItemType.HeavySupportBeacons) && TELBELOR_GameManager.Instance.GetSupportItemAmount(TELBELOR_GameManager.SupportItemType.HeavySupportBeacons) > 0)
		{
			m_equippedSupportHeavy = true;
			m_supportHeavyTimeToFire = TELBELOR_GlobalConfig.Instance.GetHeavySupportTime();
			
			// The stored beacon count drops by one at fight start.
			TELBELOR_GameManager.Instance.UpdateSupportItemCount(TELBELOR_GameManager.SupportItemType.HeavySupportBeacons, -1);
		}
		else
		{
			m_supportHeavyOnHUD.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Absorption capacity is start health times the shield left, and only damage above it is
	/// returned. The shield is reduced by the full damage over start health. With 1000 start health
	/// and 0.5 left, 200 damage returns 0 and leaves 0.3.
	/// </summary>
	public float GetSupportItemEffectAbsorbDamage(float damageToAbsorb)
	{
		if(m_equippedSupportShield)
		{
			if(m_shieldDamageAbsorptionLeft > 0)
			{
				float damageAbsorptionLeft = m_player.m_startHealth * m_shieldDamageAbsorptionLeft;
				float damageLeft = Mathf.Clamp(damageToAbsorb - damageAbsorptionLeft, 0, damageToAbsorb);
				float shieldDepleted = damageToAbsorb/m_player.m_startHealth;
				m_shieldDamageAbsorptionLeft -= shieldDepleted;
				TELBELOR_GameManager.Instance.UpdateSupportItemCount(TELBELOR_GameManager.SupportItemType.Shield, -shieldDepleted);
				
				// The bar shows the fraction left, as in registration.
				m_shieldOnHUD.sliderValue = m_shieldDamageAbsorptionLeft-(int)m_shieldDamageAbsorptionLeft;
				
				return damageLeft;
			}
			
		}
		return damageToAbsorb;
	}
	
	/// <summary>
	/// With intel equipped, the configured weakness time bonus is returned; otherwise 0.
	/// </summary>
	public float GetSupportItemEffectWeakness()
	{
		if(m_equippedSupportIntel)
		{
			return TELBELOR_GlobalConfig.Instance.GetIntelWeaknessTimeBonus();
		}
		return 0;
	}
	
	/// <summary>
	/// Heals in one-second bursts while repair remains and the player is below start health. A
	/// burst records the start time, the health and the pool in health points, then heals linearly
	/// at the configured rate. After one second the start time is zeroed, so the next frame begins
	/// a new burst from current health; any hit zeroes it too.
	/// </summary>
	private void UpdateSupportItemEffectRepair()
	{
		if(m_equippedSupportRepair && m_healthRepairLeft > 0 && m_player.GetHealth() < m_player.m_startHealth)
		{
			if(m_healthRepairStartTime <= 0)
			{
				m_healthRepairStartTime = Time.time;
				m_healthBeforeRepair = m_player.GetHealth();
				m_healthInitialRepairLeft = m_healthRepairLeft * m_player.m_startHealth;
			}
			
			int prevHealthToBeUsed = (int)m_healthRepairLeft; 
			
			float delta = Time.time - m_healthRepairStartTime;
			if(delta <= 1.0f)
			{		
				float healthGained = TELBELOR_GlobalConfig.Instance.GetNanoBotsPartialRepair() * delta;
				float healthNow = m_healthBeforeRepair + healthGained;
				
				// The pool drops by health healed over start health: at 50 per second, 1000 start
				// health and 2.0 left, half a second leaves (2000 − 25)/1000 = 1.975.
				m_healthRepairLeft = (m_healthInitialRepairLeft - healthGained)/ m_player.m_startHealth;
				
				
				// Above the cap of 12, the stored count is the uncapped total minus what has been
				// spent from the 12, so a total of 15 with 11.9 left stores 14.9.
				float healthLeft = m_totalNanoBotsLeft > 12 ? m_totalNanoBotsLeft - (12.0f - m_healthRepairLeft): m_healthRepairLeft;
				TELBELOR_GameManager.Instance.SetSupportItemCount(TELBELOR_GameManager.SupportItemType.RepairNanoBots, healthLeft);
				
				m_player.SetHealth(healthNow);
				m_playerHealthBar.sliderValue = m_player.GetHealth()/m_playerMaxHealth;
			}
			else
			{
				m_healthRepairStartTime = 0.0f;
			}
			
			int healthToUse = (int)m_healthRepairLeft;
			
			m_healthRepairOnHUD.sliderValue = m_healthRepairLeft-healthToUse;
			// A dot is switched off when the whole part drops, except while the pool started at
			// 12, where that dot index is not shown.
			if(healthToUse < prevHealthToBeUsed && prevHealthToBeUsed < 12 )
			{
				TELBELOR_GuiInstance.Instance.m_nanoBotsDots[prevHealthToBeUsed-1].SetActive(false);
			}
			
			// The particles start as soon as they are not playing, and stop once the pool is empty
			// or health is full.
			if(!m_healthRepairFx.isPlaying)
			{
				m_healthRepairFx.Play(true);
				m_playerHealingFx.Play(true);
			}
			else if(m_healthRepairLeft <= 0 || m_player.GetHealth() >= m_player.m_startHealth)
			{
				m_healthRepairFx.Stop(true);
				m_playerHealingFx.Stop(true);
			}
			
		}
	}
	
	/// <summary>
	/// Time accumulates with scaled time. When it reaches the interval, the airstrike child under
	/// the enemy spawner is shown and animated, the enemy takes heavy support damage, the use is
	/// counted and the timer restarts.
	/// </summary>
	private void UpdateSupportItemEffectHeavy()
	{
		if(m_equippedSupportHeavy)
		{
			if(m_supportHeavyTimeCurrent >= m_supportHeavyTimeToFire)
			{
				//call airstrike
				m_spawnPrefab = m_spawnerEnemy.transform.Find("F22_Flying_Cam").gameObject;
				if(m_spawnPrefab != null)
				{
					m_spawnPrefab.SetActive(true);
					m_spawnPrefab.GetComponentInChildren<Animation>().Play();
					
				}
				HitEnemySupportAttack(m_player.GetSupportItemAttackDamage(TELBELOR_GameManager.SupportItemType.HeavySupportBeacons), true);
				
				m_timesHeavySupportUsed++;
				m_supportHeavyTimeCurrent = 0;
			}
			else
			{
				m_supportHeavyTimeCurrent += Time.deltaTime;
			}
		}
	}

	/// <summary>
	/// Set by the special and weapon hit reactions and cleared only by EndSpecialOrWeaponAttack.
	/// </summary>
	public bool IsOnSpecialOrWeaponAttack()
	{
		return m_onSpecialOrWeaponAttack;
	}
	
	public void EndSpecialOrWeaponAttack()
	{
		m_onSpecialOrWeaponAttack = false;
	}
	
	public bool OnSpecialAttackChargeTime()
	{
		return m_specialAttackChargeTime > 0.0f;
	}
	
	/// <summary>
	/// Tap progress is taps over the configured maximum, clamped to [0,1]. Once it is full, the
	/// front effect is swapped for the full one and the text is cleared. Before that, the front
	/// effect grows up to double size and the text shows 100 × (1 + progress × max extra damage).
	/// With 10 of 20 taps and an extra of 1, it shows 150%.
	/// </summary>
	public void UpdateSpecialTapEffect(int taps)
	{
		float tapPercent = (float)taps/(float)TELBELOR_GlobalConfig.Instance.m_specialAttackMaxTaps;
		tapPercent = Mathf.Clamp(tapPercent, 0, 1);
		
		if(tapPercent >= 1 && m_specialFrontTapEffectFull.GetComponent<TweenAlpha>().alpha <= 0)
		{
			m_specialFrontTapEffect.GetComponent<TweenAlpha>().alpha = 0;
			m_specialFrontTapEffectFull.GetComponent<TweenAlpha>().alpha = 1;
			m_specialPowerText.text = string.Empty;
		}
		else
		{
			m_specialFrontTapEffect.transform.localScale = m_specialFrontTapEffectSize + m_specialFrontTapEffectSize * tapPercent;
			
			// calclualte damage
			
			float multiplier = 1+ tapPercent * TELBELOR_GlobalConfig.Instance.m_specialAttackMaxExtraDamage;
			
			float damage = multiplier*100;
			m_specialPowerText.text = ((int)damage).ToString() + "%";
		}
	}
	
	/// <summary>
	/// A full charge plays the full effect's particles and fades it. Otherwise the half effect is
	/// placed slightly larger than the front effect, shown, burst and faded. Both paths reset the
	/// front effect's size, fade the base and clear the text.
	/// </summary>
	private void EndSpecialTapEffect()
	{
		if(m_specialFrontTapEffectFull.GetComponent<TweenAlpha>().alpha >= 1)
		{
			m_specialFrontTapEffectFull.GetComponentInChildren<ParticleSystem>().Play(true);
			TweenAlpha.Begin(m_specialFrontTapEffectFull, 1, 0f);
		}
		else
		{
			//shrink
			m_specialTapEffectHalf.transform.localScale = m_specialFrontTapEffect.transform.localScale + new Vector3(10.0f,10.0f,10.0f);	
			m_specialFrontTapEffect.GetComponent<TweenAlpha>().alpha = 0;
			m_specialTapEffectHalf.GetComponent<TweenAlpha>().alpha = 1;
			m_specialTapEffectHalf.GetComponentInChildren<ParticleSystem>().Play(true);
			TweenAlpha.Begin(m_specialTapEffectHalf,1,0);
		}
		
		m_specialFrontTapEffect.transform.localScale = m_specialFrontTapEffectSize;
		TweenAlpha.Begin(m_specialTapEffectBase, 1, 0f);
		m_specialTapEffectText.SetActive(false);
		m_specialPowerText.text = string.Empty;
	}
	
	public int GetContinuousParries()
	{
		return m_continuousParries;
	}
	
	public int GetContinuousEvades()
	{
		return m_continuousEvades;
	}
	
	public int GetContinuousCombo()
	{
		return m_continuousCombo;
	}
	
	public void ResetContinuousParries()
	{
		m_continuousParries = 0;
	}

	public void ResetContinuousEvades()
	{
		m_continuousEvades = 0;
	}
	
	public void BreakEnemyCombo()
	{
        m_enemy.m_animator.SetBool("BreakComboBlend",true);
	}
	
	public void ActiveBackLight()
	{
		m_backLight.SetActive(true);
		m_frontLight.SetActive(false);
	}
	
	public void ActiveFrontLight()
	{
	
		m_backLight.SetActive(false);
		m_frontLight.SetActive(true);
	}
	
	public void ActiveBothLight(bool active){
	
		m_backLight.SetActive(active);
		m_frontLight.SetActive(active);
	}
	
	/// <summary>
	/// Disables every renderer under the enemy, trails included.
	/// </summary>
	public void HideEnemy()
	{
		Renderer[] rend = m_enemy.GetComponentsInChildren<Renderer>();
		foreach (Renderer child in rend)
		{
			child.enabled = false;
		}
	}

	/// <summary>
	/// Re-enables the enemy's renderers but leaves trail renderers off.
	/// </summary>
	public void ShowEnemy()
	{
		Renderer[] rend = m_enemy.GetComponentsInChildren<Renderer>();
		foreach (Renderer child in rend)
		{
			if (child.GetType() != typeof (TrailRenderer))
			{
				child.enabled = true;
			}
		}
	}

	/// <summary>
	/// The finisher is running exactly while its timer is positive, which Update counts down.
	/// </summary>
	public bool IsOnFinisher()
	{
		return m_finisherTimer > 0;
	}

	/// <summary>
	/// Unblocks attacks before forcing the swipe, then hides the tutorial prompt.
	/// </summary>
	public void ForceSwipe(TELBELOR_Player.AttackDirection dir)
	{
		SetBlockAttacks(false);
		m_player.OnAttack(dir, false, true);

		TELBELOR_GameManager.Instance.HideTutorial();
	}

	/// <summary>
	/// Sets momentum to exactly one full bar, the minimum a special attack needs.
	/// </summary>
	public void FillSpecial()
	{
		m_player.m_currentMomentum = TELBELOR_GlobalConfig.Instance.m_momentumConversionFactor;
	}

	public void SetBlockAttacks(bool value)
	{
		m_player.SetBlockAttacks(value);
	}

	/// <summary>
	/// Cuts the remaining finisher time to at most half a second; a shorter remaining time is left
	/// unchanged.
	/// </summary>
	public void EndFinisher()
	{
		if(m_finisherTimer > 0.5f)
		{
			m_finisherTimer = 0.5f;
		}
	}

	/// <summary>
	/// Half the player's health percent plus 50 minus half the enemy's health percent, with the
	/// player measured against start health times the game manager's ratio. A player at 80% and an
	/// enemy at 20% give 40 + 50 − 10 = 80.
	/// </summary>
	public float GetFightSkillFactor()
	{
	
		float startHealth = m_player.m_startHealth * TELBELOR_GameManager.Instance.GetPlayerHealthRatio();
		
		float playerHealthFactor = m_player.GetHealth()*100/startHealth/2;
		float enemyHealthFactor	 = m_enemy.m_health*100/m_enemyMaxHealth/2;
		
		float totalFightSkillFactor =	playerHealthFactor + 50 - enemyHealthFactor;
		
		return totalFightSkillFactor;
	}

	#endregion
	
	/// <summary>
	/// Pausing or resuming the app clicks the pause collider when the level is unpaused, pausable
	/// and taking input; pauseStatus is not read.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		if(!IsPaused() && m_canPauseLevel && !m_player.IsInputBlocked())
		{
			TELBELOR_GuiInstance.Instance.m_pauseCollider.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Drops every cached reference and the singleton, so Instance returns null after this level is
	/// destroyed.
	/// </summary>
	void OnDestroy()
	{
		m_player = null;
		m_enemy =  null;
		m_camera = null;
		m_introSequence = null;
		m_transitionNormalSequence = null;
		m_transitionLeftDestructionSequence = null;
		m_transitionRightDestructionSequence = null;
		m_outroSequence = null;
		m_gameOverSequence = null;
		m_finisherSequence = null;
		m_spawnPrefab = null;
		m_spawnerEnemy = null;
		m_playerHitFxScript = null;
		m_enemyHitFxScript = null;
		m_fullMomentumObj= null;
		m_momentumBar = null;
		m_momentumBtn = null;
		m_weaponReloadBar = null;
		m_weaponBtn = null;
		m_weaponAmmoLbl = null;
		m_fullWeaponReloadObj = null;
		m_playerHealthBar = null;
		m_playerHealingFx = null;
		m_enemyHealthBar = null;
		m_popupMessage = null;
		m_popupMessageBg = null;
		m_popupMessageLbl = null;
		m_popupMessageLoc = null;
		m_shieldOnHUD = null;
		m_healthRepairOnHUD = null;
		m_healthRepairFx = null;
		m_supportHeavyOnHUD = null;
		m_specialTapEffectText = null;
		m_specialTapEffectBase = null;
		m_specialTapEffectHalf = null;
		m_specialFrontTapEffect = null;
		m_specialFrontTapEffectFull = null;
		m_specialPowerText = null;
		m_backLight = null;
		m_frontLight = null;
		m_instance = null;
	}
}
