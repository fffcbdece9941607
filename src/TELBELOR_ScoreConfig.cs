using UnityEngine;

/// <summary>
/// Script de configuration des scores
/// </summary>
public class TELBELOR_ScoreConfig : MonoBehaviour {
	/// <summary>
	/// The score into experience factor.
	/// </summary>
	public float	m_scoreIntoExperienceFactor = 1f;
	
	/// <summary>
	/// The score into money factor.
	/// </summary>
	public float	m_scoreIntoMoneyFactor = 1f;
	
	/// <summary>
	/// The story victory.
	/// </summary>
	public int		m_storyVictory = 5000;
	
	/// <summary>
	/// The story flawless fight.
	/// </summary>
	public int		m_storyFlawlessFight = 2000;
	
	/// <summary>
	/// The preservation bonus max.
	/// </summary>
	public float	m_preservationBonusMax = 1000f;
	
	/// <summary>
	/// The story melee.
	/// </summary>
	public int		m_storyMelee = 100;
	
	/// <summary>
	/// The story special attack.
	/// </summary>
	public int		m_storySpecialAttack = 2500;
	
	/// <summary>
	/// The story weapon attack.
	/// </summary>
	public int		m_storyWeaponAttack = 50;
	
	/// <summary>
	/// The main mission completed.
	/// </summary>
	public int		m_mainMissionCompleted = 5000;
	
	/// <summary>
	/// The secondary objective completed.
	/// </summary>
	public int		m_secondaryObjectiveCompleted = 1000;

	/// <summary>
	/// The side mission completed.
	/// </summary>
	public int		m_sideMissionCompleted = 2000;

	/// <summary>
	/// BlackMarket request money.
	/// </summary>
	public int		m_BlackMarketRequestMoney = 500;
	
	/// <summary>
	/// The survival victory.
	/// </summary>
	public int		m_survivalVictory = 500;
	
	/// <summary>
	/// The survival flawless fight.
	/// </summary>
	public int		m_survivalFlawlessFight = 250;
	
	/// <summary>
	/// The survival melee.
	/// </summary>
	public int		m_survivalMelee = 20;
	
	/// <summary>
	/// The survival special attack.
	/// </summary>
	public int		m_survivalSpecialAttack = 100;
	
	/// <summary>
	/// The survival weapon attack.
	/// </summary>
	public int		m_survivalWeaponAttack = 50;
	
	/// <summary>
	/// The melee X 2 bonus start.
	/// </summary>
	public float	m_meleeX2BonusStart = 0.26f;
	
	/// <summary>
	/// The melee X 3 bonus start.
	/// </summary>
	public float	m_meleeX3BonusStart = 0.51f;
	
	/// <summary>
	/// The melee X 4 bonus start.
	/// </summary>
	public float	m_meleeX4BonusStart = 0.76f;
	
	/// <summary>
	/// The melee X 5 bonus start.
	/// </summary>
	public float	m_meleeX5BonusStart = 1f;
	
	/// <summary>
	/// The counter attack melee bonus.
	/// </summary>
	public int		m_counterAttackMeleeBonus = 2;
	
	// Use this for initialization
	private void Start ()
	{
	}
	
	// Update is called once per frame
	private void Update ()
	{
	}
	
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	private void OnDestroy ()
	{
	}
}
