/*
 * Shop consumables keyed by catalog config ids. Buying one applies its effect to the player
 * profile or the game manager, auto-equips the matching support item if that kind is not yet
 * equipped, then calls the base purchase to deduct the price and save, and finally reports shield,
 * nanobot and air-support buys to analytics. MaxAmmountReached reports whether a purchase would
 * push a stock past its cap, and GetItemName gives the localized display name.
 */
using UnityEngine;

public class Consumables : BaseItem
{
	public enum EType
	{ // these values have to correspond with their configId in the catalog
		SmallShield			= 2233,		
		MediumShield		= 2234,
		LargeShield			= 2235,
		RepairNanoBotsS		= 2236,
		RepairNanoBotsM		= 2237,
		RepairNanoBotsL		= 2238,
		AirSupport1			= 2239,
		AirSupport4			= 2240,
		AirSupport10		= 2241,
		RevivePack1			= 2253,
		RevivePack2			= 2254,
		RevivePack3			= 2255,
		RevivePack4			= 2256,
		RevivePack5			= 2257,
		RepairPack			= 2495,
	}

	/// <summary>
	/// The parameterless base constructor runs first and sets defaults, which these assignments
	/// then overwrite.
	/// </summary>
	public Consumables(int eType, string sName, float fPrice, bool bHasDiscount, string sDiscountText)
	{
		m_eType = eType;
		m_sName = sName;
		m_fPrice = fPrice;
		m_bHasDiscount = bHasDiscount;
		m_sDiscountText = sDiscountText;
	}

	public override string GetType()
	{
		return "Consumables";
	}

	public override void OnItemPurchase()
	{
		// An id matching no case below leaves eIType None and itemName empty, so only the price
		// deduction in the base method happens.
		Consumables.EType mType = (Consumables.EType)m_eType;
		
		// Get current player profile
		PlayerProfile mProfile = TELBELOR_GameManager.Instance.m_playerProfile;

		// Add amount to player consumables
		TELBELOR_GameManager.SupportItemType eIType = TELBELOR_GameManager.SupportItemType.None;
		// Stays empty for revive and repair packs, which skips the analytics events at the end.
		string itemName = string.Empty;
		// Captured before the base purchase so analytics report the item price, while the PPD read
		// later is the balance after deduction.
		int iPrice = (int)m_fPrice;

		switch (mType)
		{
		case EType.SmallShield:			
			eIType = TELBELOR_GameManager.SupportItemType.Shield;
			// Shield and nanobot stocks grow in fractional steps of 0.3, 0.6 or 1.0;
			// MaxAmmountReached checks the same steps.
			mProfile.ShieldAmount += 0.3f;
			// Gives an analytics label such as "SmallShield_PP$_50" for a price of 50.
			itemName = string.Format("{0}_PP$_{1}", mType.ToString(), (int)m_fPrice);
			break;
		case EType.MediumShield:		
			eIType = TELBELOR_GameManager.SupportItemType.Shield;
			mProfile.ShieldAmount += 0.6f;
			itemName = string.Format("{0}_PP$_{1}", mType.ToString(), (int)m_fPrice);
			break;
		case EType.LargeShield:			
			eIType = TELBELOR_GameManager.SupportItemType.Shield;
			mProfile.ShieldAmount += 1.0f;
			itemName = string.Format("{0}_PP$_{1}", mType.ToString(), (int)m_fPrice);
			break;
		case EType.RepairNanoBotsS:		
			eIType = TELBELOR_GameManager.SupportItemType.RepairNanoBots;
			mProfile.NanoBotsAmount += 0.3f;
			itemName = string.Format("{0}_PP$_{1}", "Nanobots_S", (int)m_fPrice);
			break;
		case EType.RepairNanoBotsM:		
			eIType = TELBELOR_GameManager.SupportItemType.RepairNanoBots;
			mProfile.NanoBotsAmount += 0.6f;
			itemName = string.Format("{0}_PP$_{1}", "Nanobots_M", (int)m_fPrice);
			break;
		case EType.RepairNanoBotsL:		
			eIType = TELBELOR_GameManager.SupportItemType.RepairNanoBots;
			mProfile.NanoBotsAmount += 1.0f;
			itemName = string.Format("{0}_PP$_{1}", "Nanobots_L", (int)m_fPrice);
			break;
		case EType.AirSupport1:			
			eIType = TELBELOR_GameManager.SupportItemType.HeavySupportBeacons;
			mProfile.AirSupportCount ++;
			itemName = string.Format("{0}_PP$_{1}", "AirStrikex1", (int)m_fPrice);
			break;
		case EType.AirSupport4:			
			eIType = TELBELOR_GameManager.SupportItemType.HeavySupportBeacons;
			mProfile.AirSupportCount += 4;
			itemName = string.Format("{0}_PP$_{1}", "AirStrikex4", (int)m_fPrice);
			break;
		case EType.AirSupport10:		
			eIType = TELBELOR_GameManager.SupportItemType.HeavySupportBeacons;
			mProfile.AirSupportCount += 10;
			itemName = string.Format("{0}_PP$_{1}", "AirStrikex10", (int)m_fPrice);
			break;
		case EType.RevivePack1:
			// Revive packs act on the game manager at once instead of adding profile stock; all
			// five sizes call the same method.
			TELBELOR_GameManager.Instance.ReviveSurvivalMode();
			break;
		case EType.RevivePack2:
			TELBELOR_GameManager.Instance.ReviveSurvivalMode();
			break;
		case EType.RevivePack3:
			TELBELOR_GameManager.Instance.ReviveSurvivalMode();
			break;
		case EType.RevivePack4:
			TELBELOR_GameManager.Instance.ReviveSurvivalMode();
			break;
		case EType.RevivePack5:
			TELBELOR_GameManager.Instance.ReviveSurvivalMode();
			break;
		case EType.RepairPack:
			TELBELOR_GameManager.Instance.RepairJaeger();
			break;
		}
		
		// Only shield, nanobot and air-support items set a support type, so only they can be
		// auto-equipped.
		if(eIType != TELBELOR_GameManager.SupportItemType.None)
		{
			if(!TELBELOR_GameManager.Instance.IsSupportItemEquipped(eIType))
			{
				// Equip support item on purchase item
				TELBELOR_GameManager.Instance.EquipSupportItem(eIType, true); // save it to profile because its a common supportitem, and not a special (then we want to touch our persistent varname for support items "SupportItemEquipped")
				// Labels are refreshed only when an item was newly equipped.
				SCR_GetSetLoccentPlayerInfo.Instance.UpdateProfileLabels();
			}
		}

		// Runs after the stock changes so the profile save in the base method stores them together
		// with the deducted PPD.
		base.OnItemPurchase();
		if (itemName.Length>0 && RalletecMobileAnalyticsManager.getInstance() != null)
		{
			// Two events per buy: one with the specific item label, one under the general
			// black-market category, both carrying the price and the remaining balance.
			RalletecMobileAnalyticsManager.getInstance().SendEvent("JaegerSupport_Buy",itemName,"PP$",iPrice.ToString(), mProfile.PPD.ToString());
			RalletecMobileAnalyticsManager.getInstance().SendEvent("blackmarket", "JaegerSupport", "PP$", iPrice.ToString(), mProfile.PPD.ToString());
		}
	}
	
	/// <summary>
	/// Returns false for revive and repair packs and any other id without a case, so those are
	/// never capped.
	/// </summary>
	public bool MaxAmmountReached()
	{
		bool bRes = false;
		
		Consumables.EType mType = (Consumables.EType)m_eType;
		
		// Get current player profile
		PlayerProfile mProfile = TELBELOR_GameManager.Instance.m_playerProfile;
		
		switch (mType)
		{
		case EType.SmallShield:			
			// Floors the stock to one decimal before adding: 99.25 becomes 99.2, plus 0.3 gives
			// 99.5, not over 99.9, so false; at 99.7 the sum 100.0 returns true.
			float fT = Mathf.Floor(mProfile.ShieldAmount * 10) / 10.0f;
			bRes = ((fT + 0.3f) > 99.9f);
			break;
		case EType.MediumShield:		
			float fM = Mathf.Floor(mProfile.ShieldAmount * 10) / 10.0f;
			bRes = ((fM + 0.6f) > 99.9f);
			break;
		case EType.LargeShield:			
			float fL = Mathf.Floor(mProfile.ShieldAmount * 10) / 10.0f;
			bRes = ((fL + 1.0f) > 99.9f);
			break;
		case EType.RepairNanoBotsS:		
			float fBS = Mathf.Floor(mProfile.NanoBotsAmount * 10) / 10.0f;
			bRes = ((fBS + 0.3f) > 99.9f);
			break;
		case EType.RepairNanoBotsM:		
			float fM3 = Mathf.Floor(mProfile.NanoBotsAmount * 10) / 10.0f;
			bRes = ((fM3 + 0.6f) > 99.9f);
			break;
		case EType.RepairNanoBotsL:		
			float fL3 = Mathf.Floor(mProfile.NanoBotsAmount * 10) / 10.0f;
			bRes = ((fL3 + 1.0f) > 99.9f);
			break;
		case EType.AirSupport1:			
			// Counts cap at 99: 96 beacons plus 4 is 100 and returns true, 95 plus 4 is 99 and
			// returns false.
			bRes = ((mProfile.AirSupportCount + 1) > 99);
			break;
		case EType.AirSupport4:			
			bRes = ((mProfile.AirSupportCount + 4) > 99);
			break;
		case EType.AirSupport10:		
			bRes = ((mProfile.AirSupportCount + 10) > 99);
			break;
		}
		
		return bRes;
	}

	/// <summary>
	/// All sizes of one kind share a localization key; ids without a case, such as revive packs,
	/// return an empty string.
	/// </summary>
	public string GetItemName()
	{
		Consumables.EType mType = (Consumables.EType)m_eType;
		string itemName = string.Empty;
		
		switch (mType)
		{
		case EType.SmallShield:			
			itemName = Localization.instance.Get("SupportItem_Name_Shield");
			break;
		case EType.MediumShield:		
			itemName = Localization.instance.Get("SupportItem_Name_Shield");
			break;
		case EType.LargeShield:			
			itemName = Localization.instance.Get("SupportItem_Name_Shield");
			break;
		case EType.RepairNanoBotsS:		
			itemName = Localization.instance.Get("SupportItem_Name_RepairNanoBots");
			break;
		case EType.RepairNanoBotsM:		
			itemName = Localization.instance.Get("SupportItem_Name_RepairNanoBots");
			break;
		case EType.RepairNanoBotsL:		
			itemName = Localization.instance.Get("SupportItem_Name_RepairNanoBots");
			break;
		case EType.AirSupport1:			
			itemName = Localization.instance.Get("SupportItem_Name_HeavySupportBeacons");
			break;
		case EType.AirSupport4:			
			itemName = Localization.instance.Get("SupportItem_Name_HeavySupportBeacons");
			break;
		case EType.AirSupport10:		
			itemName = Localization.instance.Get("SupportItem_Name_HeavySupportBeacons");
			break;
		}
		
		return itemName;
	}
}
