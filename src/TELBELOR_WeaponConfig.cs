/*
 * Inspector-tuned stats of a projectile weapon, handed out as a data object through getVal.
 */
using UnityEngine;

public class TELBELOR_WeaponConfig : MonoBehaviour 
{
	public TELBELOR_GameManager.ProjectileWeaponType weaponType = TELBELOR_GameManager.ProjectileWeaponType.None;
	public int m_ammoCapacity = 1;
	public float m_reloadingSpeed = 2.0f;
	public int m_damage = 10;
	public int m_weaponLevel = 1;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Builds a new TELBELOR_WeaponConfigData on every call, copying the five stat fields one by
	/// one.
	/// </summary>
	public TELBELOR_WeaponConfigData getVal()
	{
		TELBELOR_WeaponConfigData retVal = new TELBELOR_WeaponConfigData();
		retVal.m_ammoCapacity 		= m_ammoCapacity;
		retVal.m_reloadingSpeed 	= m_reloadingSpeed;
		retVal.m_damage				= m_damage;
		retVal.m_weaponLevel		= m_weaponLevel;
		retVal.weaponType			= weaponType;
		return retVal;
	}
	void OnDestroy()
	{
		
	}
}
