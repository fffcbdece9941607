/// <summary>
/// Copy of a ranged weapon's stats (TELBELOR_WeaponConfig.getVal); isEnable marks a weapon that
/// has them.
/// </summary>
public class TELBELOR_WeaponConfigData
{
	public bool isEnable = false;
	public TELBELOR_GameManager.ProjectileWeaponType weaponType = TELBELOR_GameManager.ProjectileWeaponType.None;
	public int m_ammoCapacity;
	public float m_reloadingSpeed;
	public int m_damage;
	public int m_weaponLevel;
}
