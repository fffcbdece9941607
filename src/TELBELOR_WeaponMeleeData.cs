/// <summary>
/// Copy of a melee weapon's factors (TELBELOR_WeaponMeleeConfig.getVal); isEnable marks a weapon
/// that has them.
/// </summary>
public class TELBELOR_WeaponMeleeData
{
	public bool isEnable = false;
	public TELBELOR_GameManager.OrderedMeleeWeapons weaponType = TELBELOR_GameManager.OrderedMeleeWeapons.None;
	public float m_damageFactor;
	public float m_resistanceFactor;
	public float m_speedFactor;
	public int m_weaponLevel;
}
