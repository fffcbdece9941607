/*
 * Grants the player a reward for reaching a level and builds a localized message describing it.
 * GiveLevelUpReward maps the level either to a coin amount added to the profile's PPD or to a
 * support item added to the profile. On some levels it uses the two private helpers to pick and
 * grant a random item. It stores the formatted text in m_rewardMessage, so GetLevelUpRewardMessage
 * must be called after the reward call for the same level.
 */
using UnityEngine;

public class TELBELOR_LevelUpConfig:MonoBehaviour {
	
	/// <summary>
	/// Reset to empty at the start of each GiveLevelUpReward call, and empty until the first one.
	/// </summary>
	string m_rewardMessage = string.Empty;
	
	public int[] scoreForLevel;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnDestroy() {
	}
	
	#region Level Up
	/// <summary>
	/// Each exact-level check sits just before the next range check, so order matters: moving level
	/// == 6 below level &lt;= 10 would pay level 6 in coins. Example: level 8 fails &lt;= 5 and ==
	/// 6, matches &lt;= 10, and adds 300 to PPD. Any level up to 5, including zero or negative,
	/// pays 250.
	/// </summary>
	public void GiveLevelUpReward(int level) {
		int levelCoinBonus = 0;
		bool giveCoinBonus = false;
		// These are read only when giveCoinBonus stays false, so coin levels leave them at their
		// defaults.
		TELBELOR_GameManager.SupportItemType itemType = TELBELOR_GameManager.SupportItemType.None;
		TELBELOR_GameManager.SupportItemSizeType sizeType = TELBELOR_GameManager.SupportItemSizeType.Small;
		m_rewardMessage = string.Empty;
		if (level <= 5){
			levelCoinBonus = 250;
			TELBELOR_GameManager.Instance.m_playerProfile.PPD += levelCoinBonus;
			giveCoinBonus = true;
		}else if(level == 6) {
			TELBELOR_GameManager.Instance.m_playerProfile.ShieldAmount += 0.6f;
			itemType = TELBELOR_GameManager.SupportItemType.Shield;
			sizeType = TELBELOR_GameManager.SupportItemSizeType.Medium;
		}
		
		else if (level <= 10){
			levelCoinBonus = 300;
			TELBELOR_GameManager.Instance.m_playerProfile.PPD += levelCoinBonus;
			giveCoinBonus = true;
		}else if(level == 11) {
			TELBELOR_GameManager.Instance.m_playerProfile.NanoBotsAmount += 0.6f;
			itemType = TELBELOR_GameManager.SupportItemType.RepairNanoBots;
			sizeType = TELBELOR_GameManager.SupportItemSizeType.Medium;
		}
		
		else if (level <= 15){
			levelCoinBonus = 350;
			TELBELOR_GameManager.Instance.m_playerProfile.PPD += levelCoinBonus;
			giveCoinBonus = true;
		}else if(level == 16) {
			TELBELOR_GameManager.Instance.m_playerProfile.AirSupportCount += 4;
			itemType = TELBELOR_GameManager.SupportItemType.HeavySupportBeacons;
			sizeType = TELBELOR_GameManager.SupportItemSizeType.Medium;
		}
		
		else if (level <= 20){
			levelCoinBonus = 400;
			TELBELOR_GameManager.Instance.m_playerProfile.PPD += levelCoinBonus;
			giveCoinBonus = true;
		}else if(level == 21) {
			itemType = GiveRandomMediumConsumableReward();
			sizeType = TELBELOR_GameManager.SupportItemSizeType.Medium;
		}
		
		else if (level <= 25){
			levelCoinBonus = 450;
			TELBELOR_GameManager.Instance.m_playerProfile.PPD += levelCoinBonus;
			giveCoinBonus = true;
		}else if(level == 26) {
			itemType = GiveRandomLargeConsumableReward();
			sizeType = TELBELOR_GameManager.SupportItemSizeType.Large;
		}
		
		else if (level <= 30){
			levelCoinBonus = 500;
			TELBELOR_GameManager.Instance.m_playerProfile.PPD += levelCoinBonus;
			giveCoinBonus = true;
		}else{
			//after level 30 give randomly coins or large consumable support item
			int rewardType = Random.Range(0,2);
			if (rewardType == 0) {//PPD
				levelCoinBonus = 500;
				TELBELOR_GameManager.Instance.m_playerProfile.PPD += levelCoinBonus;
				giveCoinBonus = true;
			}else{
				itemType = GiveRandomLargeConsumableReward();
				sizeType = TELBELOR_GameManager.SupportItemSizeType.Large;
			}
		}
		
		// Coin levels format the amount into the money template. Item levels first look up the
		// item name by size, and any size other than Medium takes the large name.
		if(giveCoinBonus) {
			m_rewardMessage = string.Format(Localization.instance.Get("FacebookLevelUpRewardMoney"),levelCoinBonus);
		}else{
			string item = string.Empty;
			if(sizeType == TELBELOR_GameManager.SupportItemSizeType.Medium) {
				if(itemType == TELBELOR_GameManager.SupportItemType.Shield) {
					item = Localization.instance.Get("BMarket_Medium_Shield");
				}else if(itemType == TELBELOR_GameManager.SupportItemType.RepairNanoBots) {
					item = Localization.instance.Get("BMarket_RepairNanoBotsM");
				}else if(itemType == TELBELOR_GameManager.SupportItemType.HeavySupportBeacons) {
					item = Localization.instance.Get("BMarket_HeavySupportBeacons4");
				}
			}else{
				if(itemType == TELBELOR_GameManager.SupportItemType.Shield) {
					item = Localization.instance.Get("BMarket_Large_Shield");
				}else if(itemType == TELBELOR_GameManager.SupportItemType.RepairNanoBots) {
					item = Localization.instance.Get("BMarket_RepairNanoBotsL");
				}else if(itemType == TELBELOR_GameManager.SupportItemType.HeavySupportBeacons) {
					item = Localization.instance.Get("BMarket_HeavySupportBeacons10");
				}
			}
			m_rewardMessage = string.Format(Localization.instance.Get("FacebookLevelUpRewardConsumable"),item);
		}
		
	}
	
	/// <summary>
	/// Picks an integer from Shield up to but not including None and casts it back to the enum. It
	/// grants the large amount for that item: 1 shield or nanobot unit, or 10 air support. It
	/// returns the type so the caller can name it in the message.
	/// </summary>
	private TELBELOR_GameManager.SupportItemType GiveRandomLargeConsumableReward() {
		TELBELOR_GameManager.SupportItemType itemType = TELBELOR_GameManager.SupportItemType.None;
		itemType = (TELBELOR_GameManager.SupportItemType)Random.Range((int)TELBELOR_GameManager.SupportItemType.Shield,(int)TELBELOR_GameManager.SupportItemType.None);
		
		if(itemType == TELBELOR_GameManager.SupportItemType.Shield) {
			TELBELOR_GameManager.Instance.m_playerProfile.ShieldAmount += 1;
		}else if(itemType == TELBELOR_GameManager.SupportItemType.RepairNanoBots) {
			TELBELOR_GameManager.Instance.m_playerProfile.NanoBotsAmount += 1;
		}else if(itemType == TELBELOR_GameManager.SupportItemType.HeavySupportBeacons) {
			TELBELOR_GameManager.Instance.m_playerProfile.AirSupportCount += 10;
		}
		
		return itemType;
	}
	
	/// <summary>
	/// Makes the same random pick as the large helper but grants medium amounts: 0.6 shield or
	/// nanobot units, or 4 air support. These match the fixed rewards at levels 6, 11 and 16.
	/// </summary>
	private TELBELOR_GameManager.SupportItemType GiveRandomMediumConsumableReward() {
		TELBELOR_GameManager.SupportItemType itemType = TELBELOR_GameManager.SupportItemType.None;
		itemType = (TELBELOR_GameManager.SupportItemType)Random.Range((int)TELBELOR_GameManager.SupportItemType.Shield,(int)TELBELOR_GameManager.SupportItemType.None);
		
		if(itemType == TELBELOR_GameManager.SupportItemType.Shield) {
			TELBELOR_GameManager.Instance.m_playerProfile.ShieldAmount += 0.6f;
		}else if(itemType == TELBELOR_GameManager.SupportItemType.RepairNanoBots) {
			TELBELOR_GameManager.Instance.m_playerProfile.NanoBotsAmount += 0.6f;
		}else if(itemType == TELBELOR_GameManager.SupportItemType.HeavySupportBeacons) {
			TELBELOR_GameManager.Instance.m_playerProfile.AirSupportCount += 4;
		}
		
		return itemType;
	}
	
	public string GetLevelUpRewardMessage() {
		return m_rewardMessage;
	}
	
	#endregion
}
