/*
 * Drives one boss-style enemy: TELBELOR_Enemy holds health, per-phase combo weights and sounds,
 * and answers hit, parry and evade queries from other game code, while EnemyStateManager switches
 * among StartState, AttackState and OpenState. Each frame Update runs the state manager, then
 * turns the body toward a queued attack direction. The state manager reads Animator layer 0
 * (current clip, next clip, transition) and the curve "StartAttackKaiju" to decide when to change
 * logic state. Animator parameters are the shared channel: states set bools such as "combo{N}" or
 * "EndDefense", and read curves such as "HitLeft" or "AttackSpeed". Start must run before anything
 * that touches m_stateManager or m_animator.
 */
using UnityEngine;

using EnemyUtil;

/// <summary>
/// Enemy component; its public methods are the interface other code uses to test attack lanes,
/// apply damage, and report parries and evasions.
/// </summary>
public class TELBELOR_Enemy : MonoBehaviour
{
    /// <summary>
    /// Per-phase settings, indexed by TELBELOR_LevelManager.m_currentPhase - 1.
    /// </summary>
    [System.Serializable]
    public class EnemyPhaseCombo
    {
        [SerializeField]
        public string name;
        /// <summary>
        /// Relative weights, one per combo. Combo i maps to the animator bool "combo{i}" and is
        /// picked with probability weight/sum; with {1, 3}, combo0 is chosen 25% of the time and
        /// combo1 75%.
        /// </summary>
        [SerializeField]
        public float[] comboPriority;

        /// <summary>
        /// Health floor for the phase: damage clamps health to this value, and HasChangedPhase
        /// reports true once health reaches it.
        /// </summary>
        [SerializeField]
        public float HealthToChangePhase = 70f;
    };

    /// <summary>
    /// 1-based: AttackState reads m_kaijuSpeedMultiplier[m_category - 1] and maps categories 2 to 5
    /// to unparryable chances of 10%, 13.5%, 17% and 20%; any other value gives 0%.
    /// </summary>
    [SerializeField]
    public int m_category = 1;

    [SerializeField]
    public float m_health = 100f;

    /// <summary>
    /// Base damage of a landed attack; AttackHit multiplies it by the animator float
    /// "HitMultiplier" and by 1.5 for an unparriable attack.
    /// </summary>
    [SerializeField]
    public float m_normalAttackDamage = 10f;

    [SerializeField]
    public EnemyPhaseCombo[] m_phaseCombo;

    // Animation variables.
    public float m_animationSpeedMultiplier = 1.2f;

    /// <summary>
    /// Audio bank: callers pick one clip uniformly with the int overload of Random.Range, whose
    /// upper bound is exclusive, and play it at the level manager's audio position.
    /// </summary>
    [System.Serializable]
    public class SoundConfig
    {
        public AudioClip[] audio;
        public float volume = 1f;
    }

    /// <summary>
    /// Played in GotHit for a non-special hit that lands while the enemy is open.
    /// </summary>
    [SerializeField]
    public SoundConfig m_SoundHit;

    /// <summary>
    /// Played in GotHit when the hit arrives during StartState.
    /// </summary>
    [SerializeField]
    public SoundConfig m_SoundBlock;

    [SerializeField]
    public SoundConfig m_SoundAttack;

    [SerializeField]
    public SoundConfig m_SoundParry;

    [SerializeField]
    public SoundConfig m_SoundSpecial;

    [HideInInspector]
    public Animator m_animator;

    /// <summary>
    /// Set from the animator int "combo{N}AttacksCount" when StartState picks a combo and
    /// decremented on each AttackState.Enter; when it is 0 as the attack speeds back up, the weapon
    /// story tutorial is triggered.
    /// </summary>
    [HideInInspector]
    public int m_remainingAttacksInCombo;

    /// <summary>
    /// Lane values copied each frame from animator curves while an attack is live; a value above 0
    /// means that lane currently threatens. AttackHit, OnAttackParried and AttackState.Exit zero
    /// left, right and center.
    /// </summary>
    private float m_hitLeft;
    private float m_hitCenter;
    private float m_hitRight;
    private float m_hitUpper;
    private float m_hitDamage;

    private float m_hitHorizontalDir;
    private float m_hitVerticalDir;

    /// <summary>
    /// Bonus accumulated from parries and evasions, read and cleared by
    /// GetWeaknessExtraTimeAndResetValue.
    /// </summary>
    private float m_weaknessExtraTime;

    /// <summary>
    /// Every renderer on this object and its children; StartState drives "_Multiplier" on their
    /// shared materials.
    /// </summary>
    [HideInInspector]
    public Renderer[] m_emissiveRenderer;

    // Variables for the enemy state management.
    [HideInInspector]
    public EnemyStateManager m_stateManager;

    [HideInInspector]
    public CombatCamera m_camera;

    /// <summary>
    /// Set by EnableMovement(true) and cleared by the next StartState.Enter, which then uses the
    /// first-idle wait instead of the regular one.
    /// </summary>
    [HideInInspector]
    public bool m_firstIdle;

    /// <summary>
    /// Reset to false on every AttackState.Enter and set true once the unparryable effect starts;
    /// while true, AttackHit adds 50% damage.
    /// </summary>
    [HideInInspector]
    public bool m_isUnparriable;

    /// <summary>
    /// Facing recorded when movement is enabled; the END phase of the attack rotation turns back to
    /// it.
    /// </summary>
    private Vector3 m_baseFw;
    /// <summary>
    /// Facing at the moment an attack rotation is queued; START blends from it toward m_attackFw.
    /// </summary>
    private Vector3 m_originalFw;
    private Vector3 m_attackFw;
    private float m_rotationLength;
    private float m_rotationInternalTimer;
    [HideInInspector]
    public float m_stunLength;

    /// <summary>
    /// START turns toward the target over 40% of the attack length, STOP holds for 30%, END turns
    /// back over 30%; MAX means idle, since the switch has no case for it.
    /// </summary>
    private enum RotationStates
    {
        START,
        STOP,
        END,
        MAX
    };
    private RotationStates m_rotationState = RotationStates.MAX;

    /// <summary>
    /// Health at Start, kept as the reference for full health.
    /// </summary>
    [HideInInspector]
    public float m_fullHealth = 100f;

    /// <summary>
    /// Index of the combo StartState last chose; -1 until the first choice.
    /// </summary>
    [HideInInspector]
    public int m_lastCombo = -1;

    /// <summary>
    /// The state manager is built before the Animator is cached; its constructor enters StartState,
    /// whose Enter reads only global config and the level manager, so the null Animator is not
    /// touched yet.
    /// </summary>
    private void Start()
    {
        m_stateManager = new EnemyStateManager(this);
        m_animator = GetComponent<Animator>();

        // GetComponentsInChildren also returns renderers on this GameObject itself.
        m_emissiveRenderer = GetComponentsInChildren<Renderer>();

        TELBELOR_LevelManager.Instance.RegisterEnemy(this);
        TELBELOR_FXManager.Instance.RegisterEmissionPointsEnemy();

        // Disables the Animator, so the enemy stays still until EnableMovement(true) is called;
        // Update keeps running the state manager meanwhile.
        EnableMovement(false);

        m_animator.speed = m_animationSpeedMultiplier;

        // Captures the inspector health before any damage.
        m_fullHealth = m_health;
    }

    /// <summary>
    /// The state manager runs first, so a rotation queued by an attack starting this frame begins
    /// advancing in the same frame.
    /// </summary>
    private void Update()
    {
        m_stateManager.Update();
        UpdateAttackRotation();
    }

    /// <summary>
    /// Set once by OnFinisher; nothing here clears it.
    /// </summary>
    private bool m_onFinisher;

    /// <summary>
    /// Enabling schedules a fresh StartState, which the state manager commits on its next Update.
    /// m_firstIdle is set first, so that StartState uses the longer first-idle time. Disabling only
    /// stops the Animator.
    /// </summary>
    public void EnableMovement(bool enable)
    {
        if (enable)
        {
            m_stateManager.m_nextState = new StartState();
            m_animator.SetBool("GotHit", false);
            m_animator.SetBool("IncomingAtt", false);
            // Later attack rotations return to this facing.
            m_baseFw = transform.forward;
            m_firstIdle = true;
        }

        m_animator.enabled = enable;
    }

    #region Hit points functions.

    /// <summary>
    /// A lane counts as hitting only while its copied curve value is strictly positive.
    /// </summary>
    public bool IsHittingLeft()
    {
        return m_hitLeft > 0f;
    }

    public bool IsHittingCenter()
    {
        return m_hitCenter > 0f;
    }

    public bool IsHittingRight()
    {
        return m_hitRight > 0f;
    }

    public bool IsHittingUpper()
    {
        return m_hitUpper > 0f;
    }

    public void SetHitLeft(float value)
    {
        m_hitLeft = value;
    }

    public void SetHitRight(float value)
    {
        m_hitRight = value;
    }

    public void SetHitCenter(float value)
    {
        m_hitCenter = value;
    }

    public void SetHitUpper(float value)
    {
        m_hitUpper = value;
    }

    public void SetHitHorizontalDir(float value)
    {
        m_hitHorizontalDir = value;
    }

    public float GetHitHorizontalDir()
    {
        return m_hitHorizontalDir;
    }

    public void SetHitVerticalDir(float value)
    {
        m_hitVerticalDir = value;
    }

    public float GetHitVerticalDir()
    {
        return m_hitVerticalDir;
    }

    public void SetHitDamage(float value)
    {
        m_hitDamage = value;
    }

    public float GetHitDamage()
    {
        return m_hitDamage;
    }

    public void SetWeaknessExtraTime(float value)
    {
        m_weaknessExtraTime = value;
    }

    /// <summary>
    /// Priority order: three or more continuous parries give the perfect-parry bonus, else three or
    /// more continuous evades give the perfect-evade bonus, else the accumulated value. The bonus
    /// replaces the accumulated time rather than adding to it. The accumulator is cleared in every
    /// case, so a second call returns 0 unless the streak conditions still hold.
    /// </summary>
    public float GetWeaknessExtraTimeAndResetValue()
    {
        float val = 0f;

        if (TELBELOR_LevelManager.Instance.GetContinuousParries() >= 3)
        {
            val = TELBELOR_GlobalConfig.Instance.m_kaijuWeaknessTimePerfectParryBonus;
        }
        else if (TELBELOR_LevelManager.Instance.GetContinuousEvades() >= 3)
        {
            val = TELBELOR_GlobalConfig.Instance.m_kaijuWeaknessTimePerfectEvadeBonus;
        }
        else
        {
            val = m_weaknessExtraTime;
        }

        m_weaknessExtraTime = 0f;

        return val;
    }

    /// <summary>
    /// Only in AttackState does this latch the hit, so AttackState stops copying lane curves, and
    /// store new damage; otherwise m_hitDamage keeps its previous value. Lanes are cleared in every
    /// case so the same swing cannot be detected twice.
    /// </summary>
    public void AttackHit()
    {
        if (m_stateManager.GetCurrentState().GetType() == typeof(AttackState))
        {
            ((AttackState)m_stateManager.GetCurrentState()).attackHit();

            // Example: base 10, "HitMultiplier" 2 and an unparriable attack give 10 × 2 × 1.5 =
            // 30.
            var damage = m_normalAttackDamage * m_animator.GetFloat("HitMultiplier");
            if (m_isUnparriable) damage *= 1.5f;
            SetHitDamage(damage);
        }

        SetHitLeft(0f);
        SetHitRight(0f);
        SetHitCenter(0f);
    }

    /// <summary>
    /// Attacks whose damage multiplier is 1.5 or more count as special.
    /// </summary>
    public bool IsSpecialAttack()
    {
        return m_animator.GetFloat("HitMultiplier") >= 1.5f;
    }

    /// <summary>
    /// Three outcomes by logic state: in OpenState the hit lands, drives hit animations by
    /// direction, reduces health and returns true; in StartState it is blocked with sound, effect
    /// and camera shake, which need a registered camera; in any other state the level manager is
    /// told of a scratch. Only the first returns true.
    /// </summary>
    public bool GotHit(float damage, int hitHorizontalDir, int hitVerticalDir, bool isSpecialAttack)
    {
        bool openState = m_stateManager.GetCurrentState().GetType() == typeof(OpenState);
        bool startState = m_stateManager.GetCurrentState().GetType() == typeof(StartState);

        if (openState)
        {
            // Open logically but the animator not yet in an open or hit clip: "BreakCombo" pushes
            // it out of the combo into the open branch.
            if (openState && !m_stateManager.IsOnOpenForAttackState())
            {
                m_animator.SetBool("BreakCombo", true);
            }

            m_animator.SetBool("GotHit", true);
            m_animator.SetInteger("IncomingAttDir", hitHorizontalDir);
            m_animator.SetInteger("IncomingAttVecticalDir", hitVerticalDir);


            if (openState)
            {
                ((OpenState)m_stateManager.GetCurrentState()).GotHit();
            }

            // Example: phase threshold 70, health 75, damage 10 gives 65, which the clamp raises
            // to 70, so one phase cannot be skipped in a single hit.
            m_health -= damage;

            // Block to not go lower than the minimum health when a new phase starts.
            float minHealth = GetMinHealthThisPhase();
            if (m_health < minHealth) m_health = minHealth;

            // Special attacks play no hit sound here.
            if (!isSpecialAttack)
            {
                AudioSource.PlayClipAtPoint(m_SoundHit.audio[Random.Range(0, m_SoundHit.audio.Length)], TELBELOR_LevelManager.Instance.m_audioPos, m_SoundHit.volume);
            }

            return true;

        }
        else if (startState)
        {
            AudioSource.PlayClipAtPoint(m_SoundBlock.audio[Random.Range(0, m_SoundBlock.audio.Length)], TELBELOR_LevelManager.Instance.m_audioPos, m_SoundBlock.volume);

            TELBELOR_FXManager.Instance.OnEnemyBlock();
            m_camera.KaijuBlockHit();
        }
        else
        {
            TELBELOR_LevelManager.Instance.ScratchEnemy();
        }

        return false;
    }

    /// <summary>
    /// Applies damage in any state, with no animation, sound or return value, but with the same
    /// phase floor.
    /// </summary>
    public void GotHitWeak(float damage)
    {
        m_health -= damage;

        // Block to not go lower than the minimum health when a new phase starts.
        float minHealth = GetMinHealthThisPhase();
        if (m_health < minHealth) m_health = minHealth;
    }

    /// <summary>
    /// Same clamp as GotHit regardless of state; reading the floor before subtracting does not
    /// change the result. Always reports success.
    /// </summary>
    public bool GotHitSpecial(float damage)
    {
        // Block to not go lower than the minimum health when a new phase starts.
        float minHealth = GetMinHealthThisPhase();
        m_health -= damage;
        if (m_health < minHealth) m_health = minHealth;

        return true;
    }

    /// <summary>
    /// Latches the hit in AttackState so lane curves stop being copied, but sets no damage; each
    /// parry adds the configured parry bonus to the weakness time.
    /// </summary>
    public void OnAttackParried()
    {
        if (m_stateManager.GetCurrentState().GetType() == typeof(AttackState))
        {
            ((AttackState)m_stateManager.GetCurrentState()).attackHit();
        }

        SetHitLeft(0f);
        SetHitRight(0f);
        SetHitCenter(0f);
        m_weaknessExtraTime += TELBELOR_GlobalConfig.Instance.m_kaijuWeaknessTimeParryBonus;
    }

    /// <summary>
    /// Each evasion adds the configured evasion bonus to the weakness time.
    /// </summary>
    public void OnAttackEvaded()
    {
        m_weaknessExtraTime += TELBELOR_GlobalConfig.Instance.m_kaijuWeaknessTimeEvasionBonus;
    }

    /// <summary>
    /// The block succeeds in StartState or while the animator bool "EndWeakness" is set.
    /// "IncomingAtt" stays set until the state manager sees a transition into Block or Block2 and
    /// clears it.
    /// </summary>
    public bool BlockIncomingAttack()
    {
        if ((m_stateManager.GetCurrentState().GetType() == typeof(StartState)) || m_animator.GetBool("EndWeakness"))
        {
            m_animator.SetBool("IncomingAtt", true);
            return true;
        }

        return false;
    }

    public float GetHealth()
    {
        return m_health;
    }

    /// <summary>
    /// m_currentPhase is 1-based. Damage clamps health at the threshold, so health ends up exactly
    /// on it and the &lt;= test catches that.
    /// </summary>
    public bool HasChangedPhase()
    {
        int currentPhase = (TELBELOR_LevelManager.Instance.m_currentPhase - 1);
        if (m_health <= m_phaseCombo[currentPhase].HealthToChangePhase)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Past the last configured phase the floor is 0, so health can then fall to zero.
    /// </summary>
    public float GetMinHealthThisPhase()
    {
        int currentPhase = (TELBELOR_LevelManager.Instance.m_currentPhase - 1);

        if (currentPhase < m_phaseCombo.Length)
        {
            return m_phaseCombo[currentPhase].HealthToChangePhase;
        }

        return 0f;
    }

    #endregion // Hit points functions.

    #region Class interface.

    /// <summary>
    /// Needed before GotHit can take its block path, which calls m_camera.
    /// </summary>
    public void RegisterCombatCamera(CombatCamera camera)
    {
        m_camera = camera;
    }

    public void UnregisterCombatCamera()
    {
        m_camera = null;
    }

    /// <summary>
    /// Does nothing when the bank is empty.
    /// </summary>
    public void PlayAttackSound()
    {
        if (m_SoundAttack.audio.Length > 0)
        {
            int index = Random.Range(0, m_SoundAttack.audio.Length);
            AudioSource.PlayClipAtPoint(m_SoundAttack.audio[index], TELBELOR_LevelManager.Instance.m_audioPos, m_SoundAttack.volume);
        }
    }

    /// <summary>
    /// Forces OpenState on the next state-manager Update and sets a flag that stops automatic
    /// returns to StartState until the animator reaches Open or a hit clip.
    /// </summary>
    public void GoToOpenState()
    {
        m_stateManager.GoToOpenState();
    }

    /// <summary>
    /// Checks the animator clip cached at the last state-manager Update, not the logic state, so it
    /// can differ from GetCurrentState for a frame or during transitions.
    /// </summary>
    public bool IsOnOpenState()
    {
        return m_stateManager.IsOnOpenForAttackState();
    }

    /// <summary>
    /// attackLength is an animator clip length in seconds. The target direction points from the
    /// enemy to the player's end position and keeps any vertical offset. Calling again restarts the
    /// sequence from START.
    /// </summary>
    public void QueueAttackRotation(float attackLength)
    {
        Vector3 kaijuPosition = transform.position;
        Vector3 attackvector = TELBELOR_LevelManager.Instance.GetPlayerEndPosition() - kaijuPosition;
        attackvector.Normalize();
        m_originalFw = transform.forward;
        m_attackFw = attackvector;

        m_rotationLength = attackLength;

        m_rotationState = RotationStates.START;
        m_rotationInternalTimer = 0f;
    }

    /// <summary>
    /// The timer advances by deltaTime scaled by animator.speed, so AttackState's slowdown also
    /// slows the turn. Example with length 2 s at speed 1: turn in 0.8 s, hold 0.6 s, turn back 0.6
    /// s.
    /// </summary>
    public void UpdateAttackRotation()
    {
        // Keeps counting in MAX too; QueueAttackRotation resets it before use.
        m_rotationInternalTimer += Time.deltaTime * m_animator.speed;

        switch (m_rotationState)
        {
            case RotationStates.START:
                if (m_rotationInternalTimer < m_rotationLength * 0.4f)
                {
                    // Example: length 2, timer 0.4 gives lerp 0.5, halfway between the original
                    // and attack directions. The blended vector is not normalized, which is fine
                    // because LookAt uses only its direction.
                    float lerp = m_rotationInternalTimer / (m_rotationLength * 0.4f);
                    Vector3 fw = m_originalFw * (1 - lerp) + m_attackFw * lerp;
                    transform.LookAt(transform.position + fw);
                }
                else
                {
                    transform.LookAt(transform.position + m_attackFw);
                    // Each phase restarts the timer, and any overshoot past the boundary is
                    // dropped.
                    m_rotationInternalTimer = 0f;
                    m_rotationState = RotationStates.STOP;
                }
                break;
            case RotationStates.STOP:
                if (m_rotationInternalTimer >= m_rotationLength * 0.3f)
                {
                    m_rotationInternalTimer = 0f;
                    m_rotationState = RotationStates.END;
                }
                break;
            case RotationStates.END:
                // END blends from the attack facing back to m_baseFw over 30% of the length.
                if (m_rotationInternalTimer < m_rotationLength * 0.3f)
                {
                    float lerp = m_rotationInternalTimer / (m_rotationLength * 0.3f);
                    Vector3 fw = m_attackFw * (1 - lerp) + m_baseFw * lerp;
                    transform.LookAt(transform.position + fw);
                }
                else
                {
                    transform.LookAt(transform.position + m_baseFw);
                    m_rotationInternalTimer = 0f;
                    m_rotationState = RotationStates.MAX;
                }
                break;
        }
    }

    /// <summary>
    /// Ignored outside AttackState; inside it, the attack speed climbs back to normal from the next
    /// frame.
    /// </summary>
    public void CancelSlowDown()
    {
        if (m_stateManager.GetCurrentState().GetType() == typeof(AttackState))
        {
            ((AttackState)m_stateManager.GetCurrentState()).CancelSlowDown();
        }
    }

    #endregion // Class interface.

    /// <summary>
    /// Does nothing when the bank is empty.
    /// </summary>
    public void PlayParrySound()
    {
        if (m_SoundParry.audio.Length > 0)
        {
            AudioSource.PlayClipAtPoint(m_SoundParry.audio[Random.Range(0, m_SoundParry.audio.Length)], TELBELOR_LevelManager.Instance.m_audioPos, m_SoundParry.volume);
        }
    }

    /// <summary>
    /// Does nothing when the bank is empty; AttackState calls it once per special attack.
    /// </summary>
    public void PlaySpecialSound()
    {
        if (m_SoundSpecial.audio.Length > 0)
        {
            AudioSource.PlayClipAtPoint(m_SoundSpecial.audio[Random.Range(0, m_SoundSpecial.audio.Length)], TELBELOR_LevelManager.Instance.m_audioPos, m_SoundSpecial.volume);
        }
    }
    
    /// <summary>
    /// Sticky flag reported by IsOnFinisher.
    /// </summary>
    public void OnFinisher()
    {
        m_onFinisher = true;
    }
    
    public bool IsOnFinisher()
    {
        return m_onFinisher;
    }

    /// <summary>
    /// Drops references so nothing keeps the Animator, renderers, state manager or camera reachable
    /// through this component.
    /// </summary>
    private void OnDestroy()
    {
        m_animator = null;
        m_emissiveRenderer = null;
        m_stateManager = null;
        m_camera = null;
    }
};


namespace EnemyUtil
{
    /// <summary>
    /// Owns the logic state. Each Update caches layer-0 animator info, runs the current state,
    /// infers the next state from transitions into known clips, starts AttackState when the
    /// "StartAttackKaiju" curve rises from 0, then commits any pending m_nextState by calling Exit,
    /// then Enter. Only one change is committed per frame, and a pending state blocks the inference
    /// steps.
    /// </summary>
    public class EnemyStateManager
    {
        private BaseState m_currentState;
        public BaseState m_nextState;

        /// <summary>
        /// Refreshed at the start of each Update and read later by IsOnOpenForAttackState.
        /// </summary>
        private AnimatorStateInfo m_CurrentStateInfo;
        private AnimatorStateInfo m_NextStateInfo;
        private AnimatorTransitionInfo m_TransitionInfo;
        /// <summary>
        /// The last handled transition; comparing against it makes each animator transition act
        /// only once, not on every frame it blends.
        /// </summary>
        private AnimatorTransitionInfo m_lastTransitionInfo = new AnimatorTransitionInfo();
        private TELBELOR_Enemy m_enemy;

        /// <summary>
        /// Rising-edge guard: armed only when the start curve reads exactly 0 and disarmed after
        /// any state change, so one curve pulse starts at most one attack.
        /// </summary>
        private bool m_attackCanStart;
        /// <summary>
        /// Set by GoToOpenState and cleared when the animator reaches Open or a hit clip; while
        /// set, transitions to Start or Block do not return the logic to StartState.
        /// </summary>
        private bool m_forceOpenState;

        /// <summary>
        /// Enters StartState at once; this runs from the enemy's Start, before the enemy caches its
        /// Animator.
        /// </summary>
        public EnemyStateManager(TELBELOR_Enemy enemy)
        {
            m_currentState = new StartState();
            m_enemy = enemy;
            m_currentState.Enter(m_enemy);
        }

        // Some animator state hash ids.
        private static int STATE_START = Animator.StringToHash("Base Layer.Start");
        private static int STATE_BLOCK = Animator.StringToHash("Base Layer.Block");
        private static int STATE_BLOCK2 = Animator.StringToHash("Base Layer.Block2");
        private static int STATE_OPEN = Animator.StringToHash("OpenForAttack.Open");
        // Normal Hits.
        private static int STATE_HIT_LEFT = Animator.StringToHash("OpenForAttack.HitLeftMid");
        private static int STATE_HIT_LEFT2 = Animator.StringToHash("OpenForAttack.HitLeftMid2");
        private static int STATE_HIT_RIGHT = Animator.StringToHash("OpenForAttack.HitRightMid");
        private static int STATE_HIT_RIGHT2 = Animator.StringToHash("OpenForAttack.HitRightMid2");
        private static int STATE_HIT_UP = Animator.StringToHash("OpenForAttack.HitUp");
        private static int STATE_HIT_UP2 = Animator.StringToHash("OpenForAttack.HitUp2");
        private static int STATE_HIT_DOWN = Animator.StringToHash("OpenForAttack.HitDown");
        private static int STATE_HIT_DOWN2 = Animator.StringToHash("OpenForAttack.HitDown2");
        private static int STATE_HIT_PROJECTILE = Animator.StringToHash("OpenForAttack.HitProjectile");

        /// <summary>
        /// Order matters: info is cached before the current state runs, and inference happens
        /// before the commit at the end.
        /// </summary>
        public void Update()
        {
            m_CurrentStateInfo = m_enemy.m_animator.GetCurrentAnimatorStateInfo(0);
            m_NextStateInfo = m_enemy.m_animator.GetNextAnimatorStateInfo(0);
            m_TransitionInfo = m_enemy.m_animator.GetAnimatorTransitionInfo(0);

            m_currentState.Update(m_enemy);

            // State machine for kaiju.
            float startAttack = m_enemy.m_animator.GetFloat("StartAttackKaiju");

            // Reacts only when nothing is pending, layer 0 is blending, and this transition is not
            // the one handled last.
            if (m_nextState == null && m_enemy.m_animator.IsInTransition(0) && !m_lastTransitionInfo.Equals(m_TransitionInfo))
            {
                int name = m_NextStateInfo.nameHash;
                if (name == STATE_START)
                {
                    // We can go back only if we are not on the start state.
                    if (m_currentState.GetType() != typeof(StartState) && !m_forceOpenState)
                    {
                        m_nextState = new StartState();
                    }
                }
                else if (name == STATE_OPEN)
                {
                    // Reaching Open ends the force and resets the "IsStun" float before entering
                    // OpenState.
                    m_forceOpenState = false;
                    
                    if (m_currentState.GetType() != typeof(OpenState))
                    {
                        m_enemy.m_animator.SetFloat("IsStun", 0f);
                        m_nextState = new OpenState();
                    }
                }
                else if (name == STATE_HIT_LEFT || name == STATE_HIT_LEFT2 || 
                         name == STATE_HIT_RIGHT || name == STATE_HIT_RIGHT2 || 
                         name == STATE_HIT_UP || name == STATE_HIT_UP2 || 
                         name == STATE_HIT_DOWN || name == STATE_HIT_DOWN2 || name == STATE_HIT_PROJECTILE)
                {
                    // Entering a hit clip consumes the hit flags, so each new hit needs a fresh
                    // GotHit.
                    m_forceOpenState = false;
                    m_enemy.m_animator.SetBool("GotHitWeapon", false);
                    m_enemy.m_animator.SetBool("GotHit", false);
                }
                else if (name == STATE_BLOCK || name == STATE_BLOCK2)
                {
                    // Entering a block clip consumes the flag set by BlockIncomingAttack.
                    m_enemy.m_animator.SetBool("IncomingAtt", false);

                    // We can go back only if we are not on the start state.
                    if (m_currentState.GetType() != typeof(StartState) && !m_forceOpenState)
                    {
                        m_nextState = new StartState();
                    }
                }

                m_lastTransitionInfo = m_TransitionInfo;
            }

            // It counts the total time of the different animation transitions to start an attack.
            if (m_nextState == null)
            {
                // Starts an attack only on a positive curve, with the guard armed, outside
                // OpenState. Negative values neither start nor arm.
                if (startAttack > 0f)
                {
                    if (m_attackCanStart && m_currentState != null && m_currentState.GetType() != typeof(OpenState))
                    {
                        m_enemy.m_animator.SetBool("GotHit", false);
                        m_enemy.m_animator.SetBool("IncomingAtt", false);
                        m_nextState = new AttackState();
                        m_attackCanStart = false;

                        // When heading into Open, the rotation uses the current clip length;
                        // otherwise it uses the length of the clip being entered.
                        if (m_NextStateInfo.nameHash != STATE_OPEN)
                        {
                            m_enemy.QueueAttackRotation(m_NextStateInfo.length);
                        }
                        else
                        {
                            m_enemy.QueueAttackRotation(m_CurrentStateInfo.length);
                        }
                    }
                }
                else if (startAttack == 0f)
                    m_attackCanStart = true;
            }

            // The "BreakCombo" and "BreakComboBlend" variables are both used in the same way.
            // The first is the transitons from the initial state, the second is the transitions to the Open state.
            // We have to reset the variable when we are on the Open state.
            if (m_CurrentStateInfo.nameHash == STATE_OPEN)
            {
                m_enemy.m_animator.SetBool("BreakCombo", false);
                m_enemy.m_animator.SetBool("BreakComboBlend", false);
            }

            // Update state machine.
            if (m_nextState != null)
            {
                m_currentState.Exit(m_enemy);
                m_currentState = m_nextState;
                m_currentState.Enter(m_enemy);
                m_nextState = null;
                m_attackCanStart = false;
            }
        }

        public BaseState GetCurrentState()
        {
            return m_currentState;
        }

        /// <summary>
        /// Overwrites any state already pending.
        /// </summary>
        public void GoToOpenState()
        {
            m_nextState = new OpenState();

            m_forceOpenState = true;
        }

        /// <summary>
        /// True in the Open clip and in every hit clip, using the info cached by the last Update.
        /// </summary>
        public bool IsOnOpenForAttackState()
        {
            int name = m_CurrentStateInfo.nameHash;

            if (name == STATE_OPEN || name == STATE_HIT_LEFT || name == STATE_HIT_LEFT2 || name == STATE_HIT_RIGHT || name == STATE_HIT_RIGHT2 || name == STATE_HIT_UP || name == STATE_HIT_UP2 || name == STATE_HIT_DOWN || name == STATE_HIT_DOWN2 || name== STATE_HIT_PROJECTILE)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Base for logic states. m_stateTime counts seconds since Enter using Time.deltaTime, so it
    /// follows Time.timeScale but not animator speed; subclasses call base.Enter and base.Update to
    /// keep it.
    /// </summary>
    public abstract class BaseState
    {
        protected float m_stateTime;

        public BaseState() { }

        public virtual void Enter(TELBELOR_Enemy enemy)
        {
            m_stateTime = 0f;
        }

        public virtual void Update(TELBELOR_Enemy enemy)
        {
            m_stateTime += Time.deltaTime;
        }

        public virtual void Exit(TELBELOR_Enemy enemy) { }

        public virtual void DoTransition(TELBELOR_Enemy enemy) { }

        public abstract string GetName();
    }

    /// <summary>
    /// Idle and defense state: ramps emissive materials, picks one combo after the idle wait, and
    /// sets "EndDefense" after the idle wait plus the defense time. Exit clears both bools.
    /// </summary>
    public class StartState : BaseState
    {
        protected float m_emissiveMatMin;
        protected float m_emissiveMatMax;
        protected float m_emissiveMatTimeMax;

        /// <summary>
        /// -1 until a combo is chosen, so each StartState instance picks at most once.
        /// </summary>
        private int m_selectCombo = -1;
        private float m_idleTime;

        public StartState() : base()
        {
        }

        public override string GetName()
        {
            return "Start State";
        }

        public override void Enter(TELBELOR_Enemy enemy)
        {
            base.Enter(enemy);

            m_emissiveMatMin = TELBELOR_GlobalConfig.Instance.m_kaijuEmissiveValueMin;
            m_emissiveMatMax = TELBELOR_GlobalConfig.Instance.m_kaijuEmissiveValueMax;
            m_emissiveMatTimeMax = TELBELOR_GlobalConfig.Instance.m_kaijuEmissiveTime;
            

            // Only the first idle after EnableMovement(true) uses the first-idle time; the flag is
            // cleared so later idles use the regular time.
            if (enemy.m_firstIdle)
            {
                m_idleTime = TELBELOR_GlobalConfig.Instance.m_kaijuFirstIdleTime;
                enemy.m_firstIdle = false;
            }
            else
            {
                m_idleTime = TELBELOR_GlobalConfig.Instance.m_kaijuIdleTime;
            }

            // Resets the streak counters, so the three-in-a-row bonuses count only since the last
            // idle.
            TELBELOR_LevelManager.Instance.ResetContinuousParries();
            TELBELOR_LevelManager.Instance.ResetContinuousEvades();
        }

        public override void Update(TELBELOR_Enemy enemy)
        {
            base.Update(enemy);

            // Mathf.Lerp clamps t to [0, 1]. Example: min 0, max 2, ramp time 1 s, 0.5 s in gives
            // 1.
            float lerpValue = m_stateTime / m_emissiveMatTimeMax;
            float matVal = Mathf.Lerp(m_emissiveMatMin, m_emissiveMatMax, lerpValue);

            // Emissive materials.
            for (int i = 0; i < enemy.m_emissiveRenderer.Length; ++i)
            {
                // Writes the shared material, so every renderer using that material asset changes;
                // once a value reaches the maximum it is left alone.
                if (enemy.m_emissiveRenderer[i].sharedMaterial.HasProperty("_Multiplier") &&
                    enemy.m_emissiveRenderer[i].sharedMaterial.GetFloat("_Multiplier") < m_emissiveMatMax)
                {
                    enemy.m_emissiveRenderer[i].sharedMaterial.SetFloat("_Multiplier", matVal);
                }
            }

            if (m_stateTime > m_idleTime && m_selectCombo < 0)
            {
                float val = 0f;
                int currentPhase = (TELBELOR_LevelManager.Instance.m_currentPhase - 1);
                if (currentPhase < enemy.m_phaseCombo.Length)
                {
                    // In the tutorial the attack comes from the game manager instead of the
                    // weights.
                    if (TELBELOR_GameManager.Instance.IsTutorialBound())
                    {
                        m_selectCombo = TELBELOR_GameManager.Instance.GetTutorialAttack();
                    }
                    else
                    {
                        int comboCount = enemy.m_phaseCombo[currentPhase].comboPriority.Length;
                        for (int i = 0; i < comboCount; ++i)
                        {
                            val += enemy.m_phaseCombo[currentPhase].comboPriority[i];
                        }

                        // Weighted pick by cumulative sum. Example: weights {2, 1, 1}, sum 4, rnd
                        // 2.5: the running total 2 is not above 2.5, then 3 is, so combo1 is
                        // chosen.
                        float rnd = Random.Range(0f, val);
                        val = 0f;
                        for (int i = 0; i < comboCount; ++i)
                        {
                            val += enemy.m_phaseCombo[currentPhase].comboPriority[i];
                            if (rnd < val)
                            {
                                m_selectCombo = i;

                                break;
                            }
                        }
                    }

                    // Select combo.
                    var vn_combo = string.Format("combo{0}", m_selectCombo);
                    // Example: m_selectCombo 2 sets the bool "combo2", which the animator uses to
                    // start that combo.
                    enemy.m_animator.SetBool(vn_combo, true);
                    enemy.m_lastCombo = m_selectCombo;

                    // Extra tweaking for combos content.
                    var vn_combo_count = string.Format("combo{0}AttacksCount", m_selectCombo);
                    // The combo length comes from the animator, e.g. the int "combo2AttacksCount".
                    enemy.m_remainingAttacksInCombo = enemy.m_animator.GetInteger(vn_combo_count);

                    TELBELOR_LevelManager.Instance.ResetConsecutiveHits();
                }
            }

            // Stays set every frame after the deadline until Exit clears it.
            if (m_stateTime >= m_idleTime + TELBELOR_GlobalConfig.Instance.m_kaijuDefenseTime)
            {
                enemy.m_animator.SetBool("EndDefense", true);
            }
        }

        public override void Exit(TELBELOR_Enemy enemy)
        {
            base.Exit(enemy);

            // Select combo.
            var vn_combo = string.Format("combo{0}", m_selectCombo);
            enemy.m_animator.SetBool(vn_combo, false);

            enemy.m_animator.SetBool("EndDefense", false);
        }
    }

    /// <summary>
    /// A new instance is created for each attack in a combo. Enter plays the attack sound, counts
    /// the attack and rolls whether it is unparryable. Update copies lane curves until a hit or
    /// parry latches, slows the animator while "AttackSpeed" is nonzero, speeds it back up
    /// afterwards or when cancelled, and triggers effects. Exit restores normal speed.
    /// </summary>
    public class AttackState : BaseState
    {
        private bool m_attackHit;
        private bool m_cancelSlowDown;
        private bool m_isPlayingSpecialAttackFx;
        private float m_currentAttackSpeed;
        private float m_normalAttackSpeed;
        private bool m_tutorialShow;
        private bool m_startFx;
        /// <summary>
        /// Config value for the category, clamped to [0.01, 1] in Enter.
        /// </summary>
        private float m_minSpeed = 1f;
        private bool m_isUnparryable;
        private float m_unparryableProbability;

        public AttackState() : base()
        {
        }

        public override string GetName()
        {
            return "Attack State";
        }

        public override void Enter(TELBELOR_Enemy enemy)
        {
            enemy.PlayAttackSound();
            enemy.m_remainingAttacksInCombo--;

            m_currentAttackSpeed = m_normalAttackSpeed = enemy.m_animationSpeedMultiplier;
            m_minSpeed = TELBELOR_GlobalConfig.Instance.m_kaijuSpeedMultiplier[enemy.m_category - 1];
            m_minSpeed = Mathf.Clamp(m_minSpeed, 0.01f, 1f);

            switch (enemy.m_category)
            {
                case 2:
                    m_unparryableProbability = 0.100f;
                    break;
                case 3:
                    m_unparryableProbability = 0.135f;
                    break;
                case 4:
                    m_unparryableProbability = 0.170f;
                    break;
                case 5:
                    m_unparryableProbability = 0.200f;
                    break;
                default:
                    m_unparryableProbability = 0f;
                    break;
            }

            // Rolled here but published to the enemy only when the effect starts in Update.
            m_isUnparryable = Random.Range(0f, 1f) < m_unparryableProbability;
            enemy.m_isUnparriable = false;
        }

        public override void Update(TELBELOR_Enemy enemy)
        {
            base.Update(enemy);

            // After attackHit latches, lanes keep their last values until something zeroes them.
            if (!m_attackHit)
            {
                enemy.SetHitLeft(enemy.m_animator.GetFloat("HitLeft"));
                enemy.SetHitRight(enemy.m_animator.GetFloat("HitRight"));
                enemy.SetHitCenter(enemy.m_animator.GetFloat("HitCenter"));
                enemy.SetHitUpper(enemy.m_animator.GetFloat("UpperAttack"));
                enemy.SetHitHorizontalDir(enemy.m_animator.GetFloat("HitHorizontalDir"));
				enemy.SetHitVerticalDir(enemy.m_animator.GetFloat("HitVerticalDir"));
            }

            // Unparryable attacks slow to half the usual minimum.
            float minSpeed = m_isUnparryable ? m_minSpeed * 0.5f : m_minSpeed;

            // Rates are chosen so the full span takes the configured time. Example: normal 1.2,
            // min 0.5, change time 0.35 s gives 0.7 / 0.35 = 2 per second, so the slowdown takes
            // 0.35 s.
            if (m_cancelSlowDown || enemy.m_animator.GetFloat("AttackSpeed") == 0f)
            {
                if (m_currentAttackSpeed < m_normalAttackSpeed)
                {
                    m_currentAttackSpeed += Time.deltaTime * (m_normalAttackSpeed - minSpeed) / TELBELOR_GlobalConfig.Instance.m_kaijuSpeedReturnTime;
                    m_currentAttackSpeed = Mathf.Clamp(m_currentAttackSpeed, 0.01f, m_normalAttackSpeed);

                    // Not tutorial, we force it after the first attack. 
                    if (!m_tutorialShow)
                    {
                        m_tutorialShow = true;
                        TELBELOR_GameManager.Instance.ShowTutorial(false, true);
                        if (enemy.m_remainingAttacksInCombo == 0)
                        {
                            TELBELOR_GameManager.Instance.StoryTutorialWeapon();
                        }
                        if (m_startFx)
                        {
                            TELBELOR_GameManager.Instance.ShowTutorialUnparriable();
                        }
                    }
                }
            }
            else if (m_currentAttackSpeed > minSpeed)
            {
                m_currentAttackSpeed -= Time.deltaTime * (m_normalAttackSpeed - minSpeed) / TELBELOR_GlobalConfig.Instance.m_kaijuSpeedChangeTime;
                m_currentAttackSpeed = Mathf.Clamp(m_currentAttackSpeed, minSpeed, m_normalAttackSpeed);
            }

            // Written every frame, so it overrides the speed set in Start for the whole attack.
            enemy.m_animator.speed = m_currentAttackSpeed;


            // FX for special attack.
            if (enemy.m_animator.GetFloat("StartFx") > 0f && !m_isPlayingSpecialAttackFx)
            {
                m_isPlayingSpecialAttackFx = true;
                TELBELOR_FXManager.Instance.OnEnemySpecialAttack();
                enemy.PlaySpecialSound();
            }

            // FX for unparryable attack.
            if (!m_startFx)
            {
                if (m_isUnparryable && enemy.m_animator.GetFloat("CantBeParriedFx") > 0.5f)
                {
                    TELBELOR_GameManager.Instance.m_isAttackParriable = false;

                    // The negative horizontal direction picks the left effect, and
                    // "InvertedAttack" equal to 1 swaps the side.
                    if (enemy.m_animator.GetFloat("HitHorizontalDir") < 0f)
                    {
                        if (enemy.m_animator.GetFloat("InvertedAttack") == 1f)
                        {
                            TELBELOR_FXManager.Instance.OnAttackUnParryRPlay();
                        }
                        else
                        {
                            TELBELOR_FXManager.Instance.OnAttackUnParryLPlay();
                        }
                        m_startFx = true;
                        enemy.m_isUnparriable = true;
                    }
                    else
                    {
                        if (enemy.m_animator.GetFloat("InvertedAttack") == 1f)
                        {
                            TELBELOR_FXManager.Instance.OnAttackUnParryLPlay();
                        }
                        else
                        {
                            TELBELOR_FXManager.Instance.OnAttackUnParryRPlay();
                        }
                        m_startFx = true;
                        enemy.m_isUnparriable = true;
                    }
                }
                else
                {
                    TELBELOR_GameManager.Instance.m_isAttackParriable = true;
                }
            }
        }

        /// <summary>
        /// Restores normal speed, clears "AttackParried" and the three main lanes, and stops both
        /// unparryable effects if either was started.
        /// </summary>
        public override void Exit(TELBELOR_Enemy enemy)
        {
            enemy.m_animator.speed = m_normalAttackSpeed;
            enemy.m_animator.SetBool("AttackParried", false);

            m_isPlayingSpecialAttackFx = false;

            enemy.SetHitLeft(0f);
            enemy.SetHitRight(0f);
            enemy.SetHitCenter(0f);

            if (m_startFx)
            {
                TELBELOR_FXManager.Instance.OnAttackUnParryLStop();
                TELBELOR_FXManager.Instance.OnAttackUnParryRStop();
            }
        }

        /// <summary>
        /// Latches the hit so Update stops copying lane curves.
        /// </summary>
        public void attackHit()
        {
            m_attackHit = true;
        }

        /// <summary>
        /// Makes Update return to normal speed from the next frame, whatever the "AttackSpeed"
        /// curve says.
        /// </summary>
        public void CancelSlowDown()
        {
            m_cancelSlowDown = true;
        }
    }
}
