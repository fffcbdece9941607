/*
 * Holds tunable combat, camera, momentum, special-attack and finisher values as public fields, and
 * gives the rest of the game one shared access point through the static Instance. Awake registers
 * the instance and caches the score and support-item config components, and OnDestroy clears the
 * static reference. The getters pass values through from those two components. The score getters
 * pick story or survival values by asking TELBELOR_GameManager.Instance for the current game mode.
 * So Awake must have run before any getter is called, and the game manager must also exist before
 * the mode-dependent ones are.
 */
using UnityEngine;

public class TELBELOR_GlobalConfig : MonoBehaviour {
    static TELBELOR_GlobalConfig m_instance;

    /// <summary>
    /// Public fields are serialized by Unity, so values set on the scene object in the Inspector
    /// replace these initializers at runtime; the numbers here are only defaults for a freshly
    /// added component.
    /// </summary>
    public float m_kaijuIdleTime = 2.0f;
    public float m_kaijuFirstIdleTime = 2.0f;
    public float m_kaijuMinWeaknessTime = 0.5f;
    public float m_kaijuMaxWeaknessTime = 3.0f;
    public float m_kaijuMaxTutorialWeaknessTime = 4.0f;
    public float m_kaijuDefenseTime = 2.0f;
    public float m_kaijuWeaknessTimeParryBonus = 0.1f;
    public float m_kaijuWeaknessTimeEvasionBonus = 0.1f;
    public float m_kaijuWeaknessTimePerfectParryBonus = 1.0f;
    public float m_kaijuWeaknessTimePerfectEvadeBonus = 0.5f;
    public float m_kaijuSpecialStunTime = 2.0f;
    public float m_kaijuWeaponStunTime = 1.0f;
    public float m_kaijuEmissiveValueMin = 0.01f;
    public float m_kaijuEmissiveValueMax = 1.7f;
    public float m_kaijuEmissiveTime = 0.5f;

    public float m_cameraSpringStiffness = 1800.0f;
    public float m_cameraSpringDamping = 600.0f;
    public float m_cameraSpringMass = 50.0f;
    public float m_camLookatSpringStiffness = 1800.0f;
    public float m_camLookatSpringDamping = 600.0f;
    public float m_camLookatSpringMass = 50.0f;
    public float m_cameraFwPerHit = 1.0f;
    public float m_cameraFwLimit = 3.0f;
    public float m_cameraMoveFwSpeed = 10.0f;
    public float m_cameraMoveBackSpeed = 0.7f;
    public float m_cameraEvadeMovement = 1.2f;
    public float m_cameraBlockMovement = -0.3f;
    public float m_longEvadePlayerMovement = 1.0f;
    public float m_cameraLongEvadeSpeed = 5.0f;

    public float m_cameraShakeLength = 0.2f;
    public float m_cameraShakeRotationIntensity = 4.0f;
    public float m_cameraShakeMovementIntensity = 0.8f;
    public float m_cameraHitDirLength = 0.7f;

    public float m_momentumConversionFactor = 10.0f;
    public float m_momentumDecreaseInitialTime = 2.0f;
    public float m_momentumDecreaseTime = 5.0f;
    public float m_momentumMaxFactor = 1.0f;

    public float m_jaegerEvadeLength = 1.2f;

    /// <summary>
    /// Five multipliers rising in even 0.175 steps from 0.3 to 1.0, the last being a factor of one;
    /// any code indexing this array must stay within its length, which the Inspector can change.
    /// </summary>
    public float[] m_kaijuSpeedMultiplier = new float[] { 0.3f, 0.475f, 0.65f, 0.825f, 1.0f };
    public float m_kaijuSpeedChangeTime = 0.1f;
    public float m_kaijuSpeedReturnTime = 0.1f;
    public float m_maxSlowAfterEvade = 0.1f;
    public float m_slowLengthAfterEvade = 2.0f;

    public float m_survivalLifeRegenerationPerFight = 0.3f;

    public float m_swipeMinLength = 0.05f;
    public float m_swipeMaxLength = 0.15f;
    public float m_cameraShakeParryLength = 0.2f;
    public float m_cameraShakeParryIntensity = 2.0f;

    public float m_buildingDestructionPossibility = 1.0f;

    public float m_specialAttackChargeTime = 3.0f;
    public float m_specialAttackChargeSlow = 0.1f;
    public float m_specialAttackLastHitSlow = 0.3f;
    public int m_specialAttackMaxTaps = 10;
    public float m_specialAttackMaxExtraDamage = 1.0f;
    public float m_cameraShakeHitLength = 0.2f;
    public float m_cameraShakeHitIntensity = 4.0f;
    public float m_cameraShakeSpecialHitLength = 0.2f;
    public float m_cameraShakeSpecialHitIntensity = 4.0f;
    public float m_cameraShakeLastSpecialHitLength = 0.2f;
    public float m_cameraShakeLastSpecialHitIntensity = 4.0f;
    public float m_cameraShakeScratchLength = 0.2f;
    public float m_cameraShakeScratchIntensity = 2.0f;
    public float m_cameraShakeJaegerBlockLength = 0.2f;
    public float m_cameraShakeJaegerBlockIntensity = 2.0f;
    public float m_cameraShakeKaijuBlockLength = 0.2f;
    public float m_cameraShakeKaijuBlockIntensity = 2.0f;

    public float m_finisherLength = 10.0f;
    public float m_tutorialFinisherLength = 20.0f;
    public float m_finisherHitRatio = 0.8f;
	/// <summary>
	/// Hidden from the Inspector while staying public, so other code can still read or set it but
	/// designers cannot tune it alongside the neighbouring finisher values.
	/// </summary>
	[HideInInspector]
	public float m_maxHitPerSecFinisherNormalSpeed = 1.64f; 

    /// <summary>
    /// Null until an instance's Awake has run and again after OnDestroy, so callers that reach it
    /// before startup or during teardown get null.
    /// </summary>
    public static TELBELOR_GlobalConfig Instance
    {
        get { return m_instance; }
    }

    private TELBELOR_ScoreConfig m_scoreConfig;
    private TELBELOR_SupportItemsConfig m_supportItemsConfig;

    /// <summary>
    /// The last instance to wake becomes Instance. TELBELOR_ScoreConfig and TELBELOR_SupportItemsConfig must
    /// sit on this same GameObject, because GetComponent looks nowhere else.
    /// </summary>
    void Awake()
    {
        m_instance = this;
        // GetComponent returns null when the component is absent, and nothing checks for that
        // here; the getters below would then throw a NullReferenceException on first use instead
        // of failing at startup.
        m_scoreConfig = this.GetComponent<TELBELOR_ScoreConfig>();
        m_supportItemsConfig = this.GetComponent<TELBELOR_SupportItemsConfig>();
    }

    /// <summary>
    /// Score conversion and score getters read the TELBELOR_ScoreConfig cached in Awake and return
    /// its values unchanged.
    /// </summary>
    public float GetExpConversionFactor()
    {
        return m_scoreConfig.m_scoreIntoExperienceFactor;
    }

    public float GetMoneyConversionFactor()
    {
        return m_scoreConfig.m_scoreIntoMoneyFactor;
    }

    /// <summary>
    /// Every mode other than StoryMode gets the survival value. The flawless, special, weapon and
    /// melee scores split the same way.
    /// </summary>
    public int GetVictoryScore()
    {
        if (TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.StoryMode)
            return m_scoreConfig.m_storyVictory;
        else
            return m_scoreConfig.m_survivalVictory;
    }

    public int GetFlawlessScore()
    {
        if (TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.StoryMode)
            return m_scoreConfig.m_storyFlawlessFight;
        else
            return m_scoreConfig.m_survivalFlawlessFight;
    }

    public int GetSpecialAttackScore()
    {
        if (TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.StoryMode)
            return m_scoreConfig.m_storySpecialAttack;
        else
            return m_scoreConfig.m_survivalSpecialAttack;
    }

    public int GetWeaponAttackScore()
    {
        if (TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.StoryMode)
            return m_scoreConfig.m_storyWeaponAttack;
        else
            return m_scoreConfig.m_survivalWeaponAttack;
    }

    /// <summary>
    /// Mission, secondary-objective and side-mission scores ignore the game mode and return the
    /// same value in every mode.
    /// </summary>
    public int GetMissionCompleteScore()
    {
        return m_scoreConfig.m_mainMissionCompleted;  
    }

    public int GetSecondaryObjvsCompleteScore()
    {
        return m_scoreConfig.m_secondaryObjectiveCompleted;
    }

    public int GetSideMissionCompleted()
    {
        return m_scoreConfig.m_sideMissionCompleted;
    }

    /// <summary>
    /// Outside StoryMode this returns 0 instead of reading a survival field, unlike the other
    /// mode-dependent getters.
    /// </summary>
    public float GetPreservationMaxScore()
    {
        if (TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.StoryMode)
            return m_scoreConfig.m_preservationBonusMax;
        else
            return 0;
    }

    public int GetMeleeScore()
    {
        if (TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.StoryMode)
            return m_scoreConfig.m_storyMelee;
        else
            return m_scoreConfig.m_survivalMelee;
    }

    /// <summary>
    /// Thresholds are tested from highest to lowest and the first one met wins, so the result is
    /// always 1 to 5. For example, a factor at or above m_meleeX3BonusStart but below
    /// m_meleeX4BonusStart returns 3, and anything below m_meleeX2BonusStart returns 1. The order
    /// of checks assumes the start values rise from X2 to X5.
    /// </summary>
    public int GetMeleeScoreModifier(float currentMomentumFactor)
    {
        if (currentMomentumFactor >= m_scoreConfig.m_meleeX5BonusStart)
            return 5;
        else if (currentMomentumFactor >= m_scoreConfig.m_meleeX4BonusStart)
            return 4;
        else if (currentMomentumFactor >= m_scoreConfig.m_meleeX3BonusStart)
            return 3;
        else if (currentMomentumFactor >= m_scoreConfig.m_meleeX2BonusStart)
            return 2;
        return 1;
    }

    public int GetCounterAttackMeleeBonus()
    {
        return m_scoreConfig.m_counterAttackMeleeBonus;
    }

    public int GetBlackMarketRequestMoneyBonus()
    {
        return m_scoreConfig.m_BlackMarketRequestMoney;
    }

    /// <summary>
    /// Support-item getters read the TELBELOR_SupportItemsConfig cached in Awake and pass its
    /// values through unchanged.
    /// </summary>
    public float GetIntelWeaknessTimeBonus()
    {
        return m_supportItemsConfig.m_intelDroneWeaknessTimeBonus;
    }

    public float GetNanoBotsPartialRepair()
    {
        return m_supportItemsConfig.m_nanoBotsPartialDamageRepair;
    }

    public float GetAttackDronesTime()
    {
        return m_supportItemsConfig.m_attackDronesTime;
    }

    public float GetAttackDronesDamage()
    {
        return m_supportItemsConfig.m_attackDronesDamage;
    }

    public float GetHeavySupportTime()
    {
        return m_supportItemsConfig.m_heavySupportTime;
    }

    public float GetHeavySupportDamage()
    {
        return m_supportItemsConfig.m_heavySupportDamage;
    }

    void OnDestroy()
    {
        // Clears the shared reference so Instance reports null once this object is destroyed.
        m_instance = null;
    }
}
