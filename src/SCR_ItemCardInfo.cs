/*
 * Drives one weapon card in the upgrade screen. It works out which melee or ranged weapon a name
 * refers to, fills the card's labels, stat sliders, icon and price, and handles buying upgrades
 * and ammo and equipping. UpdateCardInfo is the main entry: it resolves the next-level name, sets
 * m_weaponLevel and calls SetWeaponsIndexes, which sets the weapon indices, store item and button
 * states. UpgradeItem buys the store item found there, raises the level, then calls EquipItem and
 * UpdateCardInfo again. The None value of each weapon enum marks that the card holds no weapon of
 * that kind.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SCR_ItemCardInfo : MonoBehaviour 
{
    /// <summary>
    /// Both indices stay None until SetWeaponsIndexes matches a name. EquipItem, PurchaseAmmo and
    /// the sprite arrays all index by these values.
    /// </summary>
    public TELBELOR_GameManager.OrderedMeleeWeapons m_meleeWeaponIndex;
    public TELBELOR_GameManager.ProjectileWeaponType m_projectileWeaponIndex;

    public UISprite[] m_meleeWeaponArray;
    public UISprite[] m_rangeWeaponArray;

    /// <summary>
    /// Holds the texture loaded from Resources in UpdateCardInfo so that OnDestroy can unload it.
    /// </summary>
    private UITexture m_textureIcon;
    private int m_weaponLevel;
    private string m_itemName;
    private GameObject m_equipBut;
    private GameObject m_buyAmmoBut;
    private GameObject m_buyUpgradeBut;
	/// <summary>
	/// Store item and id for the level named in the last SetWeaponsIndexes call. m_storeId is -1
	/// and m_baseItem is null until a lookup succeeds, and while m_baseItem is null GetItemCost
	/// returns 0.
	/// </summary>
	private BaseItem m_baseItem;
	private int m_storeId;

    void Awake()
    {
        m_meleeWeaponIndex = TELBELOR_GameManager.OrderedMeleeWeapons.None;
        m_projectileWeaponIndex = TELBELOR_GameManager.ProjectileWeaponType.None;

        m_weaponLevel = 0;
		m_storeId = -1;
    }

    void OnDestroy()
    {

        for(int i = 0; i < m_meleeWeaponArray.Length ; i++)
        {
            m_meleeWeaponArray[i] = null; 
        }

        for (int i = 0; i < m_rangeWeaponArray.Length; i++)
        {
            m_rangeWeaponArray[i] = null;
        }

        // m_textureIcon is set only once UpdateCardInfo has run, so the texture it loaded is
        // released here.
        if (null != m_textureIcon)
        {
            UnityEngine.Resources.UnloadAsset(m_textureIcon.mainTexture);
            m_textureIcon = null;
        }

        m_meleeWeaponArray = null;
        m_rangeWeaponArray = null;
    }

    public void SetWeaponsIndexes(string itemName)
    {
        // Each button is found once by child name and then reused. All three start visible, and
        // the checks below hide the ones that do not apply.
        if (m_equipBut == null)
            m_equipBut = transform.Find("Equip_Button").gameObject;

        if (m_buyAmmoBut == null)
            m_buyAmmoBut = transform.Find("BuyAmmo_Button").gameObject;

        if (m_buyUpgradeBut == null)
            m_buyUpgradeBut = transform.Find("Buy_Upgrade").gameObject;

        m_equipBut.SetActive(true);
        m_buyAmmoBut.SetActive(true);
        m_buyUpgradeBut.SetActive(true);

        bool isInFirstLevel = false;
        bool isInLastLevel = false;

        //iterating the Melee Weapons types
        for (TELBELOR_GameManager.OrderedMeleeWeapons i = TELBELOR_GameManager.OrderedMeleeWeapons.SingleBlade; i < (TELBELOR_GameManager.OrderedMeleeWeapons.None); ++i)
        {
            // The loop walks the melee enum from SingleBlade up to, but not including, None, so
            // None must follow every melee weapon in the enum. The first type whose name appears
            // in itemName, compared in upper case, wins.
            string name = i.ToString().ToUpper();
            // A type name with an MK suffix is cut at MK, so the weapon's base name matches item
            // names of any level.
            if(name.Contains("MK"))
            {
                name = name.Remove(name.IndexOf("MK"));
            }

            if (itemName.ToUpper().Contains(name.ToUpper()))
            {
                int level = TELBELOR_GameManager.GetLevelFromWeaponName(itemName);
                m_meleeWeaponIndex = TELBELOR_GameManager.GetOrderedFromMeleeName(TELBELOR_GameManager.Instance.GetSelectedPlayer(), itemName);
                // The first-level and last-level flags come from m_weaponLevel, which
                // UpdateCardInfo sets before calling here, and not from the level read from
                // itemName. Melee weapons top out at level 5.
                isInFirstLevel = (m_weaponLevel == 0);
                isInLastLevel = (m_weaponLevel == 5);

                int indexFrom = itemName.IndexOf("_");
                int indexLast = itemName.LastIndexOf("_");
                // Takes the text between the first and last underscore, so X_Key2_Y gives Key2.
                // UpgradeItem and the asset map rely on this key ending in the level digit.
                m_itemName = itemName.Substring(indexFrom + 1, (indexLast - indexFrom) - 1);

				if (null != StoreManager.Instance)
				{
					// Levels above 5 get no store lookup, which leaves the previous store id and
					// item in place.
					if(level <= 5)
					{
						m_storeId = StoreManager.Instance.GetMeleeWeaponId(m_meleeWeaponIndex, level);
						m_baseItem = StoreManager.Instance.GetItemDescription(m_storeId);
					}
				}
                break; // exit for
            }
        }

        //iterating the Ranged Weapons types
        for (TELBELOR_GameManager.ProjectileWeaponType i = TELBELOR_GameManager.ProjectileWeaponType.MortarCannonMK2; i < (TELBELOR_GameManager.ProjectileWeaponType.None); ++i)
        {
            // Ranged types are checked from MortarCannonMK2 up to None and matched by their full
            // type name. Their last level is 3.
            string name = i.ToString().ToUpper();
            if (itemName.ToUpper().Contains(name.ToUpper()))
            {
                Debug.Log(itemName + "  " + name);
                int level = TELBELOR_GameManager.GetLevelFromWeaponName(itemName);
                m_projectileWeaponIndex = i;
                Debug.Log("weapon index : " + i);
                isInFirstLevel = (m_weaponLevel == 0);
                isInLastLevel = (m_weaponLevel == 3);

                int indexFrom = itemName.IndexOf("_");
                int indexLast = itemName.LastIndexOf("_");
                m_itemName = itemName.Substring(indexFrom + 1, (indexLast - indexFrom) - 1);

				if (null != StoreManager.Instance)
				{
					if(level <= 3)
					{
						m_storeId = StoreManager.Instance.GetRangeWeaponId(m_projectileWeaponIndex , level );
						m_baseItem = StoreManager.Instance.GetItemDescription(m_storeId);
						// The ammo button's price label shows the store price of this weapon's
						// ammo item.
						int ammoId = StoreManager.Instance.GetRangeWeaponAmmoId(m_projectileWeaponIndex);
						UILabel ammoLabel = m_buyAmmoBut.transform.Find("Label_Price").GetComponent<UILabel>();
						ammoLabel.text = "PP$" + StoreManager.Instance.GetItemDescription(ammoId).Price;
					}
				}

                UILabel textInfo = m_buyAmmoBut.transform.Find("Label_Ammo").GetComponentInChildren<UILabel>();
                // The ammo count comes from the player profile, indexed by the ranged type's enum
                // value.
                textInfo.text = string.Empty + TELBELOR_GameManager.Instance.m_playerProfile.rangeWeaponAmmo[(int)i];
                break; // exit for
            }
        }

        // At the first level the card is a purchase: equip is hidden, the ammo button stops taking
        // clicks and the upgrade button reads as buy. At any other level that button reads as
        // research.
        if (isInFirstLevel)
        {
            m_equipBut.SetActive(false);
            m_buyAmmoBut.collider.enabled = false;
            m_buyUpgradeBut.GetComponentInChildren<UILocalize>().key = "JTech_But_Buy";
            m_buyUpgradeBut.GetComponentInChildren<UILocalize>().Localize();
        }
        else
        {
            m_buyAmmoBut.collider.enabled = true;
            m_buyUpgradeBut.GetComponentInChildren<UILocalize>().key = "JTech_But_Research";
            m_buyUpgradeBut.GetComponentInChildren<UILocalize>().Localize();
        }

        if(isInLastLevel)
        {
            m_buyUpgradeBut.SetActive(false);
        }

        // Cards with no ranged match never offer ammo.
        if (m_projectileWeaponIndex == TELBELOR_GameManager.ProjectileWeaponType.None)
        {
            m_buyAmmoBut.SetActive(false);
        }
    }

	/// <summary>
	/// Returns the price of the store item found by SetWeaponsIndexes, truncated to int, or 0 when
	/// none was found.
	/// </summary>
	public int GetItemCost()
	{
		if (m_baseItem  != null)
		{
			return (int)m_baseItem.Price;		
		}else{
		
			return 0;
		}
	}


    /// <summary>
    /// A successful purchase of m_storeId raises the level by one, equips the new level and refills
    /// the card from the asset map entry for the next key. A failed purchase, or one with no
    /// StoreManager, changes nothing.
    /// </summary>
    public void UpgradeItem()
    {
		
		if(null != StoreManager.Instance && StoreManager.Instance.BuyItem(m_storeId))
		{
            Debug.Log("Item to buy : " + m_meleeWeaponIndex);
            ++m_weaponLevel;
            EquipItem(); // equip new weapon automatically
            Debug.Log("weapon level : " + m_weaponLevel);
            // Update the window with the new levels
            SCR_WeaponsAssetsMap weaponsMap = TELBELOR_GameManager.Instance.m_weaponsAssetManager;
            // Swaps the trailing level digit for the new level, so Key2 becomes Key3 at level 3.
            // This assumes a one-digit level at the end of m_itemName.
            m_itemName = m_itemName.Substring(0, m_itemName.Length - 1);
            m_itemName = m_itemName + m_weaponLevel.ToString();
            SCR_WeaponsAssetsMap.WeaponInfo info = weaponsMap.m_weaponsAssetsMap[m_itemName];
            info.weaponLevel = m_weaponLevel;

            UpdateCardInfo(info);
        }
        else
        {
           // not enough money! fire popup
        }

    }

    /// <summary>
    /// Works out the next level's name, refreshes the indices and store data through
    /// SetWeaponsIndexes, then fills the name, level, stat rows, sliders, icon and price.
    /// </summary>
    public void UpdateCardInfo(SCR_WeaponsAssetsMap.WeaponInfo info)
    {
        string name = info.weaponName;
        string nameNextLevel;

        TELBELOR_WeaponMeleeData refConfigMelee = info.meleeConf;
        TELBELOR_WeaponConfigData refConfigProyectile = info.rangedConf;

        TELBELOR_WeaponMeleeData refConfigMeleeNextLevel = refConfigMelee;
        TELBELOR_WeaponConfigData refConfigProyectileNextLevel = refConfigProyectile;

        // Melee weapons have levels up to 5 and ranged ones up to 3. At level 0 or at the top
        // level the next level is the weapon itself, so the next-level sliders equal the current
        // ones.
        int maxLevelToTest = 5;

        if (info.rangedConf.isEnable)
            maxLevelToTest = 3;

        if (info.weaponLevel == 0 || info.weaponLevel == maxLevelToTest)
        {
            Debug.Log("name of weapon : " + name);
            nameNextLevel = name;
        }
        else
        {
            SCR_WeaponsAssetsMap weaponsMap = TELBELOR_GameManager.Instance.m_weaponsAssetManager;
            // Example: a key of Key2 gives level 2 and the lookup key Key3, whose asset entry
            // supplies the next-level name and configs.
            int indexFrom = name.IndexOf("_");
            int indexLast = name.LastIndexOf("_");
            string weaponKey = name.Substring(indexFrom + 1, (indexLast - indexFrom) - 1);
            string levelStringOfWeapon = weaponKey.Substring(weaponKey.Length - 1);
            int level = int.Parse(levelStringOfWeapon);
            string nameOfNextWeaponLevel = weaponKey.Substring(0, (weaponKey.Length - 1));
            nameOfNextWeaponLevel += (level + 1).ToString();
            nameNextLevel = weaponsMap.m_weaponsAssetsMap[nameOfNextWeaponLevel].weaponName;

            refConfigMeleeNextLevel = weaponsMap.m_weaponsAssetsMap[nameOfNextWeaponLevel].meleeConf;
            refConfigProyectileNextLevel = weaponsMap.m_weaponsAssetsMap[nameOfNextWeaponLevel].rangedConf;
        }

        // m_weaponLevel must be set before SetWeaponsIndexes, which reads it for the first-level
        // and last-level flags. Because the next-level name is passed, the store item and price
        // shown belong to that level.
        m_weaponLevel = info.weaponLevel;
        SetWeaponsIndexes(nameNextLevel); // set new Menu colors here and btns

        GameObject card = gameObject;

        float[] statInfo = new float[3];
        float[] statInfoNextLevel = new float[3];
        float[] slidersConstants = new float[3];

        UILabel labelName = card.transform.Find("Font_Resize/Label_ItemName").GetComponent<UILabel>();
        UILabel labelLevel = card.transform.Find("LevelIcon/Label_Level").GetComponent<UILabel>();

        UILocalize row1Message = card.transform.Find("01 Speed/Title").GetComponent<UILocalize>();
        UILocalize row2Message = card.transform.Find("02 Power/Title").GetComponent<UILocalize>();
        UILocalize row3Message = card.transform.Find("03 Armor/Title").GetComponent<UILocalize>();

        if (info.meleeConf.isEnable)
        {
            labelName.text = Localization.Localize("MeleeWeapon_Name_" + info.meleeConf.weaponType);
            labelLevel.text = m_weaponLevel.ToString();

            statInfo[0] = info.meleeConf.m_speedFactor;
            statInfo[1] = info.meleeConf.m_damageFactor;
            statInfo[2] = info.meleeConf.m_resistanceFactor;

            statInfoNextLevel[0] = refConfigMeleeNextLevel.m_speedFactor;
            statInfoNextLevel[1] = refConfigMeleeNextLevel.m_damageFactor;
            statInfoNextLevel[2] = refConfigMeleeNextLevel.m_resistanceFactor;

            row1Message.key = "JTech_Lab_Speed";
            row2Message.key = "JTech_Lab_Strenght";
            row3Message.key = "JTech_Lab_Resistance";

            row1Message.Localize();
            row2Message.Localize();
            row3Message.Localize();

            slidersConstants[0] = 1;
            slidersConstants[1] = 1;
            // Melee stats are scaled by 1, 1 and 5 into the 0–1 slider range, so a resistance
            // factor of 0.2 fills its bar.
            slidersConstants[2] = 5;

            // The sprite at this weapon's enum index is tinted with the game manager's colour for
            // that index and shown.
            UISprite newSprite = m_meleeWeaponArray[(int)m_meleeWeaponIndex];
            newSprite.color = TELBELOR_GameManager.Instance.GetMeleeWeaponColor((int)m_meleeWeaponIndex);
            newSprite.gameObject.SetActive(true);
        }
        else if (info.rangedConf.isEnable)
        {
            labelName.text = Localization.Localize("ProjectileWeapon_Name_" + info.rangedConf.weaponType);
            labelLevel.text = m_weaponLevel.ToString();
            
            statInfo[0] = info.rangedConf.m_ammoCapacity;
            statInfo[1] = info.rangedConf.m_reloadingSpeed;
            statInfo[2] = info.rangedConf.m_damage;

            statInfoNextLevel[0] = refConfigProyectileNextLevel.m_ammoCapacity;
            statInfoNextLevel[1] = refConfigProyectileNextLevel.m_reloadingSpeed;
            statInfoNextLevel[2] = refConfigProyectileNextLevel.m_damage;

            row1Message.key = "JTech_Lab_Ammo";
            row2Message.key = "JTech_Lab_FireRate";
            row3Message.key = "JTech_Lab_Damage";

            row1Message.Localize();
            row2Message.Localize();
            row3Message.Localize();
            
            // Ranged stats are scaled so that 20 ammo, a reload value of 8 or 50 damage fills a
            // bar. Row 2 is drawn inverted below, so a reload value of 4 shows as 0.5.
            slidersConstants[0] = .05f;
            slidersConstants[1] = .125f;
            slidersConstants[2] = .02f;

            UISprite newSprite = m_rangeWeaponArray[(int)m_projectileWeaponIndex];
            newSprite.color = TELBELOR_GameManager.Instance.GetWeaponColor((int)m_projectileWeaponIndex);
            newSprite.gameObject.SetActive(true);
        }

        UISlider[] theSliders = card.GetComponentsInChildren<UISlider>();

        // Sliders are routed by name. The digit picks the row, checked as 1, then 2, then 3. Names
        // containing Current get the current stat, and all others get the next-level stat.
        foreach (UISlider slider in theSliders)
        {
            if (slider.name.Contains("1"))
            {
                if (slider.name.Contains("Current"))
                {
                    slider.sliderValue = statInfo[0] * slidersConstants[0];
                }
                else
                {
                    slider.sliderValue = statInfoNextLevel[0] * slidersConstants[0];

                }
            }
            else if (slider.name.Contains("2"))
            {
                if (info.meleeConf.isEnable)
                {
                    if (slider.name.Contains("Current"))
                    {
                        slider.sliderValue = statInfo[1] * slidersConstants[1];
                    }
                    else
                    {
                        slider.sliderValue = statInfoNextLevel[1] * slidersConstants[1];
                    }
                }
                else
                {
                    if (slider.name.Contains("Current"))
                    {
                        slider.sliderValue = 1f - statInfo[1] * slidersConstants[1];
                    }
                    else
                    {
                        slider.sliderValue = 1f - statInfoNextLevel[1] * slidersConstants[1];
                    }
                }
            }
            else if (slider.name.Contains("3"))
            {
                if (slider.name.Contains("Current"))
                {
                    slider.sliderValue = statInfo[2] * slidersConstants[2];
                }
                else
                {
                    slider.sliderValue = statInfoNextLevel[2] * slidersConstants[2];
                }
            }

        }

        // The loaded texture is kept in m_textureIcon and unloaded in OnDestroy.
        m_textureIcon = card.transform.FindChild("Texture").GetComponent<UITexture>();
        m_textureIcon.mainTexture = UnityEngine.Resources.Load("GUI/ItemCards/" + info.cardIcon) as Texture;
        m_textureIcon.MakePixelPerfect();

		UILabel labelPrice = card.transform.Find("Buy_Upgrade/Font_Resize/Label_ItemCost_Value").GetComponent<UILabel>();
		// The price comes from this card's own component, so it reflects the store item set by the
		// SetWeaponsIndexes call above.
		labelPrice.text = "PP$" + card.GetComponent<SCR_ItemCardInfo>().GetItemCost();
		}
			

    /// <summary>
    /// Buys one ammo item for this card's ranged weapon and, on success, refreshes the ammo count
    /// from the profile.
    /// </summary>
    public void PurchaseAmmo()
    {
		int storeId = StoreManager.Instance.GetRangeWeaponAmmoId(m_projectileWeaponIndex);
        if (null != StoreManager.Instance && StoreManager.Instance.BuyItem(storeId))
        {
            UILabel textInfo = m_buyAmmoBut.transform.Find("Label_Ammo").GetComponentInChildren<UILabel>();
            textInfo.text = string.Empty + TELBELOR_GameManager.Instance.m_playerProfile.rangeWeaponAmmo[(int)m_projectileWeaponIndex];
        }
        else
        {
           // not enough money! fire popup
        }

    }

    public void EquipItem()
    {
        // Ranged weapons cannot be equipped before mission 2: a popup is shown and the method
        // returns.
        if(m_projectileWeaponIndex != TELBELOR_GameManager.ProjectileWeaponType.None && TELBELOR_GameManager.Instance.m_nextMissionNum < 2)
        {
            // Popup!
            TELBELOR_PopupInstance.Instance.OnBuyRangedRestriction();
            Debug.Log("Can't buy Ranged Weapons until mission 2");
            return;
        }

        SCR_ItemCardManager cardManager = transform.parent.GetComponent<SCR_ItemCardManager>();
        PlayerProfile profile = TELBELOR_GameManager.Instance.m_playerProfile;

        // A weapon is equipped only when the card's level equals the level the profile holds for
        // it. Otherwise no weapon changes, but the label update, attached-weapon update and save
        // below still run.
        if (m_meleeWeaponIndex != TELBELOR_GameManager.OrderedMeleeWeapons.None && m_weaponLevel == profile.meleeWeaponLevel[(int)m_meleeWeaponIndex])
        {
            cardManager.EquipMeleeCard(m_meleeWeaponIndex, m_weaponLevel, transform.Find("Font_Resize/Label_ItemName").gameObject);

            // analytics
            if (RalletecMobileAnalyticsManager.getInstance() != null)
            {
                // Example parameter: equip_singleblade_L2 for SingleBlade at level 2.
                string paramScreen = string.Format("equip_{0}_L{1}", m_meleeWeaponIndex.ToString().ToLower(), m_weaponLevel.ToString());
                RalletecMobileAnalyticsManager.getInstance().SendEvent("equip_weapon", paramScreen, null, null, null);
            }
        
        }
        else if (m_projectileWeaponIndex != TELBELOR_GameManager.ProjectileWeaponType.None && m_weaponLevel == profile.rangeWeaponLevel[(int)m_projectileWeaponIndex])
        {
            Debug.Log("equipping : " + m_projectileWeaponIndex);
            cardManager.EquipProjectileCard(m_projectileWeaponIndex, m_weaponLevel, transform.Find("Font_Resize/Label_ItemName").gameObject);

            // analytics
            if (RalletecMobileAnalyticsManager.getInstance() != null)
            {
                string paramScreen = string.Format("equip_{0}_L{1}", m_projectileWeaponIndex.ToString().ToLower(), m_weaponLevel.ToString());
                RalletecMobileAnalyticsManager.getInstance().SendEvent("equip_weapon", paramScreen, null, null, null);
            }
        }

        // Update HUD profile
        SCR_GetSetLoccentPlayerInfo.Instance.UpdateProfileLabels();

        // Update model attached weapons
        SCR_JBayManager.Instance.UpdateAttachedWeapons();

        // Save on PlayerPrefs
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Turns every collider under the card on or off. GetComponentsInChildren without
    /// includeInactive skips inactive children, so hidden buttons keep their state.
    /// </summary>
    public void SetEnableButtons(bool enable)
    {
        Collider[] cols = GetComponentsInChildren<Collider>();
        foreach (Collider col in cols)
        {
            col.enabled = enable;
        }
    }

}
