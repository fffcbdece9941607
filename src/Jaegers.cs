/*
 * Unlocks a purchased jaeger by mapping the item's int id to the matching PlayerType. That type
 * sets a bit in the profile's unlock mask and starts the new-jaeger share flow. Base purchase
 * handling runs next, followed by a buy_jaeger analytics event. PlayerType.Any marks an id that
 * matched nothing and suppresses the event.
 */
using UnityEngine;

public class Jaegers : BaseItem
{
	public Jaegers (int eType, string sName, float fPrice, bool bHasDiscount, string sDiscountText)
	{
        m_eType = eType;
        m_sName = sName;
        m_fPrice = fPrice;
        m_bHasDiscount = bHasDiscount;
        m_sDiscountText = sDiscountText;
	}
	
	/// <summary>
	/// Store ids whose spellings differ from PlayerType, for example CrimsonTyphon maps to
	/// CrimsonTyphoon and GypsyDanger to GipsyDanger, so the switch rather than the name links
	/// them.
	/// </summary>
	public enum EType
	{
        CrimsonTyphon = 2080,
        GypsyDanger,
        ChernoAlpha,
        StrikerEureka,

        RomeoBlue = 28072,
		HorizonBrave,
		TacitRonin,

		BrawlerYukon = 42422
	};

	public override string GetType()
	{
        return "Jaegers";
	}

	public override void OnItemPurchase()
	{
        Debug.Log("item purchased called");
        TELBELOR_GameManager.PlayerType myJaeger = TELBELOR_GameManager.PlayerType.Any;
        EType myType = (EType)m_eType;
        switch (myType)
        {
            case EType.CrimsonTyphon:
                myJaeger = TELBELOR_GameManager.PlayerType.CrimsonTyphoon;
                UnlockJaeger(myJaeger);
                break;
            case EType.GypsyDanger:
                myJaeger = TELBELOR_GameManager.PlayerType.GipsyDanger;
                UnlockJaeger(myJaeger);
                break;
            case EType.ChernoAlpha:
                myJaeger = TELBELOR_GameManager.PlayerType.ChernoAlpha;
                UnlockJaeger(myJaeger);
                break;
            case EType.StrikerEureka:
                myJaeger = TELBELOR_GameManager.PlayerType.StrikerEureka;
                UnlockJaeger(myJaeger);
                break;
			case EType.RomeoBlue:
				myJaeger = TELBELOR_GameManager.PlayerType.RomeoBlue;
				UnlockJaeger(myJaeger);
				break;
			case EType.HorizonBrave:
				myJaeger = TELBELOR_GameManager.PlayerType.HorizonBrave;
				UnlockJaeger(myJaeger);
				break;
			case EType.TacitRonin:
				myJaeger = TELBELOR_GameManager.PlayerType.TacitRonin;
				UnlockJaeger(myJaeger);
				break;
			case EType.BrawlerYukon:
				myJaeger = TELBELOR_GameManager.PlayerType.BrawlerYukon;
				UnlockJaeger(myJaeger);
				break;
        }
        base.OnItemPurchase();

        if (myJaeger != TELBELOR_GameManager.PlayerType.Any && null != RalletecMobileAnalyticsManager.getInstance())
        {
            SendEvent(myJaeger);
        }
	}

    private void UnlockJaeger(TELBELOR_GameManager.PlayerType jaeger)
    {
        PlayerProfile playerProfile = TELBELOR_GameManager.Instance.m_playerProfile;
		// RomeoBlue always sets bit 5. Every other jaeger uses its PlayerType value masked to 0-31
		// as the bit position, so a value of 3 sets 1 << 3 = 8.
		if (jaeger == TELBELOR_GameManager.PlayerType.RomeoBlue){
			playerProfile.jaegersUnlockedMask |= (1 << 5);
		}else{
			playerProfile.jaegersUnlockedMask |= (1 << ((int)jaeger & 31));
		}
        // The localization key comes from the enum name, for example Jaeger_Name_TacitRonin, so
        // renaming a PlayerType member needs a matching key.
        string jaegerName = string.Format("Jaeger_Name_{0}", jaeger.ToString());
        TELBELOR_GameManager.Instance.m_shareManager.ShareNewJaeger(Localization.instance.Get(jaegerName));
        SCR_JBayManager.Instance.ShowNewJaegerShare();
    }

    private void SendEvent(TELBELOR_GameManager.PlayerType jaeger)
    {
        PlayerProfile playerProfile = TELBELOR_GameManager.Instance.m_playerProfile;
        int price = (int)m_fPrice;
        // The label is the lowercased PlayerType name with the truncated price, for example
        // romeoblue_PP$_1500 for a price of 1500.9.
        string customAnalytics = string.Format("{0}_PP$_{1}", jaeger.ToString().ToLower(), price.ToString());
        RalletecMobileAnalyticsManager.getInstance().SendEvent("buy_jaeger", customAnalytics, "PP$", price.ToString(), playerProfile.PPD.ToString());
    }
};
