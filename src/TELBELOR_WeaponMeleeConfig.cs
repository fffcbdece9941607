/*
 * Inspector-tuned stats of a melee weapon plus an effect object, with the stats copied into a data
 * object by getVal.
 */
using UnityEngine;

public class TELBELOR_WeaponMeleeConfig : MonoBehaviour 
{
	public TELBELOR_GameManager.OrderedMeleeWeapons weaponType = TELBELOR_GameManager.OrderedMeleeWeapons.None;
	public float m_damageFactor = 0.5f;
	public float m_resistanceFactor = 0.3f;
	public float m_speedFactor;
	public int m_weaponLevel = 1;
	public GameObject m_meleeFxObj;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Each call builds a new TELBELOR_WeaponMeleeData; m_meleeFxObj is not copied into it.
	/// </summary>
	public TELBELOR_WeaponMeleeData getVal()
	{
		TELBELOR_WeaponMeleeData retVal = new TELBELOR_WeaponMeleeData();
		retVal.m_damageFactor 		= m_damageFactor;
		retVal.m_resistanceFactor 	= m_resistanceFactor;
		retVal.m_speedFactor		= m_speedFactor;
		retVal.m_weaponLevel		= m_weaponLevel;	
		retVal.weaponType			= weaponType;
		return retVal;
	}
	void OnDestroy()
	{
		// Drops the effect reference when the component is destroyed.
		m_meleeFxObj = null;
	}
}
