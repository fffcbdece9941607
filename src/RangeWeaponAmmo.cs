/*
 * Represents an ammo refill shop item. OnItemPurchase switches on the exact id, maps it to the
 * ProjectileWeaponType slot of the matching ranged weapon, and adds 5 to that slot's ammo in the
 * shared player profile without touching its level. base.OnItemPurchase then runs, and SendEvent
 * reports the purchase with the slot's current weapon level when a slot matched and the analytics
 * manager exists.
 */
using UnityEngine;

public class RangeWeaponAmmo : BaseItem
{

    /// <summary>
    /// One id per ranged weapon. Unlike the weapon enums, these are matched by exact value in a
    /// switch, so their order and the gaps between them do not matter. Each id maps to the same
    /// slot that RangeWeapon levels up for the weapon of the same name, and the two Brawler entries
    /// map to the SwarmMissile and Blunderbuss slots.
    /// </summary>
    public enum EType
    {
        CoyoteMortarCannonAmmo = 2114,
        CoyoteEnergyCasterAmmo = 2115,
        CrimsonGatlingGunAmmo = 2116,
        CrimsonEnergyCasterAmmo = 2117,
        GipsyOrbCannonAmmo = 2118,
        GipsyPlasmaCannonAmmo = 2119,
        ChernoFlamethrowerAmmo = 2120,
        ChernoEnergyCasterAmmo = 2121,
        StrikerRocketLauncherAmmo = 2122,
        StrikerPulseCannonAmmo = 2123,

        RomeoGatlingGunAmmo        = 28153,
        RomeoOrbCannonAmmo         = 28154,
        HorizonCryoCannonAmmo      = 28155,
        HorizonFreezeCannonAmmo    = 28156,
        TacitMortarCannonAmmo      = 28157,
        TacitEnergyCasterAmmo      = 28158,
        BrawlerSwarmMissileAmmo    = 42449,
        BrawlerBlunderBussAmmo     = 42450
    }


    /// <summary>
    /// Stores the shared item fields, keeping the id as an int.
    /// </summary>
    public RangeWeaponAmmo( int eType, string sName, float fPrice, bool bHasDiscount, string sDiscountText )
    {
        m_eType = eType;
        m_sName = sName;
        m_fPrice = fPrice;
        m_bHasDiscount = bHasDiscount;
        m_sDiscountText = sDiscountText;
    }

    /// <summary>
    /// Fixed category name for this item kind.
    /// </summary>
    public override string GetType()
    {
        return "RangeWeaponAmmo";
    }

    public override void OnItemPurchase()
    {
        // None is kept for an unmatched id and stops the analytics event from being sent.
        TELBELOR_GameManager.ProjectileWeaponType weapon = TELBELOR_GameManager.ProjectileWeaponType.None;
        EType type = (EType)m_eType;

        switch ( type )
        {
            // Every case adds the same fixed 5 rounds. Ammo has no upper limit here, so repeated
            // purchases keep adding.
            case RangeWeaponAmmo.EType.CoyoteMortarCannonAmmo:
                weapon = TELBELOR_GameManager.ProjectileWeaponType.MortarCannonMK2;
                AddRangeWeaponAmmo( weapon, 5 );
                break;
            case RangeWeaponAmmo.EType.CoyoteEnergyCasterAmmo:
                weapon = TELBELOR_GameManager.ProjectileWeaponType.EnergyCasterMK1;
                AddRangeWeaponAmmo( weapon, 5 );
                break;
            case RangeWeaponAmmo.EType.CrimsonGatlingGunAmmo:
                weapon = TELBELOR_GameManager.ProjectileWeaponType.GatlingGunMK2;
                AddRangeWeaponAmmo( weapon, 5 );
                break;
            case RangeWeaponAmmo.EType.CrimsonEnergyCasterAmmo:
                weapon = TELBELOR_GameManager.ProjectileWeaponType.EnergyCasterMK2;
                AddRangeWeaponAmmo( weapon, 5 );
                break;
            case RangeWeaponAmmo.EType.GipsyOrbCannonAmmo:
                weapon = TELBELOR_GameManager.ProjectileWeaponType.DarkMatterOrbCannonMK2;
                AddRangeWeaponAmmo( weapon, 5 );
                break;
            case RangeWeaponAmmo.EType.GipsyPlasmaCannonAmmo:
                weapon = TELBELOR_GameManager.ProjectileWeaponType.PlasmaCannon;
                AddRangeWeaponAmmo( weapon, 5 );
                break;
            case RangeWeaponAmmo.EType.ChernoFlamethrowerAmmo:
                weapon = TELBELOR_GameManager.ProjectileWeaponType.FlameThrower;
                AddRangeWeaponAmmo( weapon, 5 );
                break;
            case RangeWeaponAmmo.EType.ChernoEnergyCasterAmmo:
                weapon = TELBELOR_GameManager.ProjectileWeaponType.EnergyCasterMK4;
                AddRangeWeaponAmmo( weapon, 5 );
                break;
            case RangeWeaponAmmo.EType.StrikerRocketLauncherAmmo:
                weapon = TELBELOR_GameManager.ProjectileWeaponType.RocketLauncher;
                AddRangeWeaponAmmo( weapon, 5 );
                break;
            case RangeWeaponAmmo.EType.StrikerPulseCannonAmmo:
                weapon = TELBELOR_GameManager.ProjectileWeaponType.PulseCannon;
                AddRangeWeaponAmmo( weapon, 5 );
                break;
            case RangeWeaponAmmo.EType.HorizonCryoCannonAmmo:
                weapon = TELBELOR_GameManager.ProjectileWeaponType.CryoCannon;
                AddRangeWeaponAmmo( weapon, 5 );
                break;
            case RangeWeaponAmmo.EType.HorizonFreezeCannonAmmo:
                weapon = TELBELOR_GameManager.ProjectileWeaponType.FreezeCannon;
                AddRangeWeaponAmmo( weapon, 5 );
                break;
            case RangeWeaponAmmo.EType.TacitMortarCannonAmmo:
                weapon = TELBELOR_GameManager.ProjectileWeaponType.MortarCannonMK1;
                AddRangeWeaponAmmo( weapon, 5 );
                break;
            case RangeWeaponAmmo.EType.TacitEnergyCasterAmmo:
                weapon = TELBELOR_GameManager.ProjectileWeaponType.EnergyCasterMK3;
                AddRangeWeaponAmmo( weapon, 5 );
                break;
            case RangeWeaponAmmo.EType.BrawlerSwarmMissileAmmo:
                weapon = TELBELOR_GameManager.ProjectileWeaponType.SwarmMissile;
                AddRangeWeaponAmmo( weapon, 5 );
                break;
            case RangeWeaponAmmo.EType.BrawlerBlunderBussAmmo:
                weapon = TELBELOR_GameManager.ProjectileWeaponType.Blunderbuss;
                AddRangeWeaponAmmo( weapon, 5 );
                break;
            case RangeWeaponAmmo.EType.RomeoGatlingGunAmmo:
                weapon = TELBELOR_GameManager.ProjectileWeaponType.GatlingGunMK1;
                AddRangeWeaponAmmo( weapon, 5 );
                break;
            case RangeWeaponAmmo.EType.RomeoOrbCannonAmmo:
                weapon = TELBELOR_GameManager.ProjectileWeaponType.DarkMatterOrbCannonMK1;
                AddRangeWeaponAmmo( weapon, 5 );
                break;
            // Any id not listed lands here, including a ranged or melee weapon id passed to this
            // class. No ammo is added and weapon stays None.
            default:
                Debug.LogError( "The internal id of the item doesn't coincide with any type of range weapon" );
                break;
        }

        base.OnItemPurchase();
        // Sent only for a matched slot when an analytics manager instance exists.
        if ( weapon != TELBELOR_GameManager.ProjectileWeaponType.None && RalletecMobileAnalyticsManager.getInstance() != null )
        {
            SendEvent( weapon );
        }
    }

    /// <summary>
    /// Adds amount to rangeWeaponAmmo, using the slot's enum value as the index, so the array must
    /// cover that index. A slot whose weapon is at level 0 still receives the ammo.
    /// </summary>
    private void AddRangeWeaponAmmo ( TELBELOR_GameManager.ProjectileWeaponType weapon, int amount )
    {
        PlayerProfile playerProfile = TELBELOR_GameManager.Instance.m_playerProfile;
        int iIndex = (int)weapon;
        playerProfile.rangeWeaponAmmo[iIndex] += amount;
    }

    /// <summary>
    /// The label follows ammo_&lt;slot&gt;_L&lt;level&gt;_PP$_&lt;price&gt;. The level read is the
    /// weapon's rangeWeaponLevel, which an ammo purchase does not change, and the price is
    /// truncated toward zero. For GatlingGunMK1 at level 1 priced 250, the label is
    /// ammo_gatlinggunmk1_L1_PP$_250.
    /// </summary>
    private void SendEvent ( TELBELOR_GameManager.ProjectileWeaponType weapon )
    {
        PlayerProfile playerProfile = TELBELOR_GameManager.Instance.m_playerProfile;
        int iIndex = (int)weapon;
        int iPrice = (int)this.m_fPrice;
        string label = string.Format( "ammo_{0}_L{1}_PP$_{2}", weapon.ToString().ToLower(), playerProfile.rangeWeaponLevel[iIndex].ToString(), iPrice.ToString() );
        // Uses the category buy_ammo instead of buy_weapons, with the same currency tag, price and
        // PPD arguments.
        RalletecMobileAnalyticsManager.getInstance().SendEvent( "buy_ammo", label, "PP$", iPrice.ToString(), playerProfile.PPD.ToString() );
    }
}
