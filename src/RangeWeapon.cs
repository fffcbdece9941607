/*
 * Represents a ranged weapon sold in the shop and applies its effect when it is bought.
 * OnItemPurchase casts the stored integer id to EType and maps each three-entry range to one
 * TELBELOR_GameManager.ProjectileWeaponType slot. It then calls LevelUpRangeWeapon, which raises
 * that slot's level in the shared player profile and also adds ammo. base.OnItemPurchase runs
 * next, and SendEvent reports the purchase with the post-upgrade level when a slot matched and the
 * analytics manager exists. Unmatched ids log an error and change neither level nor ammo.
 */
using UnityEngine;

public class RangeWeapon : BaseItem
{
    /// <summary>
    /// Ids for ranged weapon shop entries, three per weapon in consecutive order. The range tests
    /// depend on each group's entry 1 being the lowest and entry 3 the highest. The ids form three
    /// blocks, 2084–2113, 28120–28137 and 42438–42443, and ids between the blocks match no group.
    /// </summary>
    public enum EType
    {
        CoyoteMortarCannon1 = 2084,
        CoyoteMortarCannon2 = 2085,
        CoyoteMortarCannon3 = 2086,
        CoyoteEnergyCaster1 = 2087,
        CoyoteEnergyCaster2 = 2088,
        CoyoteEnergyCaster3 = 2089,

        CrimsonGatlingGun1     = 2090,
        CrimsonGatlingGun2     = 2091,
        CrimsonGatlingGun3     = 2092,
        CrimsonEnergyCaster1   = 2093,
        CrimsonEnergyCaster2   = 2094,
        CrimsonEnergyCaster3   = 2095,

        GipsyOrbCannon1        = 2096,
        GipsyOrbCannon2        = 2097,
        GipsyOrbCannon3        = 2098,
        GipsyPlasmaCannon1     = 2099,
        GipsyPlasmaCannon2     = 2100,
        GipsyPlasmaCannon3     = 2101,

        ChernoFlamethrower1    = 2102, 
        ChernoFlamethrower2    = 2103,
        ChernoFlamethrower3    = 2104,
        ChernoEnergyCaster1    = 2105,
        ChernoEnergyCaster2    = 2106,
        ChernoEnergyCaster3    = 2107,

        StrikerRocketLauncher1 = 2108,
        StrikerRocketLauncher2 = 2109,
        StrikerRocketLauncher3 = 2110,
        StrikerPulseCannon1    = 2111,
        StrikerPulseCannon2    = 2112,
        StrikerPulseCannon3    = 2113,


        RomeoGatlingGun1       = 28120,
        RomeoGatlingGun2       = 28121,
        RomeoGatlingGun3       = 28122,
        RomeoOrbCannon1        = 28123,
        RomeoOrbCannon2        = 28124,
        RomeoOrbCannon3        = 28125,

        HorizonCryoCannon1     = 28126,
        HorizonCryoCannon2     = 28127,
        HorizonCryoCannon3     = 28128,
        HorizonFreezeCannon1   = 28129,
        HorizonFreezeCannon2   = 28130,
        HorizonFreezeCannon3   = 28131,

        TacitMortarCannon1     = 28132,
        TacitMortarCannon2     = 28133,
        TacitMortarCannon3     = 28134,
        TacitEnergyCaster1     = 28135,
        TacitEnergyCaster2     = 28136,
        TacitEnergyCaster3     = 28137,

        YukonSwarmMissile1     = 42438,
        YukonSwarmMissile2     = 42439,
        YukonSwarmMissile3     = 42440,
        YukonBlunderbuss1      = 42441,
        YukonBlunderbuss2      = 42442,
        YukonBlunderbuss3      = 42443
    }

    
    /// <summary>
    /// Stores the shared item fields. The id stays an int, so it is checked only at purchase time.
    /// </summary>
    public RangeWeapon( int eType, string sName, float fPrice, bool bHasDiscount, string sDiscountText )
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
        return "RangeWeapon";
    }

    public override void OnItemPurchase()
    {
        // None marks an unmatched id and stops the analytics event below.
        TELBELOR_GameManager.ProjectileWeaponType weapon = TELBELOR_GameManager.ProjectileWeaponType.None;
        EType type = (EType)m_eType;

        //Increment by one the level of the range weapon chanced
        if( type >= EType.CoyoteMortarCannon1 && type <= EType.CoyoteMortarCannon3 ) //Mortar Cannon MK2
        {
            // Any of the three Coyote mortar entries raises the same slot by one level. Buying
            // entry 3 on a slot at level 0 gives level 1, not 3.
            weapon = TELBELOR_GameManager.ProjectileWeaponType.MortarCannonMK2;
            LevelUpRangeWeapon(weapon);
        }

        else if( type >= EType.CoyoteEnergyCaster1 && type <= EType.CoyoteEnergyCaster3 ) //Energy Caster MK1
        {
            weapon = TELBELOR_GameManager.ProjectileWeaponType.EnergyCasterMK1;
            LevelUpRangeWeapon(weapon);
        }

        else if( type >= EType.CrimsonGatlingGun1 && type <= EType.CrimsonGatlingGun3 ) //Gatling Gun MK2
        {
            weapon = TELBELOR_GameManager.ProjectileWeaponType.GatlingGunMK2;
            LevelUpRangeWeapon(weapon);
        }

        else if( type >= EType.CrimsonEnergyCaster1 && type <= EType.CrimsonEnergyCaster3 ) //Energy Caster MK2
        {
            weapon = TELBELOR_GameManager.ProjectileWeaponType.EnergyCasterMK2;
            LevelUpRangeWeapon(weapon);
        }

        else if( type >= EType.GipsyOrbCannon1 && type <= EType.GipsyOrbCannon3 ) //Dark Matter Orb Cannon MK2
        {
            weapon = TELBELOR_GameManager.ProjectileWeaponType.DarkMatterOrbCannonMK2;
            LevelUpRangeWeapon(weapon);
        }

        else if( type >= EType.GipsyPlasmaCannon1 && type <= EType.GipsyPlasmaCannon3 ) //Plasma Cannon
        {
            weapon = TELBELOR_GameManager.ProjectileWeaponType.PlasmaCannon;
            LevelUpRangeWeapon(weapon);
        }

        else if( type >= EType.ChernoFlamethrower1 && type <= EType.ChernoFlamethrower3 ) //Flamethrower
        {
            weapon = TELBELOR_GameManager.ProjectileWeaponType.FlameThrower;
            LevelUpRangeWeapon(weapon);
        }

        else if( type >= EType.ChernoEnergyCaster1 && type <= EType.ChernoEnergyCaster3 ) //Energy Caster MK4
        {
            weapon = TELBELOR_GameManager.ProjectileWeaponType.EnergyCasterMK4;
            LevelUpRangeWeapon(weapon);
        }

        else if( type >= EType.StrikerRocketLauncher1 && type <= EType.StrikerRocketLauncher3 ) //Rocket Launcher
        {
            weapon = TELBELOR_GameManager.ProjectileWeaponType.RocketLauncher;
            LevelUpRangeWeapon(weapon);
        }

        else if( type >= EType.StrikerPulseCannon1 && type <= EType.StrikerPulseCannon3 ) //Pulse Cannon
        {
            weapon = TELBELOR_GameManager.ProjectileWeaponType.PulseCannon;
            LevelUpRangeWeapon(weapon);
        }


        else if( type >= EType.RomeoGatlingGun1 && type <= EType.RomeoGatlingGun3 ) //Gatling Gun MK1
        {
            // The Romeo groups (28120–28125) come after the 2000-range tests in the chain; only
            // the numeric range decides the match, not the position of the branch.
            weapon = TELBELOR_GameManager.ProjectileWeaponType.GatlingGunMK1;
            LevelUpRangeWeapon(weapon);
        }

        else if( type >= EType.RomeoOrbCannon1 && type <= EType.RomeoOrbCannon3 ) //Dark Matter Orb Cannon MK1
        {
            weapon = TELBELOR_GameManager.ProjectileWeaponType.DarkMatterOrbCannonMK1;
            LevelUpRangeWeapon(weapon);
        }

        else if( type >= EType.HorizonCryoCannon1 && type <= EType.HorizonCryoCannon3 ) //Cryo Cannon
        {
            weapon = TELBELOR_GameManager.ProjectileWeaponType.CryoCannon;
            LevelUpRangeWeapon(weapon);
        }

        else if( type >= EType.HorizonFreezeCannon1 && type <= EType.HorizonFreezeCannon3 ) //Freeze Cannon
        {
            weapon = TELBELOR_GameManager.ProjectileWeaponType.FreezeCannon;
            LevelUpRangeWeapon(weapon);
        }

        else if( type >= EType.TacitEnergyCaster1 && type <= EType.TacitEnergyCaster3 ) //Energy Caster MK3
        {
            // The Tacit ranges are tested energy caster first, then mortar; they do not overlap,
            // so the order has no effect.
            weapon = TELBELOR_GameManager.ProjectileWeaponType.EnergyCasterMK3;
            LevelUpRangeWeapon(weapon);
        }

        else if( type >= EType.TacitMortarCannon1 && type <= EType.TacitMortarCannon3 ) //Mortar Cannon MK1
        {
            weapon = TELBELOR_GameManager.ProjectileWeaponType.MortarCannonMK1;
            LevelUpRangeWeapon(weapon);
        }

        else if ( type >= EType.YukonBlunderbuss1 && type <= EType.YukonBlunderbuss3 ) //Blunderbuss
        {
            weapon = TELBELOR_GameManager.ProjectileWeaponType.Blunderbuss;
            LevelUpRangeWeapon( weapon );
        }

        else if ( type >= EType.YukonSwarmMissile1 && type <= EType.YukonSwarmMissile3 ) //Swarm Missile
        {
            weapon = TELBELOR_GameManager.ProjectileWeaponType.SwarmMissile;
            LevelUpRangeWeapon( weapon );
        }

        else
        {
            // Reached for ids that fall outside every group, such as 2114 or 28138. weapon stays
            // None, so level, ammo and analytics are untouched, but base.OnItemPurchase still
            // runs.
            Debug.LogError( "The internal id of the item doesn't coincide with any type of range weapon" );
        }


        base.OnItemPurchase();
        // Runs after the upgrade, so SendEvent reports the new level.
        if ( weapon != TELBELOR_GameManager.ProjectileWeaponType.None && RalletecMobileAnalyticsManager.getInstance() != null )
        {
            SendEvent( weapon );
        }
    }

    /// <summary>
    /// Uses the slot's enum value as the index into both rangeWeaponLevel and rangeWeaponAmmo, so
    /// both arrays must cover every ProjectileWeaponType value used above.
    /// </summary>
    private void LevelUpRangeWeapon( TELBELOR_GameManager.ProjectileWeaponType weapon )
    {
        PlayerProfile playerProfile = TELBELOR_GameManager.Instance.m_playerProfile;
        int iIndex = (int)weapon;
        playerProfile.rangeWeaponLevel[iIndex]++;
        // Clamped to 0..3: a slot at level 3 goes to 4 and back to 3, so the level stops there.
        // The ammo addition that follows does not depend on the level changing, so a purchase at
        // level 3 still adds 5 rounds.
        playerProfile.rangeWeaponLevel[iIndex] = Mathf.Clamp( playerProfile.rangeWeaponLevel[iIndex], 0, 3 );
       
        /* Since we're upgrading we want to update Ammo storage as well */
        playerProfile.rangeWeaponAmmo[iIndex] += 5;
    }


    /// <summary>
    /// Builds the label unlock_&lt;slot&gt;_L&lt;level&gt;_PP$_&lt;price&gt; from the lowercased
    /// slot name, the current level and the price truncated toward zero. For CryoCannon at level 2
    /// priced 800.5, the label is unlock_cryocannon_L2_PP$_800.
    /// </summary>
    private void SendEvent( TELBELOR_GameManager.ProjectileWeaponType weapon )
    {
        PlayerProfile playerProfile = TELBELOR_GameManager.Instance.m_playerProfile;
        int iIndex = (int)weapon;
        int iPrice = (int)this.m_fPrice;
        string label = string.Format( "unlock_{0}_L{1}_PP$_{2}", weapon.ToString().ToLower(), playerProfile.rangeWeaponLevel[iIndex].ToString(), iPrice.ToString() );
        // Uses the category buy_weapons, which melee purchases also use, and passes the price and
        // the profile's PPD value as strings.
        RalletecMobileAnalyticsManager.getInstance().SendEvent( "buy_weapons", label, "PP$", iPrice.ToString(), playerProfile.PPD.ToString() );
    }

}
