/*
 * Represents a melee weapon sold in the shop and applies its effect when it is bought. The
 * constructor stores the item's integer id, name, price and discount data in inherited fields.
 * OnItemPurchase casts that id to EType, finds which five-entry range it falls in, and maps the
 * range to one TELBELOR_GameManager.OrderedMeleeWeapons slot. LevelUpMeleeWeapon then raises that
 * slot's level in the shared player profile, base.OnItemPurchase runs, and SendEvent reports the
 * purchase to the analytics manager using the level as it stands after the upgrade. Ids outside
 * every range only log an error and skip both the level change and the event.
 */
using UnityEngine;

//-----------------------------------------------------------------------------
// This class is used to store some information of each item of the Shop.
//-----------------------------------------------------------------------------
public class MeleeWeapon : BaseItem
{
    /// <summary>
    /// Item ids for melee weapon shop entries, five per weapon. OnItemPurchase matches each group
    /// with &gt;= and &lt;= range tests, so the members of a group must stay consecutive integers,
    /// with suffix 1 the lowest and 5 the highest. Inserting or renumbering a value inside a group
    /// would move ids into or out of a range. The groups sit in three numeric blocks (2124–2198,
    /// 28075–28119, 42423–42437), and ids in the gaps between the blocks match no group.
    /// </summary>
    public enum EType
    {
        CoyotePowerKnuckles1 = 2124,
        CoyotePowerKnuckles2 = 2125,
        CoyotePowerKnuckles3 = 2126,
        CoyotePowerKnuckles4 = 2127,
        CoyotePowerKnuckles5 = 2128,

        CoyoteSingleBlade1   = 2129,
        CoyoteSingleBlade2   = 2130,
        CoyoteSingleBlade3   = 2131,
        CoyoteSingleBlade4   = 2132,
        CoyoteSingleBlade5   = 2133,

        CoyoteChainsaw1      = 2134,
        CoyoteChainsaw2      = 2135,
        CoyoteChainsaw3      = 2136,
        CoyoteChainsaw4      = 2137,
        CoyoteChainsaw5      = 2138,

        CrimsonCircularSaw1    = 2139,
        CrimsonCircularSaw2    = 2140,
        CrimsonCircularSaw3    = 2141,
        CrimsonCircularSaw4    = 2142,
        CrimsonCircularSaw5    = 2143,

        CrimsonSerratedBlades1 = 2144,
        CrimsonSerratedBlades2 = 2145,
        CrimsonSerratedBlades3 = 2146,
        CrimsonSerratedBlades4 = 2147,
        CrimsonSerratedBlades5 = 2148,

        CrimsonTigerClaws1    = 2149,
        CrimsonTigerClaws2    = 2150,
        CrimsonTigerClaws3    = 2151,
        CrimsonTigerClaws4    = 2152,
        CrimsonTigerClaws5    = 2153,

        GipsyRetractileSword1 = 2154,
        GipsyRetractileSword2 = 2155,
        GipsyRetractileSword3 = 2156,
        GipsyRetractileSword4 = 2157,
        GipsyRetractileSword5 = 2158,

        GipsyPlasmaBlades1 = 2159,
        GipsyPlasmaBlades2 = 2160,
        GipsyPlasmaBlades3 = 2161,
        GipsyPlasmaBlades4 = 2162,
        GipsyPlasmaBlades5 = 2163,

        GipsyTigerClaws1   = 2164,
        GipsyTigerClaws2   = 2165,
        GipsyTigerClaws3   = 2166,
        GipsyTigerClaws4   = 2167,
        GipsyTigerClaws5   = 2168,

        ChernoPowerKnuckles1 = 2169,
        ChernoPowerKnuckles2 = 2170,
        ChernoPowerKnuckles3 = 2171,
        ChernoPowerKnuckles4 = 2172,
        ChernoPowerKnuckles5 = 2173,

        ChernoChainsaw1 = 2174,
        ChernoChainsaw2 = 2175,
        ChernoChainsaw3 = 2176,
        ChernoChainsaw4 = 2177,
        ChernoChainsaw5 = 2178,

        ChernoExplosiveFists1 = 2179,
        ChernoExplosiveFists2 = 2180,
        ChernoExplosiveFists3 = 2181,
        ChernoExplosiveFists4 = 2182,
        ChernoExplosiveFists5 = 2183,

        StrikerTwinBlades1 = 2184,
        StrikerTwinBlades2 = 2185,
        StrikerTwinBlades3 = 2186,
        StrikerTwinBlades4 = 2187,
        StrikerTwinBlades5 = 2188,

        StrikerSerratedBlades1 = 2189,
        StrikerSerratedBlades2 = 2190,
        StrikerSerratedBlades3 = 2191,
        StrikerSerratedBlades4 = 2192,
        StrikerSerratedBlades5 = 2193,

        StrikerPlasmaBlades1 = 2194,
        StrikerPlasmaBlades2 = 2195,
        StrikerPlasmaBlades3 = 2196,
        StrikerPlasmaBlades4 = 2197,
        StrikerPlasmaBlades5 = 2198,

        RomeoPowerKnuckles1 = 28075,
        RomeoPowerKnuckles2 = 28076,
        RomeoPowerKnuckles3 = 28077,
        RomeoPowerKnuckles4 = 28078,
        RomeoPowerKnuckles5 = 28079,

        RomeoTigerClaws1 = 28080,
        RomeoTigerClaws2 = 28081,
        RomeoTigerClaws3 = 28082,
        RomeoTigerClaws4 = 28083,
        RomeoTigerClaws5 = 28084,

        RomeoCircularSaw1 = 28085,
        RomeoCircularSaw2 = 28086,
        RomeoCircularSaw3 = 28087,
        RomeoCircularSaw4 = 28088,
        RomeoCircularSaw5 = 28089,

        HorizonExplosiveFists1 = 28090,
        HorizonExplosiveFists2 = 28091,
        HorizonExplosiveFists3 = 28092,
        HorizonExplosiveFists4 = 28093,
        HorizonExplosiveFists5 = 28094,
        
        HorizonPlasmaBlades1 = 28095,
        HorizonPlasmaBlades2 = 28096,
        HorizonPlasmaBlades3 = 28097,
        HorizonPlasmaBlades4 = 28098,
        HorizonPlasmaBlades5 = 28099,

        HorizonPowerKnuckles1 = 28100,
        HorizonPowerKnuckles2 = 28101,
        HorizonPowerKnuckles3 = 28102,
        HorizonPowerKnuckles4 = 28103,
        HorizonPowerKnuckles5 = 28104,

        TacitFangBlades1      = 28105,
        TacitFangBlades2      = 28106,
        TacitFangBlades3      = 28107,
        TacitFangBlades4      = 28108,
        TacitFangBlades5      = 28109,

        TacitDaggerBlades1    = 28110,
        TacitDaggerBlades2    = 28111,
        TacitDaggerBlades3    = 28112,
        TacitDaggerBlades4    = 28113,
        TacitDaggerBlades5    = 28114,

        TacitTwofoldBlades1   = 28115,
        TacitTwofoldBlades2   = 28116,
        TacitTwofoldBlades3   = 28117,
        TacitTwofoldBlades4   = 28118,
        TacitTwofoldBlades5   = 28119,

        YukonSabreFists1      = 42423,
        YukonSabreFists2      = 42424,
        YukonSabreFists3      = 42425,
        YukonSabreFists4      = 42426,
        YukonSabreFists5      = 42427,

        YukonDeepStrike1      = 42428,
        YukonDeepStrike2      = 42429,
        YukonDeepStrike3      = 42430,
        YukonDeepStrike4      = 42431,
        YukonDeepStrike5      = 42432,

        YukonCycloneRazors1   = 42433,
        YukonCycloneRazors2   = 42434,
        YukonCycloneRazors3   = 42435,
        YukonCycloneRazors4   = 42436,
        YukonCycloneRazors5   = 42437
    }

    /// <summary>
    /// Copies the five arguments into the fields inherited from BaseItem. eType is kept as a plain
    /// int, so any integer is accepted here; only OnItemPurchase finds out whether it matches a
    /// melee weapon id.
    /// </summary>
    public MeleeWeapon( int eType, string sName, float fPrice, bool bHasDiscount, string sDiscountText )
    {
        m_eType = eType;
        m_sName = sName;
        m_fPrice = fPrice;
        m_bHasDiscount = bHasDiscount;
        m_sDiscountText = sDiscountText;
    }

    /// <summary>
    /// Returns a fixed category name for this item kind, not a runtime System.Type.
    /// </summary>
    public override string GetType()
    {
        return "MeleeWeapon";
    }

    public override void OnItemPurchase()
    {
        // Starts as None so that an unmatched id leaves it unchanged, which later stops the
        // analytics event from being sent.
        TELBELOR_GameManager.OrderedMeleeWeapons weapon = TELBELOR_GameManager.OrderedMeleeWeapons.None;
        // The cast never throws: an int that names no EType member still converts, and then falls
        // through every range test to the error branch.
        EType type = (EType)m_eType;
        // Enum formatting prints the member name for a defined id and the bare number otherwise.
        Debug.Log("type : " + type);
        //Increment by one the level of the melee weapon purchased
        if ( type >= MeleeWeapon.EType.CoyotePowerKnuckles1 && type <= MeleeWeapon.EType.CoyotePowerKnuckles5 ) //Power Knuckles MK1
        {
            // Any of the five Coyote Power Knuckles entries raises the same slot by one level,
            // whichever entry was bought. For example, buying entry 3 when the slot is at level 0
            // gives level 1, not 3.
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.PowerKnucklesMK1;
            LevelUpMeleeWeapon(weapon);
        }
            
        else if ( type >= MeleeWeapon.EType.CoyoteSingleBlade1 && type <= MeleeWeapon.EType.CoyoteSingleBlade5 ) //Single Blade
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.SingleBlade;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.CoyoteChainsaw1 && type <= MeleeWeapon.EType.CoyoteChainsaw5 ) //Chainsaw MK1
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.ChainsawMK1;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.CrimsonCircularSaw1 && type <= MeleeWeapon.EType.CrimsonCircularSaw5 ) //Circular Saw
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.CircularSaw;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.CrimsonSerratedBlades1 && type <= MeleeWeapon.EType.CrimsonSerratedBlades5 ) //Serrated Blades MK2
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.SerratedBladesMK2;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.CrimsonTigerClaws1 && type <= MeleeWeapon.EType.CrimsonTigerClaws5 ) //Tiger Claws MK2
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.TigerClawsMK2;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.GipsyRetractileSword1 && type <= MeleeWeapon.EType.GipsyRetractileSword5 ) //Retractile Sword
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.RetractileSword;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.GipsyPlasmaBlades1 && type <= MeleeWeapon.EType.GipsyPlasmaBlades5 ) //Plasma Blades MK3
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.PlasmaBladesMK3;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.GipsyTigerClaws1 && type <= MeleeWeapon.EType.GipsyTigerClaws5 ) //Tiger Claws MK3
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.TigerClawsMK3;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.ChernoPowerKnuckles1 && type <= MeleeWeapon.EType.ChernoPowerKnuckles5 ) //Power Knuckles MK4
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.PowerKnucklesMK4;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.ChernoChainsaw1 && type <= MeleeWeapon.EType.ChernoChainsaw5 ) //Chainsaw MK4
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.ChainsawMK4;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.ChernoExplosiveFists1 && type <= MeleeWeapon.EType.ChernoExplosiveFists5 ) //Explosive Fists
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.ExplosiveFists;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.StrikerTwinBlades1 && type <= MeleeWeapon.EType.StrikerTwinBlades5 ) //Twin Blades
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.TwinBlades;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.StrikerSerratedBlades1 && type <= MeleeWeapon.EType.StrikerSerratedBlades5 ) //Serrated Blades MK5
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.SerratedBladesMK5;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.StrikerPlasmaBlades1 && type <= MeleeWeapon.EType.StrikerPlasmaBlades5 ) //Plasma Blades MK5
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.PlasmaBladesMK5;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.RomeoCircularSaw1 && type <= MeleeWeapon.EType.RomeoCircularSaw5 ) //Circular Saw MK1
        {
            // The range tests are disjoint, so the order of the branches does not change the
            // result; testing the Romeo circular saw group before the lower-numbered Romeo power
            // knuckles group has no effect.
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.CircularSawMK1;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.RomeoPowerKnuckles1 && type <= MeleeWeapon.EType.RomeoPowerKnuckles5 ) //Power Knuckles MK2
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.PowerKnucklesMK2;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.RomeoTigerClaws1 && type <= MeleeWeapon.EType.RomeoTigerClaws5 ) //Tiger Claws MK 1 
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.TigerClawsMK1;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.HorizonExplosiveFists1 && type <= MeleeWeapon.EType.HorizonExplosiveFists5 ) //Explosive Fists MK 2
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.ExplosiveFistsMK2;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.HorizonPlasmaBlades1 && type <= MeleeWeapon.EType.HorizonPlasmaBlades5 ) //Plasma BLades MK 2
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.PlasmaBladesMK2;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.HorizonPowerKnuckles1 && type <= MeleeWeapon.EType.HorizonPowerKnuckles5 ) //Power Knuckles MK3
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.PowerKnucklesMK3;
            LevelUpMeleeWeapon(weapon);
        }
        
        else if ( type >= MeleeWeapon.EType.TacitFangBlades1 && type <= MeleeWeapon.EType.TacitFangBlades5 ) //Fang Blades
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.FangBlades;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.TacitDaggerBlades1 && type <= MeleeWeapon.EType.TacitDaggerBlades5 ) //Dagger Blades
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.DaggerBlades;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.TacitTwofoldBlades1 && type <= MeleeWeapon.EType.TacitTwofoldBlades5 ) //Twofold Blades
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.TwofoldBlades;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.YukonCycloneRazors1 && type <= MeleeWeapon.EType.YukonCycloneRazors5 ) //Cyclone Razors
        {
            // Cyclone Razors (42433–42437) is tested before the lower Sabre Fists and Deep Strike
            // groups; since no ids overlap, any branch order gives the same slot.
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.CycloneRazors;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.YukonSabreFists1 && type <= MeleeWeapon.EType.YukonSabreFists5 ) //Sabre Fists
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.SabreFists;
            LevelUpMeleeWeapon(weapon);
        }

        else if ( type >= MeleeWeapon.EType.YukonDeepStrike1 && type <= MeleeWeapon.EType.YukonDeepStrike5 ) //Deep Strike
        {
            weapon = TELBELOR_GameManager.OrderedMeleeWeapons.DeepStrike;
            LevelUpMeleeWeapon(weapon);
        }
        else
        {
            // Reached for ids in the gaps between the blocks or outside them, such as 2199 or
            // 28120. No level changes and weapon stays None.
            Debug.LogError( "The internal id of the item doesn't coincide with any type of melee weapon" );
        }        



        // Runs the shared purchase handling after the level change, and for unmatched ids as well.
        base.OnItemPurchase();
        // The event is sent only when an id was mapped and an analytics manager instance exists.
        // Because this comes after the level-up, the reported level is the new one.
        if ( weapon != TELBELOR_GameManager.OrderedMeleeWeapons.None && RalletecMobileAnalyticsManager.getInstance() != null )
        {
            SendEvent( weapon );
        }
    }

    /// <summary>
    /// Reads the player profile from the game manager singleton and uses the slot's enum value
    /// directly as the index into meleeWeaponLevel. That array must therefore be long enough for
    /// every OrderedMeleeWeapons value used above.
    /// </summary>
    private void LevelUpMeleeWeapon( TELBELOR_GameManager.OrderedMeleeWeapons weapon )
    {
        PlayerProfile playerProfile = TELBELOR_GameManager.Instance.m_playerProfile;
        int iIndex = (int)weapon;
        // Increment first, then clamp: a weapon already at 5 goes to 6 and is pulled back to 5, so
        // repeated purchases stop at 5 instead of climbing.
        playerProfile.meleeWeaponLevel[iIndex]++;
        playerProfile.meleeWeaponLevel[iIndex] = Mathf.Clamp( playerProfile.meleeWeaponLevel[iIndex], 0, 5 ); // Level goes from 0 to 5
    }


    /// <summary>
    /// Builds the analytics label from the lowercased slot name, the current level and the price as
    /// an int. For PowerKnucklesMK1 at level 3 with a price of 1500.9, the label is
    /// unlock_powerknucklesmk1_L3_PP$_1500.
    /// </summary>
    private void SendEvent( TELBELOR_GameManager.OrderedMeleeWeapons weapon )
    {
        PlayerProfile playerProfile = TELBELOR_GameManager.Instance.m_playerProfile;
        int iIndex = (int)weapon;
        // The cast drops the fractional part rather than rounding, so 1500.9 becomes 1500 in both
        // the label and the value argument.
        int iPrice = (int)this.m_fPrice;
        string label = string.Format( "unlock_{0}_L{1}_PP$_{2}", weapon.ToString().ToLower(), playerProfile.meleeWeaponLevel[iIndex].ToString(), iPrice.ToString() );
        // Sends the category buy_weapons with the label, the PP$ currency tag, the truncated price
        // and the profile's PPD value, all as strings.
        RalletecMobileAnalyticsManager.getInstance().SendEvent( "buy_weapons", label, "PP$", iPrice.ToString(), playerProfile.PPD.ToString() );
    }
}
