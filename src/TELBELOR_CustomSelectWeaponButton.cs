/*
 * On click, selects this button's ranged weapon at the level stored in the player's profile, then
 * refreshes the custom match screen if one exists.
 */
using UnityEngine;

public class TELBELOR_CustomSelectWeaponButton : MonoBehaviour
{
    public TELBELOR_GameManager.ProjectileWeaponType weaponType;

	// Use this for initialization
	void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    void OnClick()
    {
        PlayerProfile profile = TELBELOR_GameManager.Instance.m_playerProfile;
        // None is sent with level 0. Every other type indexes rangeWeaponLevel by its enum value,
        // so the array must be laid out in enum order.
        if(weaponType == TELBELOR_GameManager.ProjectileWeaponType.None)
        {
            TELBELOR_GameManager.Instance.OnSelectWeapon(weaponType, 0);
        }
        else
        {
            TELBELOR_GameManager.Instance.OnSelectWeapon(weaponType, profile.rangeWeaponLevel[(int)weaponType]);
        }

        if(SCR_CustomMatchManager.Instance != null)
        {
            SCR_CustomMatchManager.Instance.UpdateSelectedGun();
        }
    }

    void OnDestroy()
    {
    }
}
