/*
 * Records the purchase of a skin for one of the player's jaegers, and maps store ids to skin slot
 * numbers. On purchase, the stored int id is cast to EType and marked unlocked in the profile's
 * skin dictionary. It is then matched to its jaeger and slot, which sets one bit in the unlock
 * mask and builds an analytics label. The base purchase handling runs after the profile update,
 * and the analytics event is sent last. The event goes out only when a label was built and the
 * analytics manager instance exists. The static GetSkinNumberInJaeger turns the same store ids
 * into a slot from 1 to 5, or 0 for ids it does not list.
 */
using UnityEngine;

public class JaegerSkins : BaseItem
{
    /// <summary>
    /// Copies the store id and pricing into the BaseItem fields that OnItemPurchase later reads;
    /// the id stays an int until it is cast to EType at purchase.
    /// </summary>
    public JaegerSkins (int eType, string sName, float fPrice, bool bHasDiscount, string sDiscountText)
    {
        m_eType = eType;
        m_sName = sName;
        m_fPrice = fPrice;
        m_bHasDiscount = bHasDiscount;
        m_sDiscountText = sDiscountText;
    }

    /// <summary>
    /// Store ids for skins. Only the first member of each run has an explicit value and the rest
    /// count up by one, so CoyoteGreen is 2223, CoyoteCammo 2224 and StrikerCammo 2232. Inserting
    /// or reordering a member shifts every later value in its run and breaks the match with ids
    /// cast in from outside.
    /// </summary>
    public enum EType
    {
        CoyoteGreen = 2223,
        CoyoteCammo,

        CrimsonGreen,
        CrimsonCammo,

        GipsyGreen,
        GipsyCammo,

        ChernoRed,
        ChernoCammo,

        StrikerGreen,
        StrikerCammo,

        /// <summary>
        /// Slots 3 to 5 of the first five jaegers form a separate run from their slots 1 and 2,
        /// ordered Cherno, Coyote, Crimson, Gipsy, Striker, so ChernoSkin5 is 14869 and
        /// StrikerSkin5 is 14881.
        /// </summary>
        ChernoSkin3 =  14867,
        ChernoSkin4,
        ChernoSkin5,

        CoyoteSkin3,
        CoyoteSkin4,
        CoyoteSkin5,

        CrimsonSkin3,
        CrimsonSkin4,
        CrimsonSkin5,

        GipsySkin3,
        GipsySkin4,
        GipsySkin5,

        StrikerSkin3,
        StrikerSkin4,
        StrikerSkin5,

		/// <summary>
		/// From here each jaeger's five slots are consecutive: RomeoGreen is 28138, RomeoSkin5
		/// 28142, and HorizonGreen continues at 28143.
		/// </summary>
		RomeoGreen = 28138,
		RomeoCammo,
		RomeoSkin3,
		RomeoSkin4,
		RomeoSkin5,

		HorizonGreen,
		HorizonCammo,
		HorizonSkin3,
		HorizonSkin4,
		HorizonSkin5,

		TacitGreen,
		TacitCammo,
		TacitSkin3,
		TacitSkin4,
		TacitSkin5,

		/// <summary>
		/// BrawlerGreen starts a fourth explicit run at 42444, ending with BrawlerSkin5 at 42448.
		/// </summary>
		BrawlerGreen = 42444,
		BrawlerCammo,
		BrawlerSkin3,
		BrawlerSkin4,
		BrawlerSkin5,
    };

    /// <summary>
    /// Returns a fixed category string equal to the class name instead of a runtime type object.
    /// </summary>
    public override string GetType()
    {
        return "JaegerSkins";
    }

    public override void OnItemPurchase()
    {
		// The float price is truncated toward zero, so 4.99 becomes 4 in both the label and the
		// event.
		int price = (int)m_fPrice;
		string customAnalytic = string.Empty;
		TELBELOR_GameManager.PlayerType type;
		EType myType = (EType)m_eType;
		PlayerProfile playerprofile = TELBELOR_GameManager.Instance.m_playerProfile;
		// The dictionary entry is written before the switch, so it is set even for an id no case
		// matches; in that case the mask is unchanged, customAnalytic stays empty and no event is
		// sent.
		playerprofile.m_skinUnlockData[myType] = true;
		// Each case names the owning jaeger, builds skin_<PlayerType name>_customN_PP$_<price>
		// with N equal to the slot GetSkinNumberInJaeger returns, and ORs in one bit. Each jaeger
		// owns a block of six bit positions and uses the lower five, with slot N at offset N-1:
		// Coyote 0-4, Crimson 6-10, Gipsy 12-16, Cherno 18-22, Striker 24-28, Romeo 30-34, Horizon
		// 36-40, Tacit 42-46, Brawler 48-52.
		switch(myType)
		{
		case EType.CoyoteGreen:
			type = TELBELOR_GameManager.PlayerType.CoyoteTango;
			// For example CoyoteGreen at price 99 gives skin_CoyoteTango_custom1_PP$_99 and sets
			// bit 0, value 1.
			customAnalytic ="skin_"+type.ToString()+"_custom1_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 1;
			break;
		case EType.CoyoteCammo:
			type = TELBELOR_GameManager.PlayerType.CoyoteTango;
			customAnalytic ="skin_"+type.ToString()+"_custom2_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 2;
			break;
		case EType.CoyoteSkin3:
			type = TELBELOR_GameManager.PlayerType.CoyoteTango;
			customAnalytic ="skin_"+type.ToString()+"_custom3_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 4;
			break;
		case EType.CoyoteSkin4:
			type = TELBELOR_GameManager.PlayerType.CoyoteTango;
			customAnalytic ="skin_"+type.ToString()+"_custom4_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 8;
			break;
		case EType.CoyoteSkin5:
			type = TELBELOR_GameManager.PlayerType.CoyoteTango;
			customAnalytic ="skin_"+type.ToString()+"_custom5_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 16;
			break;
		case EType.CrimsonGreen:
			type = TELBELOR_GameManager.PlayerType.CrimsonTyphoon;
			customAnalytic ="skin_"+type.ToString()+"_custom1_PP$_"+price.ToString();
			// Crimson's block starts at 64, bit 6; bit 5 between the Coyote and Crimson blocks is
			// never set here.
			playerprofile.jaegersSkinsUnlockedMask |= 64;
			break;
		case EType.CrimsonCammo:
			type = TELBELOR_GameManager.PlayerType.CrimsonTyphoon;
			customAnalytic ="skin_"+type.ToString()+"_custom2_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 128;
			break;
		case EType.CrimsonSkin3:
			type = TELBELOR_GameManager.PlayerType.CrimsonTyphoon;
			customAnalytic ="skin_"+type.ToString()+"_custom3_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 256;
			break;
		case EType.CrimsonSkin4:
			type = TELBELOR_GameManager.PlayerType.CrimsonTyphoon;
			customAnalytic ="skin_"+type.ToString()+"_custom4_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 512;
			break;
		case EType.CrimsonSkin5:
			type = TELBELOR_GameManager.PlayerType.CrimsonTyphoon;
			customAnalytic ="skin_"+type.ToString()+"_custom5_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 1024;
			break;
		case EType.GipsyGreen:
			type = TELBELOR_GameManager.PlayerType.GipsyDanger;
			customAnalytic ="skin_"+type.ToString()+"_custom1_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 4096;
			break;
		case EType.GipsyCammo:
			type = TELBELOR_GameManager.PlayerType.GipsyDanger;
			customAnalytic ="skin_"+type.ToString()+"_custom2_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 8192;
			break;
		case EType.GipsySkin3:
			type = TELBELOR_GameManager.PlayerType.GipsyDanger;
			customAnalytic ="skin_"+type.ToString()+"_custom3_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 16384;
			break;
		case EType.GipsySkin4:
			type = TELBELOR_GameManager.PlayerType.GipsyDanger;
			customAnalytic ="skin_"+type.ToString()+"_custom4_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 32768;
			break;
		case EType.GipsySkin5:
			type = TELBELOR_GameManager.PlayerType.GipsyDanger;
			customAnalytic ="skin_"+type.ToString()+"_custom5_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 65536;
			break;
		// Cherno's first skin is ChernoRed rather than a green variant, but it still takes slot 1
		// and bit 18 (262144).
		case EType.ChernoRed:
			type = TELBELOR_GameManager.PlayerType.ChernoAlpha;
			customAnalytic ="skin_"+type.ToString()+"_custom1_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 262144;
			break;
		case EType.ChernoCammo:
			type = TELBELOR_GameManager.PlayerType.ChernoAlpha;
			customAnalytic ="skin_"+type.ToString()+"_custom2_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 524288;
			break;
		case EType.ChernoSkin3:
			type = TELBELOR_GameManager.PlayerType.ChernoAlpha;
			customAnalytic ="skin_"+type.ToString()+"_custom3_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 1048576;
			break;
		case EType.ChernoSkin4:
			type = TELBELOR_GameManager.PlayerType.ChernoAlpha;
			customAnalytic ="skin_"+type.ToString()+"_custom4_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 2097152;
			break;
		case EType.ChernoSkin5:
			type = TELBELOR_GameManager.PlayerType.ChernoAlpha;
			customAnalytic ="skin_"+type.ToString()+"_custom5_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 4194304;
			break;
		case EType.StrikerGreen:
			type = TELBELOR_GameManager.PlayerType.StrikerEureka;
			customAnalytic ="skin_"+type.ToString()+"_custom1_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 16777216;
			break;
		case EType.StrikerCammo:
			type = TELBELOR_GameManager.PlayerType.StrikerEureka;
			customAnalytic ="skin_"+type.ToString()+"_custom2_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 33554432;
			break;
		case EType.StrikerSkin3:
			type = TELBELOR_GameManager.PlayerType.StrikerEureka;
			customAnalytic ="skin_"+type.ToString()+"_custom3_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 67108864;
			break;
		case EType.StrikerSkin4:
			type = TELBELOR_GameManager.PlayerType.StrikerEureka;
			customAnalytic ="skin_"+type.ToString()+"_custom4_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 134217728;
			break;
		case EType.StrikerSkin5:
			type = TELBELOR_GameManager.PlayerType.StrikerEureka;
			customAnalytic ="skin_"+type.ToString()+"_custom5_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 268435456;
			break;
		case EType.RomeoGreen:
			type = TELBELOR_GameManager.PlayerType.RomeoBlue;
			customAnalytic ="skin_"+type.ToString()+"_custom1_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 1073741824;
			break;
		case EType.RomeoCammo:
			type = TELBELOR_GameManager.PlayerType.RomeoBlue;
			customAnalytic ="skin_"+type.ToString()+"_custom2_PP$_"+price.ToString();
			// RomeoCammo is bit 31; the L suffix types this and every later literal as long, since
			// 2147483648 and above do not fit in int.
			playerprofile.jaegersSkinsUnlockedMask |= 2147483648L;
			break;
		case EType.RomeoSkin3:
			type = TELBELOR_GameManager.PlayerType.RomeoBlue;
			customAnalytic ="skin_"+type.ToString()+"_custom3_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 4294967296L;
			break;
		case EType.RomeoSkin4:
			type = TELBELOR_GameManager.PlayerType.RomeoBlue;
			customAnalytic ="skin_"+type.ToString()+"_custom4_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 8589934592L;
			break;
		case EType.RomeoSkin5:
			type = TELBELOR_GameManager.PlayerType.RomeoBlue;
			customAnalytic ="skin_"+type.ToString()+"_custom5_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 17179869184L;
			break;
		case EType.HorizonGreen:
			type = TELBELOR_GameManager.PlayerType.HorizonBrave;
			customAnalytic ="skin_"+type.ToString()+"_custom1_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 68719476736L;
			break;
		case EType.HorizonCammo:
			type = TELBELOR_GameManager.PlayerType.HorizonBrave;
			customAnalytic ="skin_"+type.ToString()+"_custom2_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 137438953472L;
			break;
		case EType.HorizonSkin3:
			type = TELBELOR_GameManager.PlayerType.HorizonBrave;
			customAnalytic ="skin_"+type.ToString()+"_custom3_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 274877906944L;
			break;
		case EType.HorizonSkin4:
			type = TELBELOR_GameManager.PlayerType.HorizonBrave;
			customAnalytic ="skin_"+type.ToString()+"_custom4_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 549755813888L;
			break;
		case EType.HorizonSkin5:
			type = TELBELOR_GameManager.PlayerType.HorizonBrave;
			customAnalytic ="skin_"+type.ToString()+"_custom5_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 1099511627776L;
			break;
		case EType.TacitGreen:
			type = TELBELOR_GameManager.PlayerType.TacitRonin;
			customAnalytic ="skin_"+type.ToString()+"_custom1_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 4398046511104L;
			break;
		case EType.TacitCammo:
			type = TELBELOR_GameManager.PlayerType.TacitRonin;
			customAnalytic ="skin_"+type.ToString()+"_custom2_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 8796093022208L;
			break;
		case EType.TacitSkin3:
			type = TELBELOR_GameManager.PlayerType.TacitRonin;
			customAnalytic ="skin_"+type.ToString()+"_custom3_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 17592186044416L;
			break;
		case EType.TacitSkin4:
			type = TELBELOR_GameManager.PlayerType.TacitRonin;
			customAnalytic ="skin_"+type.ToString()+"_custom4_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 35184372088832L;
			break;
		case EType.TacitSkin5:
			type = TELBELOR_GameManager.PlayerType.TacitRonin;
			customAnalytic ="skin_"+type.ToString()+"_custom5_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 70368744177664L;
			break;

		case EType.BrawlerGreen:
			type = TELBELOR_GameManager.PlayerType.BrawlerYukon;
			customAnalytic ="skin_"+type.ToString()+"_custom1_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 281474976710656L;
			break;
		case EType.BrawlerCammo:
			type = TELBELOR_GameManager.PlayerType.BrawlerYukon;
			customAnalytic ="skin_"+type.ToString()+"_custom2_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 562949953421312L;
			break;
		case EType.BrawlerSkin3:
			type = TELBELOR_GameManager.PlayerType.BrawlerYukon;
			customAnalytic ="skin_"+type.ToString()+"_custom3_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 1125899906842624L;
			break;
		case EType.BrawlerSkin4:
			type = TELBELOR_GameManager.PlayerType.BrawlerYukon;
			customAnalytic ="skin_"+type.ToString()+"_custom4_PP$_"+price.ToString();
			playerprofile.jaegersSkinsUnlockedMask |= 2251799813685248L;
			break;
		case EType.BrawlerSkin5:		
			type = TELBELOR_GameManager.PlayerType.BrawlerYukon;
			customAnalytic ="skin_"+type.ToString()+"_custom5_PP$_"+price.ToString();
			// BrawlerSkin5 sets bit 52, the highest bit written by this switch.
			playerprofile.jaegersSkinsUnlockedMask |= 4503599627370496L;
			break;
		}
        // Called only after the unlock is stored, so base handling that reads the profile already
        // sees the new skin.
        base.OnItemPurchase();
		
		// getInstance is called once for the null check and again to send; the event carries the
		// label, the fixed string PP$, the truncated price and the profile's PPD value as a
		// string.
		if (customAnalytic.Length > 0  && null != RalletecMobileAnalyticsManager.getInstance())
		{
			RalletecMobileAnalyticsManager.getInstance().SendEvent("buy_custom", customAnalytic, "PP$", price.ToString(), playerprofile.PPD.ToString());
		}
    }

	// Important note, don't change unless it is in line with jeagerskinsmat.xml and storage.xml of jeager skins
	public static int GetSkinNumberInJaeger(int storeNumber)
	{
		// The int is cast to EType without validation, so any value is accepted and unlisted ones
		// reach the default case. Slot numbers agree with the customN suffix and bit offset used
		// by OnItemPurchase; store id 14869 is ChernoSkin5 and returns 5.
		EType type = (EType)storeNumber;
		int skinNumber = 0;
		// Runs on every call; an id with no matching member prints as the bare number.
		Debug.Log(type + "  " + storeNumber);
		switch (type)
		{
			// Cases are grouped by slot rather than by jaeger: the first skin of each jaeger maps
			// to 1, the cammo skins to 2, and Skin3 to Skin5 to 3 to 5.
			case EType.RomeoGreen:
			case EType.HorizonGreen:
			case EType.TacitGreen:
			case EType.CoyoteGreen:
			case EType.CrimsonGreen:
			case EType.GipsyGreen:
			case EType.ChernoRed:
			case EType.StrikerGreen:
			case EType.BrawlerGreen:
				skinNumber = 1;
				break;
			case EType.RomeoCammo:
			case EType.HorizonCammo:
			case EType.TacitCammo:
			case EType.CoyoteCammo:
			case EType.CrimsonCammo:
			case EType.GipsyCammo:
			case EType.ChernoCammo:
			case EType.StrikerCammo:
			case EType.BrawlerCammo:
				skinNumber = 2;
				break;
			case EType.ChernoSkin3:
			case EType.CoyoteSkin3:
			case EType.CrimsonSkin3:
			case EType.GipsySkin3:
			case EType.StrikerSkin3:
			case EType.RomeoSkin3:
			case EType.HorizonSkin3:
			case EType.TacitSkin3:
			case EType.BrawlerSkin3:
				skinNumber = 3;
				break;
			case EType.ChernoSkin4:
			case EType.CoyoteSkin4:
			case EType.CrimsonSkin4:
			case EType.GipsySkin4:
			case EType.StrikerSkin4:
			case EType.RomeoSkin4:
			case EType.HorizonSkin4:
			case EType.TacitSkin4:
			case EType.BrawlerSkin4:
				skinNumber = 4;
				break;
			case EType.ChernoSkin5:
			case EType.CoyoteSkin5:
			case EType.CrimsonSkin5:
			case EType.GipsySkin5:
			case EType.StrikerSkin5:
			case EType.RomeoSkin5:
			case EType.HorizonSkin5:
			case EType.TacitSkin5:
			case EType.BrawlerSkin5:
				skinNumber = 5;
				break;
			// Unlisted values leave skinNumber at 0.
			default:
				break;
		}
		return skinNumber;
	}
};
