/*
 * Drives the player fighter in a one-on-one fight: it turns swipe, tap and button input into
 * attacks, parries, blocks and evades, computes damage and momentum, and plays sounds and hit
 * effects. Input handlers never switch animation states directly; they either set
 * m_stateManager.m_nextState or store a QueuedAttack, and Update replays that queue each frame
 * through the same handlers with isQueued true until the current state allows the change. Start
 * must run first: it finds scene objects, builds the state manager, computes stats from the
 * profile, loads weapons and registers with the level and FX singletons. Animation-driven
 * callbacks such as IncomingAttackJaeger, HitKaiju and OnAttackFinished then arm and consume one
 * hit at a time through m_activeHitDamage.
 */
using System;
using UnityEngine;

namespace com.sellaria {
    /// <summary>
    /// Player related to Jaeger aka SPARTAN
    /// </summary>
    public class TELBELOR_Player : MonoBehaviour, IInputListener {
        /// <summary>
        /// Random clip list plus volume for one sound event; the Play methods pick a clip with an
        /// integer Random.Range, whose upper bound is exclusive, so the index stays inside the
        /// array.
        /// </summary>
        [Serializable]
        public class SoundConfig {
            public AudioClip[] audio;
            public float volume = 1;
        }

        /// <summary>
        /// Side the fighter stands on, copied from the combat camera in RegisterCombatCamera;
        /// SetAttackWeaponCamara turns on the weapon camera of the opposite letter for each side.
        /// </summary>
        public enum CombatPosition {
            CP_RIGHT,
            CP_LEFT
        }

        /// <summary>
        /// The explicit values 1 to 9 matter: OnAttack casts a direction to int to index
        /// TELBELOR_LevelManager.m_usedAttackDirection, so renumbering would mark different slots.
        /// </summary>
        [HideInInspector]
        public enum AttackDirection {
            AD_LEFT_DOWN = 1,
            AD_LEFT = 2,
            AD_LEFT_UP = 3,
            AD_RIGHT_DOWN = 4,
            AD_RIGHT = 5,
            AD_RIGHT_UP = 6,
            AD_UP = 7,
            AD_DOWN = 8,
            AD_NONE = 9,
        }

        /// <summary>
        /// Ranking used by CheckBestQueue: a queued NORMAL gives way to WEAPON or SPECIAL, and a
        /// queued WEAPON gives way to SPECIAL.
        /// </summary>
        public enum AttackType {
            NORMAL,
            WEAPON,
            SPECIAL,
        }

        /// <summary>
        /// One pending input held in m_queuedAttack; weapon and special inputs are always stored
        /// with AD_RIGHT, so only NORMAL entries carry a meaningful direction.
        /// </summary>
        public class QueuedAttack {
            public AttackType type;
            public AttackDirection direction;

            public QueuedAttack(AttackType t, AttackDirection d) {
                type = t;
                direction = d;
            }
        }

        /// <summary>
        /// Multiplier applied in OnHit to damage taken while blocking, after weapon resistance; 0.5
        /// halves it.
        /// </summary>
        public float m_blockedDamageFactor = 0.5f;

        ////////////// STATS /////////////////
        public int m_baseTier = 1;  // Tier level when player has maximum level of all of its systems

        /// <summary>
        /// Base values hold at m_baseTier; the max values are reached when the profile level for
        /// this fighter is 5 (see CalculateRealStats).
        /// </summary>
        public float m_baseSpeed;
        public float m_basePower;
        public float m_baseArmor;
        public float m_maxSpeed;
        public float m_maxPower;
        public float m_maxArmor;
        /// <summary>
        /// Set in Start to m_realLife and used as the health cap in SetHealth and the denominator
        /// in GetRemainingHealthRatio.
        /// </summary>
        [HideInInspector]
        public float m_startHealth; //The Base health used

        /// <summary>
        /// Derived once in CalculateRealStats from the base/max stats, profile level and upgrade
        /// levels; everything that scales damage, animation speed or momentum reads these.
        /// </summary>
        private float m_realTier;
        private float m_realSpeed;
        private float m_realPower;
        private float m_realArmor;
        private float m_realLife;
        private float m_realMovSpeed;
        private float m_realDamage;
        private float m_realMomentum;
        //////////////////////////////////////

        private float m_hitDamage;
        /// <summary>
        /// Set by SetAttackDirValues: horizontal is 1, -1 or 0 and vertical is 1, -1 or 0, and both
        /// are passed to the FX manager when a hit lands.
        /// </summary>
        private int m_hitHorizontalDir;
        private int m_hitVerticalDir;
        /// <summary>
        /// Counts only unblocked hits in OnHit; ResetHitsReceived clears it.
        /// </summary>
        private int m_hitsReceived;
        /// <summary>
        /// Fraction read from the game manager for the current enemy type; it raises damage dealt
        /// (1 + bonus) and cuts damage taken (1 - bonus).
        /// </summary>
        private float m_enemyDefeatedBonus = 0;

        /// <summary>
        /// Pending input replayed by Update; null means nothing is waiting, and parries, finishers
        /// and ResetPosition clear it.
        /// </summary>
        public TELBELOR_Player.QueuedAttack m_queuedAttack;
        /// <summary>
        /// Set when a swipe matches the enemy's parry window; until Update turns it into a
        /// ParryState, OnAttack, OnBlock and the evades return at once.
        /// </summary>
        private bool m_queuedParry;
        private AttackDirection m_queuedParryDir;

        /// <summary>
        /// Gates the state manager's Update; while false the state machine does not advance at all.
        /// </summary>
        private bool m_movementEnabled;
        private bool m_isParrying;
        private bool m_isStunned;
        /// <summary>
        /// Raised when a special or weapon attack starts; while set, normal attacks only queue, and
        /// each one blocks the other kind from starting.
        /// </summary>
        private bool m_isSpecialAttack;
        private bool m_isWeaponAttack;

        [HideInInspector]
        public bool m_wasPrevEvadeSuccesful;
        [HideInInspector]
        public float m_currentMomentum;

        /// WEAPON ///////
        [HideInInspector]
        public bool m_hasWeapon;
        [HideInInspector]
        public int m_ammoAmount;
        [HideInInspector]
        public float m_reloadProgress;
        [HideInInspector]
        public float m_reloadTotalTime = 2f; //Time between reload of the ammo
        [HideInInspector]
        public AttackDirection m_currentAttackDirection;
        private GameObject m_attackWeaponCamaraL;
        private GameObject m_attackWeaponCamaraR;
        private GameObject m_mainCamera;
        private float m_attackWeaponDamage = 15; //15
        private float m_weaponDamageMod = 0; // 1.25 Multiplier Damage{0,0.25,0.5,0.75,1.00}
        private float m_weaponResistanceMod = 0; // * 0.5 Damage resistance{0,0.25,0.5,0.75,1.00}
        /// <summary>
        /// Added to 1 when momentum is gained or lost by attacking and subtracted from 1 when lost
        /// by being hit, so a negative factor shrinks gains and enlarges hit losses.
        /// </summary>
        [HideInInspector]
        public float m_weaponSpeedMod = 0;// 0.5 factor{0,-0.25,-0.5,-0.75,-1.00}
        /////////////
        private GameObject m_InputManager;
        private GUIText m_InputDebugMsg;
        /// <summary>
        /// When true, OnAttack, OnBlock, the evades, HitKaiju and TeleportAttack do nothing;
        /// EnableMovement and SetInputBlocked set it.
        /// </summary>
        private bool m_InputBlocked;
        /// <summary>
        /// Blocks only normal swipe attacks; weapon and special attacks ignore it. Start sets it in
        /// tutorials and SetBlockAttacks clears it.
        /// </summary>
        private bool m_blockAttacks = false;

        private SCR_FadeInOut m_inputFeedback;

        [HideInInspector]
        public GameObject m_attackFeedback;
        public GameObject m_normalDamage;
        public GameObject m_scratchHitEnemy;
        public GameObject m_specialAttackLFx;
        public GameObject m_specialAttackRFx;
        
        


        /// <summary>
        /// -1, 0 and 1 mean left, centre and right for IsOnLeft, IsOnCenter and IsOnRight; weapon
        /// and special attacks set it to 10, so all three return false afterwards.
        /// </summary>
        private int m_posInLevel;
        private bool m_isMovingLongEvade;
        [HideInInspector]
        public Vector3 m_longEvadeEndPosition;
        public Vector3 m_playerOriginalPos;
        /// <summary>
        /// Facing and right vectors captured in Start; long evades move along the right vector and
        /// OnStartLongEvade turns the fighter back to the forward one.
        /// </summary>
        private Vector3 m_originalFw;
        private Vector3 m_originalRight;

        /// <summary>
        /// Set by StoppedLastHit; the next attack or queue check calls StopSlow on the level
        /// manager and clears it, so a slow-motion window ends on the following input.
        /// </summary>
        private bool m_stoppedLastHit;

        /// <summary>
        /// Hits needed to fill the finisher bar, computed in CalculateRealStats by truncating a
        /// float product to int.
        /// </summary>
        private int m_maxFinisherHits = 1;
        private int m_currentFinisherHits;

        public SoundConfig m_SoundHit;
        public SoundConfig m_SoundBlock;
        public SoundConfig m_SoundAttack;

        public SoundConfig m_SoundLongEvade;
        public SoundConfig m_SoundShortEvade;

        public SoundConfig m_SoundWeaponAttack;
        public SoundConfig m_SoundSpecialAttack;
        public SoundConfig m_SoundSpecialHitEnemy;
        public SoundConfig m_SoundDeath;
        public SoundConfig m_SoundParry;

        [HideInInspector]
        public CombatCamera m_camera;
        [HideInInspector]
        public CombatPosition m_combatPosition = CombatPosition.CP_LEFT;
        [HideInInspector]
        public PlayerUtil.PlayerStateManager m_stateManager;

        [HideInInspector]
        public float m_health = 100f;

        public Animation m_animation;

        /// <summary>
        /// Taps counted by OnTap while m_onChargeSpecialAttack is set; EndSpecialAttackCharge turns
        /// them into extra special damage.
        /// </summary>
        private int m_extraDamageTaps;
        private bool m_onChargeSpecialAttack;
        private bool m_lastHitSpecial;
        private bool m_lastHitSpecialSlow;
        private bool m_onFinisher;
        /// <summary>
        /// One-shot flag: triggerWeapon and IncomingAttackJaeger arm it, and HitKaiju or
        /// TeleportAttack clears it before dealing damage, so each swing hits once.
        /// </summary>
        private bool m_activeHitDamage;

        /// <summary>
        /// In this class only its Length is read: OnSpecialAttack divides the special's total
        /// damage by it, so the default nine entries give nine equal hits.
        /// </summary>
        public int[] m_specialAttackConfig = { 1, 6, 2, 9, 4, 3, 7, 1, 9 };
        /// <summary>
        /// Twenty-five rows of nine entries each, the same length as m_specialAttackConfig, so
        /// assigning any row there keeps the per-hit split of special damage unchanged.
        /// </summary>
        public int[][] m_specialAttackConfigSet = new int[][] { 
            new int[] {1, 6, 2, 5, 4, 3, 7, 1, 5},
            new int[] { 5, 4, 3, 1, 6, 2, 8, 7, 5},
            new int[] {3, 3, 5, 5, 6, 1, 7, 8, 5},
            new int[] {6, 3, 4, 7, 2, 1, 7, 8, 5},
            new int[] {4, 3, 4, 3, 8, 7, 1, 4, 5},
            new int[] {3, 6, 3, 6, 1, 4, 8, 7, 5},
            new int[] {5, 2, 4, 1, 3, 6, 8, 7, 5},
            new int[] {4, 7, 1, 5, 2, 8, 7, 2, 5},
            new int[] { 3, 4, 1, 5, 2, 8, 8, 7, 5},
            new int[] { 5, 3, 7, 4, 1, 3, 6, 8, 5},
            
            new int[] { 1, 3, 8, 6, 2, 7, 5, 1, 5},
            new int[] { 5, 7, 4, 2, 8, 1, 3, 5, 5},
            new int[] { 8, 2, 3, 7, 6, 1, 4, 8, 5},
            new int[] { 2, 7, 1, 8, 6, 1, 5, 7, 5},
            new int[] { 7, 6, 3, 5, 1, 4, 2, 7, 5},
            new int[] { 2, 5, 3, 7, 6, 1, 8, 3, 5},
            new int[] { 8, 7, 3, 4, 1, 3, 2, 2, 5},
            new int[] { 2, 6, 1, 4, 2, 5, 8, 6, 5},
            new int[] {3, 7, 4, 8, 7, 2, 6, 1, 5},
            new int[] {8, 1, 7, 4, 2, 6, 3, 5, 5},
            
            new int[] {6, 7, 8, 3, 3, 4, 2, 1, 5},
            new int[] {4, 8, 5, 7, 1, 8, 3, 7, 5},
            new int[] {1, 7, 5, 2, 5, 3, 4, 4, 5},
            new int[] {6, 8, 4, 2, 1, 3, 7, 2, 5},
            new int[] {7, 3, 4, 2, 6, 8, 8, 3, 5},
        };

        // Use this for initialization
        private void Start() {

            //// Setup Input

            m_InputManager = GameObject.Find("InputManager");
            // Registering as a listener is what makes the OnSwipe, OnTap and other IInputListener
            // callbacks arrive at all.
            TELBELOR_InputManager inputManager = m_InputManager.GetComponent<TELBELOR_InputManager>();
            inputManager.AddListener(this);

            // The debug text and the cursor feedback are optional lookups; only their presence is
            // checked here.
            GameObject InputDebugMsg = GameObject.Find("InputDebugMsg");
            if (InputDebugMsg) {
                m_InputDebugMsg = InputDebugMsg.guiText;
            }

            GameObject Cursor = GameObject.Find("Cursor");
            if (Cursor) {
                m_inputFeedback = Cursor.GetComponent<SCR_FadeInOut>();
            }

            // These lookups must succeed before the SetActive calls below, which hide both weapon
            // cameras at start.
            m_mainCamera = GameObject.Find("MainCamera");
            m_attackWeaponCamaraL = GameObject.Find("WeaponAttackCamera_L");
            m_attackWeaponCamaraR = GameObject.Find("WeaponAttackCamera_R");

            m_attackFeedback = GameObject.Find("PFB_Jaeger_Attack_feedback");
            m_normalDamage = GameObject.Find("PFB_Normal_Damage");
            m_scratchHitEnemy = GameObject.Find("PFB_Scratch_Damage");

            m_movementEnabled = true;
            m_InputBlocked = false;
            m_currentMomentum = 0;
            m_isParrying = false;
            m_isStunned = false;
            m_isSpecialAttack = false;
            m_isWeaponAttack = false;
            m_wasPrevEvadeSuccesful = false;
            m_hasWeapon = false;
            m_posInLevel = 0;

            // The state manager is built after m_animation is fetched and before EnableMovement,
            // whose enable branch writes m_stateManager.m_nextState.
            m_animation = GetComponent<Animation>();

            m_stateManager = new PlayerUtil.PlayerStateManager(this);


            // Starts with movement off and input blocked; a later EnableMovement(true) call puts
            // the fighter into StartState.
            EnableMovement(false);
            m_attackWeaponCamaraL.SetActive(false);
            m_attackWeaponCamaraR.SetActive(false);
            // Stats must be computed before health is set, since m_startHealth comes from
            // m_realLife; health then starts at that value scaled by the game manager's health
            // ratio.
            CalculateRealStats();
            m_startHealth = m_realLife;
            m_health = m_startHealth * TELBELOR_GameManager.Instance.GetPlayerHealthRatio();
            //Save the original position of this gameObject
            m_playerOriginalPos = transform.position;
            m_longEvadeEndPosition = m_playerOriginalPos;
            m_originalFw = transform.forward;
            m_originalRight = transform.right;

            SetWeapons();

            // Read once per fight; every damage, scratch and support-item formula below scales by
            // this bonus.
            m_enemyDefeatedBonus = TELBELOR_GameManager.Instance.GetEnemyDefeatedBonus(TELBELOR_GameManager.Instance.m_currentEnemytype);

            TELBELOR_LevelManager.Instance.RegisterPlayer(this);
            TELBELOR_FXManager.Instance.RegisterEmissionPointsPlayer();

            if(TELBELOR_GameManager.Instance.IsTutorial()) {
                m_blockAttacks = true;
            }
        }

        /// <summary>
        /// Interpolates speed, power and armour between base and max by profile level, then derives
        /// life, damage, animation speed, momentum gain and finisher length. Worked example: base
        /// tier 1, level 3, baseSpeed 10, maxSpeed 20 gives max 4, value 2 and real speed 15; at
        /// tier 3 with armour 15, life is 300 + 150 + 50 = 500, and two hull plate levels raise it
        /// to 500 + 500 * 2 * 0.03 = 530.
        /// </summary>
        private void CalculateRealStats() {
            ///REAL STATS

            PlayerProfile playerProfile = TELBELOR_GameManager.Instance.m_playerProfile;
            int jaegerIndex = (int)TELBELOR_GameManager.Instance.GetSelectedPlayer();

            m_realSpeed = m_baseSpeed;
            m_realPower = m_basePower;
            m_realArmor = m_baseArmor;
            m_realTier = m_baseTier;

            // At or below the base tier the base stats stand unchanged; the divisor 5 - m_baseTier
            // means the max stats are reached at level 5.
            if(playerProfile.jaegerLevel[jaegerIndex] > m_baseTier) {
                float max = 5 - m_baseTier;
                float value = (playerProfile.jaegerLevel[jaegerIndex] - m_baseTier);

                m_realSpeed = m_baseSpeed + ((m_maxSpeed - m_baseSpeed) * value / max);
                m_realPower = m_basePower + ((m_maxPower - m_basePower) * value / max);
                m_realArmor = m_baseArmor + ((m_maxArmor - m_baseArmor) * value / max);
                m_realTier = playerProfile.jaegerLevel[jaegerIndex];
            }

            float flife = (m_realTier * 100) + (m_realArmor * 10) + 50;
            // Example: tier 3 and power 10 give 15 + 5 - 2.5 = 17.5 damage before the energy core
            // bonus.
            float fdamage = (m_realTier * 5) + (m_realPower * 0.5f) - 2.5f;
            // Example: speed 15 gives 15 * 0.0375 + 1.425 = 1.9875, used both as the animation
            // speed multiplier and in the finisher hit count.
            float fmovementSpeed = (m_realSpeed * 0.0375f) + 1.425f;
            float fmomentum = (m_realSpeed * 0.75f);

            // The product is truncated toward zero, so a result of 7.9 allows 7 finisher hits.
            m_maxFinisherHits = (int)(fmovementSpeed * TELBELOR_GlobalConfig.Instance.m_maxHitPerSecFinisherNormalSpeed * TELBELOR_GlobalConfig.Instance.m_finisherHitRatio * TELBELOR_GlobalConfig.Instance.m_finisherLength);
            //Add skills
            m_realLife = flife + (flife * playerProfile.hullPlatesLevel[jaegerIndex] * 0.03f);          //3% increase per level
            // Unlike life and damage, movement speed and momentum add a flat amount per upgrade
            // level rather than a percentage of the base.
            m_realMovSpeed = fmovementSpeed + (playerProfile.inertialDampersLevel[jaegerIndex] * 0.02f);//2% increase per level
            m_realDamage = fdamage + (fdamage * playerProfile.energyCoreLevel[jaegerIndex] * 0.04f);    //4% increase per level
            m_realMomentum = fmomentum + (playerProfile.ponsSystemLevel[jaegerIndex] * 0.5f);
        }

        /// <summary>
        /// Enabling records the current spot as the home position and resets the state machine to
        /// StartState; disabling also hides the attack direction indicator.
        /// </summary>
        public void EnableMovement(bool enable) {
            if(enable) {
                //Save the original position of this gameObject
                m_playerOriginalPos = transform.position;
                m_stateManager.m_nextState = new PlayerUtil.StartState(); // Reset state to initial

                m_InputBlocked = false;
                m_movementEnabled = true;
            } else {
                m_InputBlocked = true;
                m_attackFeedback.renderer.enabled = false;
                m_movementEnabled = false;
            }
        }

        /// <summary>
        /// Loads the ranged weapon only when ammo is available, then reads melee modifiers
        /// independently. Example: a config damage of 10 at profile level 3 sets
        /// m_attackWeaponDamage to 30.
        /// </summary>
        void SetWeapons() {
            //////// RANGE WEAPON /////
            GameObject weapon = TELBELOR_GameManager.Instance.m_weaponObj;
            if(weapon) {
                TELBELOR_WeaponConfig config = weapon.GetComponent<TELBELOR_WeaponConfig>();
                if(config) {
                    m_ammoAmount = TELBELOR_GameManager.Instance.GetAvailableProjectileAmmo(config);
                    // With no projectile ammo the ranged setup is skipped; the melee setup below
                    // still runs.
                    if(m_ammoAmount != 0) {
                        int playerIndex = (int)TELBELOR_GameManager.Instance.GetSelectedPlayer();
                        m_attackWeaponDamage = config.m_damage * TELBELOR_GameManager.Instance.m_playerProfile.jaegerLevel[playerIndex];
                        m_reloadTotalTime = config.m_reloadingSpeed;
                        m_reloadProgress = m_reloadTotalTime;
                        m_hasWeapon = true;

                        TELBELOR_FXManager.Instance.RegisterProjectileWeaponPlayer();
                    }
                }
            }

            //////// MELEE WEAPON /////
            GameObject weaponMeleeLeft = TELBELOR_GameManager.Instance.m_weaponMeleeLeftObj;
            GameObject weaponMeleeRight = TELBELOR_GameManager.Instance.m_weaponMeleeRightObj;
            // Both melee objects must be present; the damage, resistance and speed modifiers come
            // from the left config alone, and the right one is needed only to register the melee
            // effects.
            if(weaponMeleeLeft && weaponMeleeRight) {
                TELBELOR_WeaponMeleeConfig meleeLeftConfig = weaponMeleeLeft.GetComponent<TELBELOR_WeaponMeleeConfig>();
                if(meleeLeftConfig) {
                    m_weaponDamageMod = meleeLeftConfig.m_damageFactor;
                    m_weaponResistanceMod = meleeLeftConfig.m_resistanceFactor;
                    m_weaponSpeedMod = meleeLeftConfig.m_speedFactor;

                    TELBELOR_WeaponMeleeConfig meleeRightConfig = weaponMeleeRight.GetComponent<TELBELOR_WeaponMeleeConfig>();
                    if(meleeRightConfig) {
                        TELBELOR_FXManager.Instance.RegisterMeleeWeaponPlayer(meleeLeftConfig.m_meleeFxObj, meleeRightConfig.m_meleeFxObj);
                    }
                }
            }
        }

        /// <summary>
        /// Hides the enemy, switches to the weapon camera for the current side and turns the main
        /// camera off; SetGameCamera undoes all three.
        /// </summary>
        void SetAttackWeaponCamara() {
            TELBELOR_LevelManager.Instance.HideEnemy();

            if(m_combatPosition == CombatPosition.CP_LEFT) {
                m_attackWeaponCamaraR.SetActive(true);
            } else if(m_combatPosition == CombatPosition.CP_RIGHT) {
                m_attackWeaponCamaraL.SetActive(true);
            }

            m_mainCamera.SetActive(false);
        }
        
        /// <summary>
        /// Arms m_activeHitDamage for the weapon swing so the next HitKaiju call lands damage.
        /// </summary>
        void triggerWeapon() {
            m_activeHitDamage = true;
            TELBELOR_FXManager.Instance.OnPlayerTriggerWeapon(false);
        }

        void SetGameCamera() {
            m_attackWeaponCamaraL.SetActive(false);
            m_attackWeaponCamaraR.SetActive(false);

            TELBELOR_LevelManager.Instance.ShowEnemy();
            m_mainCamera.SetActive(true);

            TELBELOR_FXManager.Instance.OnPlayerTriggerWeapon(true);
        }

        // Update is called once per frame
        private void Update() {
            if(m_movementEnabled) {
                m_stateManager.Update();
            }

            ReloadAmmo();

            // The queue is replayed with isQueued true; if the state still refuses the change, the
            // handler leaves m_queuedAttack in place and it is retried next frame.
            if(m_queuedAttack != null) {
                switch(m_queuedAttack.type) {
                    case TELBELOR_Player.AttackType.NORMAL:
                    OnAttack(m_queuedAttack.direction, true, false);
                    break;

                    case TELBELOR_Player.AttackType.WEAPON:
                    OnWeaponAttack(true);
                    break;

                    case TELBELOR_Player.AttackType.SPECIAL:
                    OnSpecialAttack(true);
                    break;
                }
            }

            // The parry takes effect only after the enemy's parry time ends; meanwhile the parry
            // start animation set in OnAttack keeps playing.
            if(m_queuedParry) {
                if(TELBELOR_LevelManager.Instance.EnemyEndedParryTime()) {
                    m_queuedParry = false;

                    m_stateManager.m_nextState = new PlayerUtil.ParryState(m_queuedParryDir);

                    TELBELOR_LevelManager.Instance.EnemyParryAnimation();

                    GainMomentumAttack();
                    PlayParrySound();

                    m_camera.JaegerParry();

                    // Three or more parries in a row break the enemy combo: slow time is started
                    // and StoppedLastHit is set, so the next attack or queue check ends that slow
                    // motion.
                    if(TELBELOR_LevelManager.Instance.GetContinuousParries() >= 3) {
                        StoppedLastHit();
                        TELBELOR_LevelManager.Instance.m_slowTime = TELBELOR_GlobalConfig.Instance.m_slowLengthAfterEvade;
                        TELBELOR_LevelManager.Instance.BreakEnemyCombo();

                        TELBELOR_LevelManager.Instance.UpdateTextPopup(TELBELOR_LevelManager.PopUpMessages.COMBOBREAKER, Color.red);
                    } else {
                        TELBELOR_LevelManager.Instance.UpdateTextPopup(TELBELOR_LevelManager.PopUpMessages.PARRY, Color.green);
                    }
                }
            }
        }

        /// <summary>
        /// Advances reload only while ammo remains, the bar is not full and no weapon attack is
        /// running; progress can pass the total by up to one frame's delta.
        /// </summary>
        private void ReloadAmmo() {
            if(m_ammoAmount > 0 && m_reloadProgress < m_reloadTotalTime && !m_isWeaponAttack) {
                m_reloadProgress += Time.deltaTime;
            }
        }

        public bool IsInputBlocked() {
            return m_InputBlocked;
        }

        public void SetInputBlocked(bool blocked) {
            m_InputBlocked = blocked;
        }

        /// <summary>
        /// Swipe names are mirrored: a left swipe yields AD_RIGHT and a right swipe AD_LEFT, and
        /// the diagonal handlers follow the same horizontal flip.
        /// </summary>
        public void OnSwipeLeft(Touch oInfo) {
            OnAttack(AttackDirection.AD_RIGHT, false, false);
        }

        public void OnSwipeRight(Touch oInfo) {
            OnAttack(AttackDirection.AD_LEFT, false, false);
        }

        public void OnSwipeUp(Touch oInfo) {
            OnAttack(AttackDirection.AD_UP, false, false);
        }

        public void OnSwipeDown(Touch oInfo) {
            OnAttack(AttackDirection.AD_DOWN, false, false);
        }

        public void OnDiagonalUpSwipeRight(Touch oInfo) {
            OnAttack(AttackDirection.AD_LEFT_UP, false, false);
        }

        public void OnDiagonalUpSwipeLeft(Touch oInfo) {
            OnAttack(AttackDirection.AD_RIGHT_UP, false, false);
        }

        public void OnDiagonalDownSwipeRight(Touch oInfo) {
            OnAttack(AttackDirection.AD_LEFT_DOWN, false, false);
        }

        public void OnDiagonalDownSwipeLeft(Touch oInfo) {
            OnAttack(AttackDirection.AD_RIGHT_DOWN, false, false);
        }

        /// <summary>
        /// Taps count only while a special attack is charging and the level is not paused;
        /// elsewhere they are ignored.
        /// </summary>
        public void OnTap(Touch oInfo) {
            if(m_onChargeSpecialAttack) {
                if(!TELBELOR_LevelManager.Instance.IsPaused()) {
                    m_extraDamageTaps++;
                    TELBELOR_LevelManager.Instance.UpdateSpecialTapEffect(m_extraDamageTaps);
                }
            }
        }

        /// <summary>
        /// Draws the swipe trail at the mouse position with an angle in degrees, 0 pointing right
        /// and 90 up, so AD_RIGHT, the left swipe, uses 180.
        /// </summary>
        public void OnSwipeFeedback(AttackDirection dir) {
            Vector2 position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);


            switch(dir) {
                case AttackDirection.AD_RIGHT:
                if(m_InputDebugMsg) {
                    m_InputDebugMsg.text = "Left swipe detected";
                }

                m_inputFeedback.OnSwipe(position, 180);
                break;

                case AttackDirection.AD_RIGHT_UP:
                if(m_InputDebugMsg) {
                    m_InputDebugMsg.text = "Diag Left Up swipe detected";
                }

                m_inputFeedback.OnSwipe(position, 180 - 45);
                break;

                case AttackDirection.AD_RIGHT_DOWN:
                if(m_InputDebugMsg) {
                    m_InputDebugMsg.text = "Diag Left Down swipe detected";
                }

                m_inputFeedback.OnSwipe(position, -180 + 45);
                break;


                case AttackDirection.AD_LEFT:
                if(m_InputDebugMsg) {
                    m_InputDebugMsg.text = "Right swipe detected";
                }
                m_inputFeedback.OnSwipe(position, 0);
                break;


                case AttackDirection.AD_LEFT_UP:
                if(m_InputDebugMsg) {
                    m_InputDebugMsg.text = "Diag Right up swipe detected";
                }
                m_inputFeedback.OnSwipe(position, 45);
                break;


                case AttackDirection.AD_LEFT_DOWN:
                if(m_InputDebugMsg) {
                    m_InputDebugMsg.text = "Diagonal Right Down swipe detected";
                }
                m_inputFeedback.OnSwipe(position, -45);
                break;

                case AttackDirection.AD_UP:
                if(m_InputDebugMsg) {
                    m_InputDebugMsg.text = "Up swipe detected";
                }
                m_inputFeedback.OnSwipe(position, 90);
                break;


                case AttackDirection.AD_DOWN:
                if(m_InputDebugMsg) {
                    m_InputDebugMsg.text = "Down swipe detected";
                }
                m_inputFeedback.OnSwipe(position, -90);
                break;

                default:
                m_inputFeedback.OnSwipe(position, 0);
                break;
            }
        }

        /// <summary>
        /// Shows the direction indicator and rotates it per attack direction; EnableMovement(false)
        /// hides it again.
        /// </summary>
        public void OnAttackFeedback(AttackDirection dir) {
            m_attackFeedback.renderer.enabled = true;
            switch(dir) {
                case AttackDirection.AD_RIGHT:
                m_attackFeedback.transform.rotation = Quaternion.Euler(180, -90, -90);
                break;

                case AttackDirection.AD_RIGHT_UP:
                m_attackFeedback.transform.rotation = Quaternion.Euler(-180 + 45, -90, -90);
                break;

                case AttackDirection.AD_RIGHT_DOWN:
                m_attackFeedback.transform.rotation = Quaternion.Euler(-45, -90, -90);
                break;


                case AttackDirection.AD_LEFT:
                m_attackFeedback.transform.rotation = Quaternion.Euler(0, -90, 90);
                break;


                case AttackDirection.AD_LEFT_UP:
                m_attackFeedback.transform.rotation = Quaternion.Euler(-45, -90, -90);
                break;


                case AttackDirection.AD_LEFT_DOWN:
                m_attackFeedback.transform.rotation = Quaternion.Euler(-180 + 45, -90, -90);
                break;

                case AttackDirection.AD_UP:
                m_attackFeedback.transform.rotation = Quaternion.Euler(90, 0, 0);
                break;


                case AttackDirection.AD_DOWN:
                m_attackFeedback.transform.rotation = Quaternion.Euler(-90, 0, 0);
                break;

                default:
                m_attackFeedback.transform.rotation = Quaternion.Euler(0, 0, 0);
                break;
            }
        }

        /// <summary>
        /// Shows the damage effect rotated per direction; up, down and unknown directions share the
        /// zero rotation.
        /// </summary>
        public void OnNormalDamageOnPlayer(AttackDirection dir) {
            m_normalDamage.renderer.enabled = true;
            switch(dir) {
                case AttackDirection.AD_RIGHT:
                m_normalDamage.transform.rotation = Quaternion.Euler(-270, 90, -90);
                break;

                case AttackDirection.AD_RIGHT_UP:
                m_normalDamage.transform.rotation = Quaternion.Euler(90 + 45, -90, -90);
                break;

                case AttackDirection.AD_RIGHT_DOWN:
                m_normalDamage.transform.rotation = Quaternion.Euler(90 - 45, -90, -90);
                break;


                case AttackDirection.AD_LEFT:
                m_normalDamage.transform.rotation = Quaternion.Euler(90, 90, 90);
                break;


                case AttackDirection.AD_LEFT_UP:
                m_normalDamage.transform.rotation = Quaternion.Euler(90 - 45, -90, -90);
                break;


                case AttackDirection.AD_LEFT_DOWN:
                m_normalDamage.transform.rotation = Quaternion.Euler(90 + 45, -90, -90);
                break;

                case AttackDirection.AD_UP:
                m_normalDamage.transform.rotation = Quaternion.Euler(0, 0, 0);
                break;


                case AttackDirection.AD_DOWN:
                m_normalDamage.transform.rotation = Quaternion.Euler(0, 0, 0);
                break;

                default:
                m_normalDamage.transform.rotation = Quaternion.Euler(0, 0, 0);
                break;
            }
        }

        /// <summary>
        /// Same rotation table as OnNormalDamageOnPlayer, applied to the scratch effect object.
        /// </summary>
        public void OnScratchDamageOnPlayer(AttackDirection dir) {
            m_scratchHitEnemy.renderer.enabled = true;
            
            switch (dir) {
                case AttackDirection.AD_RIGHT:
                m_scratchHitEnemy.transform.rotation = Quaternion.Euler(-270, 90, -90);
                break;

                case AttackDirection.AD_RIGHT_UP:
                m_scratchHitEnemy.transform.rotation = Quaternion.Euler(90 + 45, -90, -90);
                break;

                case AttackDirection.AD_RIGHT_DOWN:
                m_scratchHitEnemy.transform.rotation = Quaternion.Euler(90 - 45, -90, -90);
                break;


                case AttackDirection.AD_LEFT:
                m_scratchHitEnemy.transform.rotation = Quaternion.Euler(90, 90, 90);
                break;


                case AttackDirection.AD_LEFT_UP:
                m_scratchHitEnemy.transform.rotation = Quaternion.Euler(90 - 45, -90, -90);
                break;


                case AttackDirection.AD_LEFT_DOWN:
                m_scratchHitEnemy.transform.rotation = Quaternion.Euler(90 + 45, -90, -90);
                break;

                case AttackDirection.AD_UP:
                m_scratchHitEnemy.transform.rotation = Quaternion.Euler(0, 0, 0);
                break;


                case AttackDirection.AD_DOWN:
                m_scratchHitEnemy.transform.rotation = Quaternion.Euler(0, 0, 0);
                break;

                default:
                m_scratchHitEnemy.transform.rotation = Quaternion.Euler(0, 0, 0);
                break;
            }
        }

        /// <summary>
        /// Handles a normal swipe: it either starts a pending parry, stores the swipe in the queue,
        /// or when replayed with isQueued true starts the AttackState and sets its damage. Example:
        /// real damage 17.5 with melee mod 0.25 and no bonus gives 17.5 * 1.25 = 21.875 sideways
        /// and 21.875 * 1.25 = 27.34 for up or down.
        /// </summary>
        public void OnAttack(AttackDirection direction, bool isQueued, bool isFromGui) {
            // An early return here leaves any existing queued attack untouched.
            if(m_blockAttacks || m_InputBlocked || m_isStunned || m_queuedParry) {
                return;
            }

            PlayerUtil.BaseState currentState = m_stateManager.GetCurrentState();

            // A running special or weapon attack, or a state that neither changes nor accepts
            // interruption, sends the swipe to the queue branch below instead.
            if(!GetIsSpecialAttack() && !GetIsWeaponAttack() && (currentState.CanChangeState() || currentState.CanBeInterruptedWithAttacks())) {
                // A GUI press may parry even when the game manager reports parrying unavailable;
                // the direction must still match the enemy's parry check.
                if((TELBELOR_GameManager.Instance.CanParry() || isFromGui) && TELBELOR_LevelManager.Instance.CheckForParry(direction)) {
                    m_queuedParry = true;
                    m_queuedParryDir = direction;
                    // A parry discards any queued attack so it cannot fire after the parry
                    // resolves.
                    m_queuedAttack = null;

                    string animationName;

                    switch(direction) {
                        case AttackDirection.AD_RIGHT:
                        animationName = "jaeger_parry_left_mid_start";
                        break;

                        case AttackDirection.AD_RIGHT_UP:
                        animationName = "jaeger_parry_left_start";
                        break;

                        case AttackDirection.AD_RIGHT_DOWN:
                        animationName = "jaeger_parry_left_low_start";
                        break;


                        case AttackDirection.AD_LEFT:
                        animationName = "jaeger_parry_right_mid_start";
                        break;

                        case AttackDirection.AD_LEFT_UP:
                        animationName = "jaeger_parry_right_start";
                        break;

                        case AttackDirection.AD_LEFT_DOWN:
                        animationName = "jaeger_parry_right_low_start";
                        break;

                        default:
                        animationName = "jaeger_parry_right_start";
                        break;
                    }
                    
                    // The 0.4 speed slows the parry start clip while Update waits for the enemy's
                    // parry window to close.
                    m_animation.CrossFade(animationName, 0.1f);
                    m_animation[animationName].speed = 0.4f;

                    TELBELOR_LevelManager.Instance.EnemyCancelSlowDown();
                } else {
                    // A fresh swipe is never executed at once; it goes through the queue and runs
                    // on the next Update via the isQueued path.
                    if(!isQueued) {
                        m_queuedAttack = CheckBestQueue(AttackType.NORMAL, direction);
                    } else {
                        m_stateManager.m_nextState = new PlayerUtil.AttackState(direction);
                        float damage = 0;
                        float baseDamage = m_realDamage;

                        // Tutorial override: when the game manager asks for extra damage the base
                        // becomes 300 before direction and weapon scaling.
                        if(TELBELOR_GameManager.Instance.AddExtraDamageTutorial()) {
                            baseDamage = 300;
                        }

                        switch(direction) {
                            case AttackDirection.AD_UP:
                            case AttackDirection.AD_DOWN:
                            damage = baseDamage * 1.25f  * (1 + m_weaponDamageMod + m_enemyDefeatedBonus);  //({0,0.25,0.5,0.75,1.00} * 0.25)
                            break;

                            default:
                            damage = baseDamage * (1 + m_weaponDamageMod + m_enemyDefeatedBonus);
                            break;
                        }

                        SetHitDamage(damage);

                        if(m_stoppedLastHit) {
                            TELBELOR_LevelManager.Instance.StopSlow();
                            m_stoppedLastHit = false;
                        }

                        m_queuedAttack = null;

                        // Records that this direction has been used in the level manager's
                        // per-direction flags, indexed by the enum's numeric value.
                        TELBELOR_LevelManager.Instance.m_usedAttackDirection[(int)direction] = true;
                    }
                }
            } else if(CanQueueAttack() && !isQueued) {
                m_queuedAttack = CheckBestQueue(AttackType.NORMAL, direction);
            }

        }

        

        /// <summary>
        /// Chooses between the stored input and a new one and returns whichever should stay queued;
        /// with nothing stored the new one wins. Example: current AttackState AD_RIGHT, queued
        /// AD_LEFT, new AD_RIGHT_UP: the new input is not left-side and the queued one is not
        /// right-side, so AD_LEFT is kept.
        /// </summary>
        private QueuedAttack CheckBestQueue(AttackType type, AttackDirection direction) {
            if(m_queuedAttack == null) {
                return new QueuedAttack(type, direction);
            }

            AttackType queuedType = m_queuedAttack.type;
            AttackDirection queuedDir = m_queuedAttack.direction;

            // A weapon or special input never gives way to a later normal swipe, nor a special to a
            // later weapon.
            if(queuedType == AttackType.WEAPON && type == AttackType.SPECIAL) {
                return new QueuedAttack(type, direction);
            } else if(queuedType == AttackType.NORMAL && (type == AttackType.SPECIAL || type == AttackType.WEAPON)) {
                return new QueuedAttack(type, direction);
            } else if(queuedType != AttackType.NORMAL && type != AttackType.SPECIAL) {
                return m_queuedAttack;
            }

            //New direction is stronger than previous one
            if(direction == AttackDirection.AD_DOWN) {
                return new QueuedAttack(type, direction);
            } else if(direction == AttackDirection.AD_UP && queuedDir != AttackDirection.AD_DOWN) {
                return new QueuedAttack(type, direction);
            }

                //direction is weaker than previous one
            else if (queuedDir != AttackDirection.AD_DOWN && queuedDir != AttackDirection.AD_UP) {
                if (m_stateManager.GetCurrentState().GetType() == typeof(PlayerUtil.AttackState)) {
                    //Change priority depending of the current state
                    AttackDirection currentDir = ((PlayerUtil.AttackState)m_stateManager.GetCurrentState()).m_attackDir;

                    // During an up or down attack the latest sideways swipe wins; during a
                    // sideways attack a swipe to the opposite side wins, or any swipe if the
                    // queued one is on the same side as the running attack.
                    if (currentDir == AttackDirection.AD_DOWN || currentDir == AttackDirection.AD_UP) {
                        return new QueuedAttack(type, direction);
                    } else if (currentDir == AttackDirection.AD_RIGHT || currentDir == AttackDirection.AD_RIGHT_DOWN || currentDir == AttackDirection.AD_RIGHT_UP) {
                        if (direction == AttackDirection.AD_LEFT || direction == AttackDirection.AD_LEFT_DOWN || direction == AttackDirection.AD_LEFT_UP) {
                            return new QueuedAttack(type, direction);
                        } else if (queuedDir == AttackDirection.AD_RIGHT || queuedDir == AttackDirection.AD_RIGHT_DOWN || queuedDir == AttackDirection.AD_RIGHT_UP) {
                            return new QueuedAttack(type, direction);
                        }
                    } else {
                        if (direction == AttackDirection.AD_RIGHT || direction == AttackDirection.AD_RIGHT_DOWN || direction == AttackDirection.AD_RIGHT_UP) {
                            return new QueuedAttack(type, direction);
                        } else if (queuedDir == AttackDirection.AD_LEFT || queuedDir == AttackDirection.AD_LEFT_DOWN || queuedDir == AttackDirection.AD_LEFT_UP) {
                            return new QueuedAttack(type, direction);
                        }
                    }
                } else {
                    return new QueuedAttack(type, direction);
                }

                return m_queuedAttack;
            }

            return m_queuedAttack;
        }

        /// <summary>
        /// Has a side effect: a pending stopped-last-hit slow motion is ended and the queue is
        /// allowed even if the current state would refuse it.
        /// </summary>
        private bool CanQueueAttack() {
            if(m_stoppedLastHit) {
                TELBELOR_LevelManager.Instance.StopSlow();
                m_stoppedLastHit = false;

                return true;
            }

            return m_stateManager.GetCurrentState().CanQueueAttacks();
        }

        /// <summary>
        /// Queues the shot first; when replayed it sends an analytics event for story or
        /// single-level mode, starts WeaponAttackState, sets damage to weapon damage times (1 +
        /// bonus), spends one round and resets reload to 0.
        /// </summary>
        public void OnWeaponAttack(bool isQueued) {
            // During a pending parry or a special attack the shot does not start, though the else
            // branch may still queue it.
            if(!m_queuedParry && !GetIsSpecialAttack() && m_stateManager.GetCurrentState().CanChangeState()) {
                if(!isQueued) {
                    m_queuedAttack = CheckBestQueue(AttackType.WEAPON, AttackDirection.AD_RIGHT);
                } else {
                    if(ZapakMobileAnalyticsManager.getInstance() != null ) {
                        if(TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.StoryMode) {
                            string eventNameBase = TELBELOR_GameManager.Instance.GetStoryEventBaseName();
                            string eventName = string.Format("{0}_Weapon", eventNameBase);
                            ZapakMobileAnalyticsManager.getInstance().SendEvent(eventName, TELBELOR_GameManager.Instance.m_selectedWeapon.ToString(), null, null, null);
                        } else if(TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.SingleLevelMode) {
                            string eventName = "Custom_" + TELBELOR_GameManager.Instance.GetEnemyBaseName(TELBELOR_GameManager.Instance.GetSingleLevelEnemyType()) + "-Cat"
                                + TELBELOR_GameManager.Instance.GetEnemyCategory()    + "_" + TELBELOR_GameManager.Instance.GetPlayerBaseName(TELBELOR_GameManager.Instance.GetSelectedPlayer()) + "_Weapon";
                            ZapakMobileAnalyticsManager.getInstance().SendEvent(eventName, TELBELOR_GameManager.Instance.m_selectedWeapon.ToString(), null, null, null);
                        }
                    }
                    
                    TELBELOR_LevelManager.Instance.OnStartWeaponAttack();
                    SetIsWeaponAttack(true);
                    m_stateManager.m_nextState = new PlayerUtil.WeaponAttackState();

                    SetHitDamage(m_attackWeaponDamage * (1 + m_enemyDefeatedBonus));
                    m_reloadProgress = 0;
                    m_ammoAmount--;
                    TELBELOR_LevelManager.Instance.UpdatePlayerAmmoLbl();
                    TELBELOR_LevelManager.Instance.DisableWeaponFullObj();
                    TELBELOR_GameManager.Instance.UpdateTotalAmmoAmount(-1);

                    if(m_stoppedLastHit) {
                        TELBELOR_LevelManager.Instance.StopSlow();
                        m_stoppedLastHit = false;
                    }

                    m_queuedAttack = null;
                    // Positions 10 marks the fighter as neither left, centre nor right while the
                    // ranged attack runs.
                    SetPosInLevel(10);
                }
            } else if(CanQueueAttack()) {
                m_queuedAttack = CheckBestQueue(AttackType.WEAPON, AttackDirection.AD_RIGHT);
                SetPosInLevel(10);
                
            }
        }

        public void HitWeaponReaction() {
            TELBELOR_LevelManager.Instance.HitWeaponReaction();
        }

        /// <summary>
        /// Queues the special first; when replayed it starts SpecialAttackState, zeroes momentum,
        /// starts tap charging and sets per-hit damage. Example: real damage 20 with no modifiers
        /// gives 1.8 * 20 = 36 split over nine entries, 4 per hit before taps are added.
        /// </summary>
        public void OnSpecialAttack(bool isQueued) {
            if(!m_queuedParry && !GetIsWeaponAttack() && m_stateManager.GetCurrentState().CanChangeState()) {
                if(!isQueued) {
                    m_queuedAttack = CheckBestQueue(AttackType.SPECIAL, AttackDirection.AD_RIGHT);
                } else {
                    if(ZapakMobileAnalyticsManager.getInstance() != null  && TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.StoryMode) {
                        string eventNameBase = TELBELOR_GameManager.Instance.GetStoryEventBaseName();
                        string eventName = string.Format("{0}_Special", eventNameBase);
                        ZapakMobileAnalyticsManager.getInstance().SendEvent(eventName, "Successful", null, null, null);
                    }
                    TELBELOR_LevelManager.Instance.OnStartSpecialAttack();
                    SetIsSpecialAttack(true);
                    m_stateManager.m_nextState = new PlayerUtil.SpecialAttackState();

                    float baseDamage = 1.8f * m_realDamage * (1 + m_weaponDamageMod + m_enemyDefeatedBonus); //*{1.5-2.0}
                    baseDamage /= m_specialAttackConfig.Length;
                    SetHitDamage(baseDamage);
                    m_currentMomentum = 0;

                    // Either ends a stopped-last-hit slow motion or, if none was pending, puts the
                    // enemy into its open state.
                    if(m_stoppedLastHit) {
                        TELBELOR_LevelManager.Instance.StopSlow();
                        m_stoppedLastHit = false;
                    } else {
                        TELBELOR_LevelManager.Instance.EnemyToOpenState();
                    }
                    
                    m_queuedAttack = null;
                    TELBELOR_LevelManager.Instance.HitSpecialReaction();
                    TELBELOR_LevelManager.Instance.ResetTimeWithMaxMomentum();
                    // Tap counting restarts from zero for each special; EndSpecialAttackCharge
                    // later stops it and applies the bonus.
                    m_extraDamageTaps = 0;
                    m_onChargeSpecialAttack = true;

                    SetPosInLevel(10);
                }

            } else if(CanQueueAttack()) {
                m_queuedAttack = CheckBestQueue(AttackType.SPECIAL, AttackDirection.AD_RIGHT);
                SetPosInLevel(10);
            }
        }

        /// <summary>
        /// Plays or stops both special attack particle systems together; nothing happens unless
        /// both objects are assigned.
        /// </summary>
        public void SwitchSpecialAttackFx(bool value) {
            if(m_specialAttackLFx && m_specialAttackRFx) {
                if(value) {
                    m_specialAttackLFx.particleSystem.Play();
                    m_specialAttackRFx.particleSystem.Play();
                } else {
                    m_specialAttackLFx.particleSystem.Stop();
                    m_specialAttackRFx.particleSystem.Stop();
                }
            }
        }

        /// <summary>
        /// Applies an enemy hit: a block routes it to the BlockState, loses a little momentum and
        /// takes reduced damage; otherwise the fighter enters ReactionState and loses more
        /// momentum. Example blocked: 40 damage after support absorption, resistance 0.5 gives 20,
        /// times 0.5 gives 10, and a 0.1 bonus leaves 9.
        /// </summary>
        public void OnHit(float damage, float hitHorizontalDir, float hitVerticalDir) {
            if(IsBlocking()) {
                ((PlayerUtil.BlockState)m_stateManager.GetCurrentState()).BlockedHit(this, hitHorizontalDir);

                LoseMomentumHitBlocked();

                float attackDamage = TELBELOR_LevelManager.Instance.GetSupportItemEffectAbsorbDamage(damage);
                float finalDamage = (attackDamage - attackDamage * m_weaponResistanceMod) * m_blockedDamageFactor;
                finalDamage -= finalDamage * m_enemyDefeatedBonus;
                m_health -= finalDamage;

                TELBELOR_FXManager.Instance.OnPlayerBlock();

                AudioSource.PlayClipAtPoint(m_SoundBlock.audio[UnityEngine.Random.Range(0, m_SoundBlock.audio.Length)], TELBELOR_LevelManager.Instance.m_audioPos, m_SoundBlock.volume);

                TELBELOR_LevelManager.Instance.AttackBlocked();

                m_camera.JaegerBlockHit();

            } else {
                // Only unblocked hits count toward m_hitsReceived.
                m_hitsReceived++;
                m_stateManager.m_nextState = new PlayerUtil.ReactionState(hitHorizontalDir);
                float attackDamage = damage - damage * m_weaponResistanceMod;
                attackDamage -= attackDamage * m_enemyDefeatedBonus;
                m_health -= attackDamage;

                LoseMomentumHitReceived();

                AudioSource.PlayClipAtPoint(m_SoundHit.audio[UnityEngine.Random.Range(0, m_SoundHit.audio.Length)], TELBELOR_LevelManager.Instance.m_audioPos, m_SoundHit.volume);
            }

            // Health is clamped at zero; detecting defeat is left to the callers that read
            // GetHealth.
            if(m_health < 0) {
                m_health = 0;
            }

            //FX
            TELBELOR_FXManager.Instance.OnPlayerHit(hitHorizontalDir, hitVerticalDir);

            // Every hit, blocked or not, disables the momentum button, even when momentum stays at
            // the conversion cap.
            TELBELOR_LevelManager.Instance.DisableMomentumBtn();
            TELBELOR_LevelManager.Instance.ResetTimeWithMaxMomentum();

        }

        /// <summary>
        /// Blocking may interrupt states that accept evasions as well as states that allow any
        /// change.
        /// </summary>
        public void OnBlock() {
            if(m_InputBlocked || m_isStunned || m_queuedParry) {
                return;
            }

            PlayerUtil.BaseState currentState = m_stateManager.GetCurrentState();
            if(currentState.CanChangeState() || currentState.CanBeInterruptedWithEvations()) {
                m_stateManager.m_nextState = new PlayerUtil.BlockState();
            }
        }

        /// <summary>
        /// Each started evade resets the success flag and grants medium momentum whether or not the
        /// evade later avoids anything.
        /// </summary>
        public void OnEvadeLeft() {
            if(m_InputBlocked || m_isStunned || m_queuedParry) {
                return;
            }

            PlayerUtil.BaseState currentState = m_stateManager.GetCurrentState();
            if(currentState.CanChangeState() || currentState.CanBeInterruptedWithEvations()) {
                m_wasPrevEvadeSuccesful = false;
                m_stateManager.m_nextState = new PlayerUtil.EvadeLeftState();
                GainMomentumMedium();
            }
        }

        public void OnEvadeRight() {
            if(m_InputBlocked || m_isStunned || m_queuedParry) {
                return;
            }

            PlayerUtil.BaseState currentState = m_stateManager.GetCurrentState();
            if(currentState.CanChangeState() || currentState.CanBeInterruptedWithEvations()) {
                m_wasPrevEvadeSuccesful = false;
                m_stateManager.m_nextState = new PlayerUtil.EvadeRightState();
                GainMomentumMedium();
            }
        }

        public void SetIsStunned(bool val) {
            m_isStunned = val;
        }

        public bool GetIsStunned() {
            return m_isStunned;
        }

        public bool GetIsWeaponAttack() {
            return m_isWeaponAttack;
        }
        public void SetIsWeaponAttack(bool val) {
            m_isWeaponAttack = val;
        }

        public bool GetIsSpecialAttack() {
            return m_isSpecialAttack;
        }
        public void SetIsSpecialAttack(bool val) {
            m_isSpecialAttack = val;
        }

        public bool IsBlocking() {
            return m_stateManager.IsInBlockState();
        }

        public bool IsEvading() {
            return m_stateManager.IsInEvadeState();
        }
        public bool IsEvadingLeft() {
            if(m_stateManager.GetCurrentState().GetType() == typeof(PlayerUtil.EvadeLeftState)) {
                return true;
            }

            return false;
        }

        public bool IsEvadingRight() {
            if(m_stateManager.GetCurrentState().GetType() == typeof(PlayerUtil.EvadeRightState)) {
                return true;
            }

            return false;
        }

        public bool IsMovingLongEvade() {
            return m_isMovingLongEvade;
        }

        public void SetMovingLongEvade(bool value) {
            m_isMovingLongEvade = value;
        }

        /// <summary>
        /// Only a fighter currently in BlockState is released; otherwise the call does nothing.
        /// </summary>
        public void OnBlockReleased() {
            if(IsBlocking()) {
                ((PlayerUtil.BlockState)m_stateManager.GetCurrentState()).BlockReleased(this);
            }
        }

        public void OnBlockFinished() {
        }

        /// <summary>
        /// Fraction of reload done, from 0 right after a shot to 1 or slightly above when ready.
        /// </summary>
        public float GetWeaponReloadFactor() {
            float factor = m_reloadProgress / m_reloadTotalTime;

            return factor;
        }

        /// <summary>
        /// Values other than -1, 0 and 1 make IsOnLeft, IsOnCenter and IsOnRight all return false.
        /// </summary>
        public void SetPosInLevel(int value) {
            m_posInLevel = value;
        }

        public bool IsOnLeft() {
            return m_posInLevel == -1;
        }

        public bool IsOnCenter() {
            return m_posInLevel == 0;
        }

        public bool IsOnRight() {
            return m_posInLevel == 1;
        }

        /// <summary>
        /// Consumes the armed hit flag and applies damage for weapon and special states; in any
        /// other state the flag is cleared without a hit.
        /// </summary>
        public void HitKaiju() {
            if(IsInputBlocked()) {
                return;
            }


            if(!m_activeHitDamage) {
                return;
            }
            m_activeHitDamage = false;

            if(m_stateManager.GetCurrentState().GetType() == typeof(PlayerUtil.WeaponAttackState)) {
                TELBELOR_LevelManager.Instance.HitEnemy();
            } else if(m_stateManager.GetCurrentState().GetType() == typeof(PlayerUtil.SpecialAttackState)) {
                bool hitEnemy = TELBELOR_LevelManager.Instance.HitEnemy();
                if(hitEnemy) {
                    // The special state's attack counter appears to start at 1, so it is shifted
                    // to a 0-based clip index; clips beyond the list length are skipped.
                    PlaySpecialHitEnemySound(((PlayerUtil.SpecialAttackState)m_stateManager.GetCurrentState()).m_currentAttack - 1);
                }
            }
        }

        /// <summary>
        /// Lands a normal attack hit, marks the AttackState as having hit and, during a finisher,
        /// advances the bar. Example: 3 of 12 finisher hits sets the bar to 0.25; Clamp01 keeps
        /// extra hits at 1.
        /// </summary>
        public void HitKaijuOnTeleport() {
            bool hitEnemy = TELBELOR_LevelManager.Instance.HitEnemy();

            if(m_stateManager.GetCurrentState().GetType() == typeof(PlayerUtil.AttackState)) {
                ((PlayerUtil.AttackState)m_stateManager.GetCurrentState()).SetAttackHit();
            }

            if(m_onFinisher) {
                m_currentFinisherHits++;
                float value = (float)m_currentFinisherHits / m_maxFinisherHits;
                value = Mathf.Clamp01(value);
                SCR_HUDFinisherHandler.Instance.UpdateFinisherBar(value);
            }
            
        }

        /// <summary>
        /// Called as a swing starts: arms m_activeHitDamage, clears the special slow flag and lets
        /// an AttackState begin its real attack phase.
        /// </summary>
        public void IncomingAttackJaeger() {
            m_activeHitDamage = true;
            m_lastHitSpecialSlow = false;
            TELBELOR_LevelManager.Instance.IncomingAttackJaeger();

            if(m_stateManager.GetCurrentState().GetType() == typeof(PlayerUtil.AttackState)) {
                ((PlayerUtil.AttackState)m_stateManager.GetCurrentState()).AttackRealStart(this);
            }
        }

        /// <summary>
        /// Forwards the end of an attack clip to the running AttackState or SpecialAttackState;
        /// other states ignore it.
        /// </summary>
        public void OnAttackFinished() {
            System.Type type = m_stateManager.GetCurrentState().GetType();
            if(type == typeof(PlayerUtil.AttackState)) {
                ((PlayerUtil.AttackState)m_stateManager.GetCurrentState()).AttackFinished(this);
            } else if(type == typeof(PlayerUtil.SpecialAttackState)) {
                ((PlayerUtil.SpecialAttackState)m_stateManager.GetCurrentState()).AttackFinished(this);
            }
        }

        public void SetHitDamage(float value) {
            m_hitDamage = value;
        }

        public float GetHitDamage() {
            return m_hitDamage;
        }

        /// <summary>
        /// Scratch hits deal a quarter of real damage scaled by the bonus and melee modifier.
        /// Example: 20 damage with mod 0.25 and no bonus gives 20 * 0.25 * 1.25 = 6.25.
        /// </summary>
        public float GetScratchDamage() {
            float scratchDamage = m_realDamage * 0.25f * (1 + m_enemyDefeatedBonus + m_weaponDamageMod);   //(0.25 + {0,0.25,0.5,0.75})
            return scratchDamage;
        }

        /// <summary>
        /// Only heavy support beacons have damage here, scaled by (1 + bonus); any other item type
        /// returns 0.
        /// </summary>
        public float GetSupportItemAttackDamage(TELBELOR_GameManager.SupportItemType type) {
            float eventAttackDamage = 0;

            switch(type) {
                case TELBELOR_GameManager.SupportItemType.HeavySupportBeacons:
                eventAttackDamage = TELBELOR_GlobalConfig.Instance.GetHeavySupportDamage() + (TELBELOR_GlobalConfig.Instance.GetHeavySupportDamage() * m_enemyDefeatedBonus);
                break;
            }

            return eventAttackDamage;
        }

        public int GetHitHorizontalDir() {
            return m_hitHorizontalDir;
        }
        public int GetHitVerticalDir() {
            return m_hitVerticalDir;
        }

        public void SetHitHorizontalDir(int value) {
            m_hitHorizontalDir = value;
        }

        public float GetHealth() {
            return m_health;
        }

        /// <summary>
        /// Caps health at m_startHealth; lower values, including negatives, are stored as given.
        /// </summary>
        public void SetHealth(float newHealth) {
            if(newHealth <= m_startHealth) {
                m_health = newHealth;
            } else {
                m_health = m_startHealth;
            }
        }

        public int GetHitsReceived() {
            return m_hitsReceived;
        }

        public void ResetHitsReceived() {
            m_hitsReceived = 0;
        }

        /// <summary>
        /// Takes the side from the camera and restarts the long evade target from the current
        /// position.
        /// </summary>
        public void RegisterCombatCamera(CombatCamera camera) {
            m_camera = camera;
            m_combatPosition = m_camera.GetCombatPosition();

            m_longEvadeEndPosition = transform.position;
        }

        public void UnregisterCombatCamera() {
            m_camera = null;
        }

        ///Momentum
        ///
        public void GainMomentumAttack() {
            if(m_isSpecialAttack || TELBELOR_LevelManager.Instance.IsOnFinisher()) {
                return;
            }

            float toAdd = m_realMomentum * (1 + m_weaponSpeedMod);
            if(TELBELOR_GameManager.Instance.InSpecialTutorialFight()) {
                toAdd *= 2.5f;
            }
            m_currentMomentum += toAdd;

            if(m_currentMomentum >= TELBELOR_GlobalConfig.Instance.m_momentumConversionFactor) {
                TELBELOR_LevelManager.Instance.EnableMomentumBtn();
                m_currentMomentum = TELBELOR_GlobalConfig.Instance.m_momentumConversionFactor;

                TELBELOR_GameManager.Instance.StoryTutorialSpecialCharged();
            }
        }

        /// <summary>
        /// Quarter-size gain; unlike GainMomentumAttack it still runs during a special attack and
        /// is skipped only during a finisher.
        /// </summary>
        public void GainMomentumSmall() {
            if(TELBELOR_LevelManager.Instance.IsOnFinisher()) {
                return;
            }

            float toAdd = (m_realMomentum * 0.25f) * (1 + m_weaponSpeedMod);
            if(TELBELOR_GameManager.Instance.InSpecialTutorialFight()) {
                toAdd *= 2.5f;
            }
            m_currentMomentum += toAdd;

            if(m_currentMomentum >= TELBELOR_GlobalConfig.Instance.m_momentumConversionFactor) {
                TELBELOR_LevelManager.Instance.EnableMomentumBtn();
                m_currentMomentum = TELBELOR_GlobalConfig.Instance.m_momentumConversionFactor;

                TELBELOR_GameManager.Instance.StoryTutorialSpecialCharged();
            }
        }

        /// <summary>
        /// Half-size gain, granted by each started evade; capped and skipped like
        /// GainMomentumSmall.
        /// </summary>
        public void GainMomentumMedium() {
            if(TELBELOR_LevelManager.Instance.IsOnFinisher()) {
                return;
            }

            float toAdd = (m_realMomentum * 0.5f) * (1 + m_weaponSpeedMod);
            if(TELBELOR_GameManager.Instance.InSpecialTutorialFight()) {
                toAdd *= 2.5f;
            }
            m_currentMomentum += toAdd;

            if(m_currentMomentum >= TELBELOR_GlobalConfig.Instance.m_momentumConversionFactor) {
                TELBELOR_LevelManager.Instance.EnableMomentumBtn();
                m_currentMomentum = TELBELOR_GlobalConfig.Instance.m_momentumConversionFactor;

                TELBELOR_GameManager.Instance.StoryTutorialSpecialCharged();
            }
        }

        /// <summary>
        /// Quarter-size loss scaled by (1 + speed mod), halved in the special tutorial fight,
        /// floored at 0; it also resets the level manager's max-momentum time.
        /// </summary>
        public void LoseMomentumAttack() {
            float toLose = (m_realMomentum * 0.25f) * (1 + m_weaponSpeedMod);
            if(TELBELOR_GameManager.Instance.InSpecialTutorialFight()) {
                toLose *= 0.5f;
            }
            m_currentMomentum -= toLose;
            TELBELOR_LevelManager.Instance.DisableMomentumBtn();
            if(m_currentMomentum < 0) {
                m_currentMomentum = 0;
            }

            TELBELOR_LevelManager.Instance.ResetTimeWithMaxMomentum();
        }

        /// <summary>
        /// Half-size loss scaled by (1 - speed mod). Example: 11.25 with mod -0.25 loses 5.625 *
        /// 1.25 = 7.03.
        /// </summary>
        public void LoseMomentumHitBlocked() {
            float toLose = (m_realMomentum * 0.5f) * (1 - m_weaponSpeedMod);
            if(TELBELOR_GameManager.Instance.InSpecialTutorialFight()) {
                toLose *= 0.5f;
            }
            m_currentMomentum -= toLose;
            TELBELOR_LevelManager.Instance.DisableMomentumBtn();
            if(m_currentMomentum < 0) {
                m_currentMomentum = 0;
            }
        }

        /// <summary>
        /// Double-size loss scaled by (1 - speed mod). Example: 11.25 with mod -0.25 loses 22.5 *
        /// 1.25 = 28.125, floored at 0.
        /// </summary>
        public void LoseMomentumHitReceived() {
            float toLose = (m_realMomentum * 2f) * (1 - m_weaponSpeedMod);
            if(TELBELOR_GameManager.Instance.InSpecialTutorialFight()) {
                toLose *= 0.5f;
            }
            m_currentMomentum -= toLose;
            TELBELOR_LevelManager.Instance.DisableMomentumBtn();
            if(m_currentMomentum < 0) {
                m_currentMomentum = 0;
            }
        }

        public float GetCurrentMomentum() {
            return m_currentMomentum;
        }

        /// <summary>
        /// Negative values are stored as 0; there is no upper cap here, unlike the Gain methods.
        /// </summary>
        public void SetCurrentMomentum(float value) {
            if(value < 0) {
                value = 0;
            }
            m_currentMomentum = value;
        }

        /// <summary>
        /// Accumulates: two calls with dir 1 move the target two steps to the right of the original
        /// facing, and a negative dir moves it left.
        /// </summary>
        public void CalculateLongEvadeEndPosition(float dir) {
            m_longEvadeEndPosition += m_originalRight * dir * TELBELOR_GlobalConfig.Instance.m_longEvadePlayerMovement;
        }

        /// <summary>
        /// Puts the fighter back at its home position, restores its original facing and drops any
        /// queued attack.
        /// </summary>
        public void ResetPosition() {
            transform.position = m_playerOriginalPos;
            OnStartLongEvade();
            m_queuedAttack = null;
        }

        /// <summary>
        /// The weapon number indexes the clip list directly; only an empty list is skipped.
        /// </summary>
        public void PlayWeaponAttackSound(int weapon) {
            if(m_SoundWeaponAttack.audio.Length > 0) {
                AudioSource.PlayClipAtPoint(m_SoundWeaponAttack.audio[weapon], TELBELOR_LevelManager.Instance.m_audioPos, m_SoundWeaponAttack.volume);
            }
        }

        public void PlayAttackSound() {
            if(m_SoundAttack.audio.Length > 0) {
                AudioSource.PlayClipAtPoint(m_SoundAttack.audio[UnityEngine.Random.Range(0, m_SoundAttack.audio.Length)], TELBELOR_LevelManager.Instance.m_audioPos, m_SoundAttack.volume);
            }
        }

        public void PlayLongEvadeSound() {
            if(m_SoundLongEvade.audio.Length > 0) {
                AudioSource.PlayClipAtPoint(m_SoundLongEvade.audio[UnityEngine.Random.Range(0, m_SoundLongEvade.audio.Length)], TELBELOR_LevelManager.Instance.m_audioPos, m_SoundLongEvade.volume);
            }
        }

        public void PlayShortEvadeSound() {
            if(m_SoundShortEvade.audio.Length > 0) {
                AudioSource.PlayClipAtPoint(m_SoundShortEvade.audio[UnityEngine.Random.Range(0, m_SoundShortEvade.audio.Length)], TELBELOR_LevelManager.Instance.m_audioPos, m_SoundShortEvade.volume);
            }
        }

        /// <summary>
        /// Plays the clip for this attack number only when the list is long enough; no random
        /// choice is made.
        /// </summary>
        public void PlaySpecialAttackSound(int attackNumber) {
            if(m_SoundSpecialAttack.audio.Length > attackNumber) {
                AudioSource.PlayClipAtPoint(m_SoundSpecialAttack.audio[attackNumber], TELBELOR_LevelManager.Instance.m_audioPos, m_SoundSpecialAttack.volume);
            }
        }

        public void PlaySpecialHitEnemySound(int attackNumber) {
            if(m_SoundSpecialHitEnemy.audio.Length > attackNumber) {
                AudioSource.PlayClipAtPoint(m_SoundSpecialHitEnemy.audio[attackNumber], TELBELOR_LevelManager.Instance.m_audioPos, m_SoundSpecialHitEnemy.volume);
            }
        }

        public void PlayDeathSound() {
            if(m_SoundDeath.audio.Length > 0) {
                AudioSource.PlayClipAtPoint(m_SoundDeath.audio[UnityEngine.Random.Range(0, m_SoundDeath.audio.Length)], TELBELOR_LevelManager.Instance.m_audioPos, m_SoundDeath.volume);
            }
        }

        public void PlayParrySound() {
            if(m_SoundParry.audio.Length > 0) {
                AudioSource.PlayClipAtPoint(m_SoundParry.audio[UnityEngine.Random.Range(0, m_SoundParry.audio.Length)], TELBELOR_LevelManager.Instance.m_audioPos, m_SoundParry.volume);
            }
        }

        /// <summary>
        /// Faces the fighter along the forward vector saved in Start, undoing any turn made during
        /// the fight.
        /// </summary>
        public void OnStartLongEvade() {
            transform.LookAt(transform.position + m_originalFw);
        }

        public void OnEndLongEvade() {

        }

        /// <summary>
        /// Marks that the fight slowed on a last hit; the next attack input ends that slow motion
        /// through StopSlow.
        /// </summary>
        public void StoppedLastHit() {
            m_stoppedLastHit = true;
        }

        public void CancelStoppedLastHit() {
            m_stoppedLastHit = false;
        }

        public void ChangedState() {
        }

        /// <summary>
        /// Health as a fraction of start health, e.g. 265 of 530 gives 0.5.
        /// </summary>
        public float GetRemainingHealthRatio() {
            return m_health / m_startHealth;
        }

        /// <summary>
        /// Keyboard mapping for testing: the down arrow holds and releases a block, the side arrows
        /// evade, and M sets momentum to 200 directly.
        /// </summary>
        private void CheckForInputDebug() {
            if(Input.GetKeyDown(KeyCode.DownArrow)) {
                OnBlock();
            } else if(Input.GetKeyUp(KeyCode.DownArrow)) {
                OnBlockReleased();
            } else if(Input.GetKeyDown(KeyCode.LeftArrow)) {
                OnEvadeLeft();
            } else if(Input.GetKeyDown(KeyCode.RightArrow)) {
                OnEvadeRight();
            } else if(Input.GetKeyDown(KeyCode.M)) {
                m_currentMomentum = 200f;
            }
        }

        /// <summary>
        /// Maps directions to clip names: up-diagonals pick the clips named low and down-diagonals
        /// the clips named high, while AD_NONE falls back to the mid right attack.
        /// </summary>
        public string GetAttackAnimName(AttackDirection dir) {
            string animationName;
            switch(dir) {
                case AttackDirection.AD_RIGHT:
                animationName = "jaeger_attack_mid_right";
                break;

                case AttackDirection.AD_RIGHT_UP:
                animationName = "jaeger_attack_low_right";
                break;

                case AttackDirection.AD_RIGHT_DOWN:
                animationName = "jaeger_attack_high_right";
                break;


                case AttackDirection.AD_LEFT:
                animationName = "jaeger_attack_mid_left";
                break;


                case AttackDirection.AD_LEFT_UP:
                animationName = "jaeger_attack_low_left";
                break;


                case AttackDirection.AD_LEFT_DOWN:
                animationName = "jaeger_attack_high_left";
                break;

                case AttackDirection.AD_UP:
                animationName = "jaeger_attack_uppercut";
                break;


                case AttackDirection.AD_DOWN:
                animationName = "jaeger_attack_downhook";
                break;

                default:
                animationName = "jaeger_attack_mid_right";
                break;
            }

            return animationName;
        }

        /// <summary>
        /// Right-side directions give horizontal 1, left-side -1 and up or down 0; up variants give
        /// vertical 1, down variants -1 and the middle ones 0.
        /// </summary>
        public void SetAttackDirValues(AttackDirection dir) {
            ///1 left, 2 right
            switch(dir) {
                ///1 low, 2 high, 3 mid
                case AttackDirection.AD_RIGHT:
                m_hitHorizontalDir = 1;
                m_hitVerticalDir = 0;
                break;

                case AttackDirection.AD_RIGHT_UP:
                m_hitHorizontalDir = 1;
                m_hitVerticalDir = 1;
                break;

                case AttackDirection.AD_RIGHT_DOWN:
                m_hitHorizontalDir = 1;
                m_hitVerticalDir = -1;
                break;


                case AttackDirection.AD_LEFT:
                m_hitHorizontalDir = -1;
                m_hitVerticalDir = 0;
                break;


                case AttackDirection.AD_LEFT_UP:
                m_hitHorizontalDir = -1;
                m_hitVerticalDir = 1;
                break;


                case AttackDirection.AD_LEFT_DOWN:
                m_hitHorizontalDir = -1;
                m_hitVerticalDir = -1;
                break;

                case AttackDirection.AD_UP:
                m_hitHorizontalDir = 0;
                m_hitVerticalDir = 1;
                break;


                case AttackDirection.AD_DOWN:
                m_hitHorizontalDir = 0;
                m_hitVerticalDir = -1;
                break;

                default:
                m_hitHorizontalDir = 0;
                m_hitVerticalDir = 0;
                break;
            }
        }

        /// <summary>
        /// Lands a normal attack hit only in AttackState; the armed flag is cleared before the hit
        /// so a repeated call does nothing.
        /// </summary>
        public void TeleportAttack() {
            if(IsInputBlocked()) {
                return;
            }

            if(!m_activeHitDamage) {
                return;
            }

            if(m_stateManager.GetCurrentState().GetType() == typeof(PlayerUtil.AttackState)) {
                m_activeHitDamage = false;
                HitKaijuOnTeleport();
                ((PlayerUtil.AttackState)m_stateManager.GetCurrentState()).TeleportAttack();
            }
        }

        /// <summary>
        /// Plays hit effects and camera shake for a landed normal hit, then shows a combo popup at
        /// exactly 3 and 6 combo hits and on every hit from 10 on, never during a finisher.
        /// </summary>
        public void NormalHitEnemy() {
            OnNormalDamageOnPlayer(m_currentAttackDirection);
            TELBELOR_FXManager.Instance.OnEnemyHit(GetHitHorizontalDir(), GetHitVerticalDir());
            TELBELOR_FXManager.Instance.OnNormalDamageOnEnemy();
            TELBELOR_FXManager.Instance.OnPlayerMeleeAttack(GetHitHorizontalDir());

            m_camera.JaegerHit();

            if (m_onFinisher == false)
            {
                int combo = TELBELOR_LevelManager.Instance.GetContinuousCombo();
                if (combo == 3)
                {
                    TELBELOR_LevelManager.Instance.UpdateTextPopup(TELBELOR_LevelManager.PopUpMessages.COMBO1, Color.white);
                }
                else if (combo == 6)
                {
                    TELBELOR_LevelManager.Instance.UpdateTextPopup(TELBELOR_LevelManager.PopUpMessages.COMBO2, Color.cyan);
                }
                else if (combo >= 10)
                {
                    TELBELOR_LevelManager.Instance.UpdateTextPopup(TELBELOR_LevelManager.PopUpMessages.COMBO3, Color.blue);
                }
            }

            
        }

        /// <summary>
        /// Same effects as a normal hit, but the camera reaction depends on m_lastHitSpecial, which
        /// SetLastHitSpecial raises and EndLastHitSpecial clears.
        /// </summary>
        public void SpecialHitEnemy() {
            OnNormalDamageOnPlayer(m_currentAttackDirection);
            TELBELOR_FXManager.Instance.OnEnemyHit(GetHitHorizontalDir(), GetHitVerticalDir());
            TELBELOR_FXManager.Instance.OnNormalDamageOnEnemy();
            TELBELOR_FXManager.Instance.OnPlayerMeleeAttack(GetHitHorizontalDir());

            if(m_lastHitSpecial) {
                m_camera.JaegerLastSpecialHit();
            } else {
                m_camera.JaegerSpecialHit();
            }
        }

        /// <summary>
        /// Also raises the slow flag, which stays set after EndLastHitSpecial until
        /// IncomingAttackJaeger clears it.
        /// </summary>
        public void SetLastHitSpecial() {
            m_lastHitSpecial = true;
            m_lastHitSpecialSlow = true;
        }

        public void EndLastHitSpecial() {
            m_lastHitSpecial = false;
        }

        public bool IsLastHitSpecialSlow() {
            return m_lastHitSpecialSlow;
        }

        public void ScratchHitEnemy() {
            OnScratchDamageOnPlayer(m_currentAttackDirection);
            TELBELOR_FXManager.Instance.OnEnemyScratchHit();
            TELBELOR_FXManager.Instance.OnPlayerMeleeAttack(GetHitHorizontalDir());

            m_camera.JaegerScratch();

            TELBELOR_LevelManager.Instance.UpdateTextPopup(TELBELOR_LevelManager.PopUpMessages.SCRATCH, Color.grey);
        }

        /// <summary>
        /// Ends tap charging and raises the current hit damage by the clamped tap ratio. Example: 5
        /// of 10 maximum taps with a max extra factor of 1 turns 4 damage into 6; extra taps beyond
        /// the maximum add nothing more.
        /// </summary>
        public void EndSpecialAttackCharge() {
            m_onChargeSpecialAttack = false;
            float ratio = (float)m_extraDamageTaps / TELBELOR_GlobalConfig.Instance.m_specialAttackMaxTaps;
            ratio = Mathf.Clamp(ratio, 0, 1);

            float damage = GetHitDamage();
            SetHitDamage(damage + (damage * ratio * TELBELOR_GlobalConfig.Instance.m_specialAttackMaxExtraDamage));
        }

        /// <summary>
        /// A finisher drops any queued attack, and while it runs the Gain momentum methods stop
        /// adding.
        /// </summary>
        public void OnFinisher() {
            m_onFinisher = true;
            m_queuedAttack = null;
        }

        public bool IsOnFinisher() {
            return m_onFinisher;
        }

        public float GetAnimationSpeedMultiplier() {
            return m_realMovSpeed;
        }

        public float GetRealMomentum() {
            return m_realMomentum;
        }

        /// <summary>
        /// True once the hits counted in HitKaijuOnTeleport reach the truncated m_maxFinisherHits.
        /// </summary>
        public bool IsFinisherBarComplete() {
            return m_currentFinisherHits >= m_maxFinisherHits;
        }

        public void SetBlockAttacks(bool value) {
            m_blockAttacks = value;
        }

        /// <summary>
        /// Clears the scene object references held by this component when it is destroyed.
        /// </summary>
        void OnDestroy() {
            m_attackWeaponCamaraL = null;
            m_attackWeaponCamaraR = null;
            m_mainCamera = null;

            m_InputManager = null;
            m_InputDebugMsg = null;
            m_inputFeedback = null;

            m_attackFeedback = null;
            m_normalDamage = null;
            m_scratchHitEnemy = null;
            m_specialAttackLFx = null;
            m_specialAttackRFx = null;
        }
    }
}
