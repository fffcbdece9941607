/*
 * Fills a player profile screen and a jaeger card view from the game manager's player profile.
 * UpdateProfileLabels writes level, experience, money, support-item counts, equipped weapon icons
 * and the selected jaeger's name and stat bars. UpdateProfileCards shows one jaeger's card, its
 * prefab base stats, its purchase state and its computed stat bars. OnEnable runs both each time
 * the object is enabled, with the card set to CoyoteTango. The bars come from GetSetRealStats,
 * which interpolates per-jaeger tables by Mark level and adds hull, energy and damper upgrades;
 * the public GetNext methods repeat parts of that formula one level higher.
 */
using UnityEngine;
using com.sellaria;

public class SCR_GetSetLoccentPlayerInfo : MonoBehaviour
{
	public UILabel m_playerLevelLabel;
	public UISlider m_playerLevelProgress;
	public UILabel m_playerLevelProgressValue;
	public UILabel m_playerPPMoneyLabel;
	public UILabel m_playerName;
	
	public UILabel m_nanoValue;
	public UILabel m_shieldValue;
	public UILabel m_airStrikeValue;
	
	public UISprite m_nanoIcon;
	public UISprite m_nanoIconOff;
	public UISprite m_shieldIcon;
	public UISprite m_shieldIconOff;
	public UISprite m_airStrikeIcon;
	public UISprite m_airStrikeIconOff;
	
    /// <summary>
    /// Portraits indexed by the numeric PlayerType value; UpdateProfileLabels shows only the one
    /// that matches the selected jaeger.
    /// </summary>
    public GameObject[] m_jaegerIcons;
    /// <summary>
    /// Indexed by the profile's meleeWeaponSelected and rangeWeaponSelected values; each refresh
    /// hides every entry except the selected one.
    /// </summary>
    public UISprite[] m_playerMeleeWeaponArray;
    public UISprite[] m_playerRangeWeaponArray;
	
	public UISlider m_playerPower;
	public UISlider m_playerSpeed;
	public UISlider m_playerArmor;
	public UISlider m_playerUpgradePower;
	public UISlider m_playerUpgradeSpeed;
	public UISlider m_playerUpgradeArmor;
    /// <summary>
    /// Card objects in the order UpdateProfileCards uses: CoyoteTango at 0, CrimsonTyphoon at 1,
    /// and so on through BrawlerYukon at 8.
    /// </summary>
    public GameObject[] JaegerCards;
	public UILabel cardSpeed;
	public UILabel cardPower;
	public UILabel cardArmor;
	public UILabel cardPlayerName;
    public UILabel cardPlayerNameBack;
	public UILabel cardJaegerPrice;
	public UILocalize cardBuyButtonText;
	public UISlider sliderSpeedReal;
	public UISlider sliderStrength;
	public UISlider sliderResistance;

    #region Non-editable variables
    /// <summary>
    /// Per-jaeger tables indexed by the numeric PlayerType value, entries 0 to 8. At or below
    /// m_baseTier (the starting Mark level) the base values are used; higher Marks move each stat
    /// toward its max entry.
    /// </summary>
    private float[] m_baseSpeed = { 7f, 8f, 6f, 2f, 10f, 2f, 8f, 8f, 5f };
    private float[] m_basePower = { 6f, 4f, 8f, 10f, 10f, 7f, 4f, 7f, 7f };
    private float[] m_baseArmor = { 4f, 5f, 4f, 10f, 9f, 6f, 6f, 3f, 7f };
    private float[] m_maxSpeed = { 10f, 10f, 9f, 6f, 10f, 6f, 10f, 10f, 7f };
    private float[] m_maxPower = { 9f, 7f, 10f, 10f, 10f, 10f, 7f, 10f, 9f };
    private float[] m_maxArmor = { 7f, 9f, 7f, 10f, 9f, 9f, 9f, 10f, 10f };
    private int[] m_baseTier = { 1, 2, 3, 4, 5, 1, 2, 3, 1 };
    #endregion

    private static SCR_GetSetLoccentPlayerInfo m_instance = null;
    public static SCR_GetSetLoccentPlayerInfo Instance
    {
        get { return m_instance; }
    }

    void Awake()
    {
        // Only the first instance to wake sets the singleton; later ones leave Instance pointing
        // at the earlier one.
        if (m_instance == null)
        {
            m_instance = this;
        }
    }


	void Update () 
	{
	}
	
	void OnEnable()
	{                
        // Without a game manager nothing is refreshed, and the labels keep their previous text.
        if (TELBELOR_GameManager.Instance) 
		{
            UpdateProfileLabels();
            // The card view resets to CoyoteTango here, whatever jaeger is selected.
            UpdateProfileCards(TELBELOR_GameManager.PlayerType.CoyoteTango);		
        }
	}
	
	public void UpdateProfileLabels()
	{
        if ((TELBELOR_GameManager.Instance == null) || (TELBELOR_GameManager.Instance.m_playerProfile == null))
        {
            return;
        }
        // Levels under 10 get a leading zero, so 7 shows as "07" and 12 as "12".
        int currentLvl = TELBELOR_GameManager.Instance.GetPlayerCurrentLevel();
        if (currentLvl < 10)
        {
            m_playerLevelLabel.text = "0" + currentLvl.ToString();
        }
        else
        {
            m_playerLevelLabel.text = currentLvl.ToString();
        }
        m_playerLevelProgress.sliderValue = TELBELOR_GameManager.Instance.GetPlayerExpProgression();
        m_playerLevelProgressValue.text = TELBELOR_GameManager.Instance.GetPlayerCurrentExperience().ToString();
        m_playerPPMoneyLabel.text = TELBELOR_GameManager.Instance.GetPlayerCurrentMoney().ToString();
        // The profile stores the selected jaeger as a number. Any, or any value outside the listed
        // cases, reaches the default branch, which shows the Coyote Tango name with no Mark
        // suffix.
        TELBELOR_GameManager.PlayerType playerSelectedJaeger = (TELBELOR_GameManager.PlayerType)(TELBELOR_GameManager.Instance.m_playerProfile.jaegerSelected);
        string jaegerClassString = string.Empty;
        if (playerSelectedJaeger != TELBELOR_GameManager.PlayerType.Any)
        {
            // The suffix is that jaeger's Mark level from jaegerLevel; a level of 3 gives "MK3".
            jaegerClassString = "MK" + TELBELOR_GameManager.Instance.m_playerProfile.jaegerLevel[(int)playerSelectedJaeger];
        }
        switch(playerSelectedJaeger)
        {
            case TELBELOR_GameManager.PlayerType.CoyoteTango: m_playerName.text = "Coyote Tango " + jaegerClassString; break;
            case TELBELOR_GameManager.PlayerType.CrimsonTyphoon: m_playerName.text = "Crimson Typhoon " + jaegerClassString; break;
            case TELBELOR_GameManager.PlayerType.GipsyDanger: m_playerName.text = "Gipsy Danger " + jaegerClassString; break;
            case TELBELOR_GameManager.PlayerType.ChernoAlpha: m_playerName.text = "Cherno Alpha " + jaegerClassString; break;
            case TELBELOR_GameManager.PlayerType.StrikerEureka: m_playerName.text = "Striker Eureka " + jaegerClassString; break;
            case TELBELOR_GameManager.PlayerType.RomeoBlue: m_playerName.text = "Romeo Blue " + jaegerClassString; break;
            case TELBELOR_GameManager.PlayerType.HorizonBrave: m_playerName.text = "Horizon Brave " + jaegerClassString; break;
            case TELBELOR_GameManager.PlayerType.TacitRonin: m_playerName.text = "Tacit Ronin " + jaegerClassString; break;
            case TELBELOR_GameManager.PlayerType.BrawlerYukon: m_playerName.text = "Brawler Yukon " + jaegerClassString; break;
            default: m_playerName.text = "Coyote Tango"; break;
        }
		//we look or activate the correcsponding jaeger portrait
        for (int i = 0; i < m_jaegerIcons.Length; i++)
        {
            if ((int)playerSelectedJaeger == i)
            {
                m_jaegerIcons[i].SetActive(true);
            }
            else
            {
                m_jaegerIcons[i].SetActive(false);
            }
        }
		
        //Powers update
        float nanoTotal = TELBELOR_GameManager.Instance.m_playerProfile.NanoBotsAmount;
        float shieldTotal = TELBELOR_GameManager.Instance.m_playerProfile.ShieldAmount;
        int airStrikeTotal = TELBELOR_GameManager.Instance.m_playerProfile.AirSupportCount;
        // Counts are capped for display: nano and shield at 99.9, air strikes at 99, and negative
        // values become 0.
        nanoTotal = Mathf.Clamp(nanoTotal, 0, 99.9f);
        shieldTotal = Mathf.Clamp(shieldTotal, 0, 99.9f);
        airStrikeTotal = Mathf.Clamp(airStrikeTotal, 0, 99);

        string formattedNanoTotal;
        // Zero shows as "0"; other values get one decimal, so 12.34 shows as "12.3".
        if (nanoTotal == 0) formattedNanoTotal = "0";
        else formattedNanoTotal = string.Format("{0:F1}", nanoTotal);

        string formattedShieldTotal;
        if (shieldTotal == 0) formattedShieldTotal = "0";
        else formattedShieldTotal = string.Format("{0:F1}", shieldTotal);

        bool nanoOn = TELBELOR_GameManager.Instance.IsSupportItemEquipped(TELBELOR_GameManager.SupportItemType.RepairNanoBots);
        bool shieldOn = TELBELOR_GameManager.Instance.IsSupportItemEquipped(TELBELOR_GameManager.SupportItemType.Shield);
        bool airSupportOn = TELBELOR_GameManager.Instance.IsSupportItemEquipped(TELBELOR_GameManager.SupportItemType.HeavySupportBeacons);

        m_nanoValue.text = formattedNanoTotal;
        m_shieldValue.text = formattedShieldTotal;
        m_airStrikeValue.text = airStrikeTotal.ToString();

        // Each support item has an on sprite and an off sprite; exactly one of the pair is active,
        // chosen by whether the item is equipped.
        if (nanoOn)
        {
            m_nanoIcon.gameObject.SetActive(true);
            m_nanoIconOff.gameObject.SetActive(false);
        }
        else
        {
            m_nanoIcon.gameObject.SetActive(false);
            m_nanoIconOff.gameObject.SetActive(true);
        }

        if (shieldOn)
        {
            m_shieldIcon.gameObject.SetActive(true);
            m_shieldIconOff.gameObject.SetActive(false);
        }
        else
        {
            m_shieldIcon.gameObject.SetActive(false);
            m_shieldIconOff.gameObject.SetActive(true);
        }

        if (airSupportOn)
        {
            m_airStrikeIcon.gameObject.SetActive(true);
            m_airStrikeIconOff.gameObject.SetActive(false);
        }
        else
        {
            m_airStrikeIcon.gameObject.SetActive(false);
            m_airStrikeIconOff.gameObject.SetActive(true);
        }

        //First we look which melee we have already selected
        for (int i = 0; i < m_playerMeleeWeaponArray.Length; i++)
        {
            //E.G. Axe, then we deactivate all the others
            if (TELBELOR_GameManager.Instance.m_playerProfile.meleeWeaponSelected == i)
            {
                UISprite weaponIcon = m_playerMeleeWeaponArray[i];
                weaponIcon.gameObject.SetActive(true);
                // The shown melee icon is tinted with the selected melee weapon colour; if no
                // index matches, every melee icon stays hidden.
                weaponIcon.color = TELBELOR_GameManager.Instance.GetSelectedMeleeWeaponColor();

            }
            else
            {
                m_playerMeleeWeaponArray[i].gameObject.SetActive(false);
            }
        }


        //Same but for Range weapon
        int idx = 999;//Index to tell wich range weapon we're using. 999 = not get it
        for (int i = 0; i < m_playerRangeWeaponArray.Length; i++)
        {
            Debug.Log("Index of selected range weapon : " + TELBELOR_GameManager.Instance.m_playerProfile.rangeWeaponSelected);
            // Non-selected icons are hidden here, and the selected one is left for SetIconForRange
            // to activate and tint after the loop. If no index matches, idx stays 999 and no range
            // icon is shown.
            if (TELBELOR_GameManager.Instance.m_playerProfile.rangeWeaponSelected != i)
            {
                m_playerRangeWeaponArray[i].gameObject.SetActive(false);
            }
            else
            {
                idx = i;
            }
        }
        SetIconForRange(idx);



		//Set playerStats values
        float[] realStats = GetSetRealStats((playerSelectedJaeger != TELBELOR_GameManager.PlayerType.Any) ? playerSelectedJaeger : TELBELOR_GameManager.PlayerType.CoyoteTango);
        m_playerSpeed.sliderValue = realStats[0];
        m_playerPower.sliderValue = realStats[1];
        m_playerArmor.sliderValue = realStats[2];

        m_playerUpgradeSpeed.sliderValue = realStats[0];
        m_playerUpgradePower.sliderValue = realStats[1];
        m_playerUpgradeArmor.sliderValue = realStats[2];
	}
	
	
	/// <summary>
	/// Each known jaeger name sets the card title and activates only its card index. A value with
	/// no branch, such as Any, leaves the title and cards as they were, and the back label then
	/// copies that old title.
	/// </summary>
	public void UpdateProfileCards(TELBELOR_GameManager.PlayerType jaeger)
	{		
		if(jaeger.ToString().Equals("CoyoteTango"))
		{
			cardPlayerName.text = "Coyote Tango";
			for (int i = 0; i < JaegerCards.Length; i++)
			{
				if (i == 0)
				{
					JaegerCards[i].SetActive(true);
				}
				else
				{
					JaegerCards[i].SetActive(false);
				}
			}
        }
        else if (jaeger.ToString().Equals("CrimsonTyphoon"))
		{
			cardPlayerName.text = "Crimson Typhoon";
			for (int i = 0; i < JaegerCards.Length; i++)
			{
				if (i == 1)
				{
					JaegerCards[i].SetActive(true);
				}
				else
				{
					JaegerCards[i].SetActive(false);
				}
			}
        }
        else if (jaeger.ToString().Equals("GipsyDanger"))
		{
			cardPlayerName.text = "Gipsy Danger";
			for (int i = 0; i < JaegerCards.Length; i++)
			{
				if (i == 2)
				{
					JaegerCards[i].SetActive(true);
				}
				else
				{
					JaegerCards[i].SetActive(false);
				}
			}
        }
        else if (jaeger.ToString().Equals("ChernoAlpha"))
		{
			cardPlayerName.text = "Cherno Alpha";
			for (int i = 0; i < JaegerCards.Length; i++)
			{
				if (i == 3)
				{
					JaegerCards[i].SetActive(true);
				}
				else
				{
					JaegerCards[i].SetActive(false);
				}
			}
        }
        else if (jaeger.ToString().Equals("StrikerEureka"))
		{
			cardPlayerName.text = "Striker Eureka";
			for (int i = 0; i < JaegerCards.Length; i++)
			{
				if (i == 4)
				{
					JaegerCards[i].SetActive(true);
				}
				else
				{
					JaegerCards[i].SetActive(false);
				}
			}
        }
        else if (jaeger.ToString().Equals("RomeoBlue"))
		{
			cardPlayerName.text = "Romeo Blue";
			for (int i = 0; i < JaegerCards.Length; i++)
			{
				if (i == 5)
				{
					JaegerCards[i].SetActive(true);
				}
				else
				{
					JaegerCards[i].SetActive(false);
				}
			}
        }
        else if (jaeger.ToString().Equals("HorizonBrave"))
		{
			cardPlayerName.text = "Horizon Brave";
			for (int i = 0; i < JaegerCards.Length; i++)
			{
				if (i == 6)
				{
					JaegerCards[i].SetActive(true);
				}
				else
				{
					JaegerCards[i].SetActive(false);
				}
			}
        }
        else if (jaeger.ToString().Equals("TacitRonin"))
		{
			cardPlayerName.text = "Tacit Ronin";
			for (int i = 0; i < JaegerCards.Length; i++)
			{
				if (i == 7)
				{
					JaegerCards[i].SetActive(true);
				}
				else
				{
					JaegerCards[i].SetActive(false);
				}
			}
        }
        else if (jaeger.ToString().Equals("BrawlerYukon"))
        {
            cardPlayerName.text = "Brawler Yukon";
            for (int i = 0; i < JaegerCards.Length; i++)
            {
                if (i == 8)
                {
                    JaegerCards[i].SetActive(true);
                }
                else
                {
                    JaegerCards[i].SetActive(false);
                }
            }
        }

        cardPlayerNameBack.text = cardPlayerName.text;

        // GetPlayerName supplies the resource name under which the prefab is loaded.
        string jaegerName = TELBELOR_GameManager.Instance.GetPlayerName(jaeger);
        // Loads the robot prefab by name to read its base stats. A missing resource or a prefab
        // without TELBELOR_Player fails here.
        GameObject jaegerGO = Resources.Load(jaegerName) as GameObject;
        // Takes the first TELBELOR_Player found, including inactive children. The card's number
        // labels show these prefab base values, while the sliders below come from this class's own
        // tables.
        TELBELOR_Player jaegerPlayer = jaegerGO.GetComponentsInChildren<TELBELOR_Player>(true)[0];
        float power = jaegerPlayer.m_basePower;
        float armor = jaegerPlayer.m_baseArmor;
        float speed = jaegerPlayer.m_baseSpeed;

        cardSpeed.text = speed.ToString();
        cardPower.text = power.ToString();
        cardArmor.text = armor.ToString();
		// The price comes from the store entry of the SCR_GetCardOrStore under SCR_JBayManager's
		// selected jaeger object, not from the jaeger argument. Without a StoreManager the price
		// label keeps its old text. The key is set before Localize so that the new text is
		// applied.
		if(TELBELOR_GameManager.Instance.CanBuyJaeger(jaeger))
		{		
            SCR_GetCardOrStore jaegerCard = SCR_JBayManager.Instance.GetSelectedJaegerObject().GetComponentInChildren<SCR_GetCardOrStore>();
            if (StoreManager.Instance != null)
            {
                cardJaegerPrice.text = "PP$ " + StoreManager.Instance.GetItemDescription(jaegerCard.m_storeId).Price;
            }
			cardBuyButtonText.key = "JTech_But_Buy";
			cardBuyButtonText.Localize();
		}
		else
		{
			// A jaeger that can't be bought gets an empty price and the locked button text.
			cardJaegerPrice.text = string.Empty;		
			cardBuyButtonText.key = "JTech_Lab_Locked";
			cardBuyButtonText.Localize();
		}

        float[] realStats = GetSetRealStats(jaeger);
        sliderSpeedReal.sliderValue = realStats[0];
        sliderStrength.sliderValue = realStats[1];
        sliderResistance.sliderValue = realStats[2];
        jaegerPlayer = null;
        jaegerGO = null;
	}

	/// <summary>
	/// Returns bar fractions for speed, power and armor, in that order, built from the jaeger's
	/// Mark level and its three upgrade levels in the profile. Each result is a total divided by
	/// its reference figure, and the results are not clamped.
	/// </summary>
	private float[] GetSetRealStats (TELBELOR_GameManager.PlayerType l_player)
	{
		PlayerProfile pp = TELBELOR_GameManager.Instance.m_playerProfile;
		int i = (int)l_player;
        float speed = m_baseSpeed[i];
        float power = m_basePower[i];
        float armor = m_baseArmor[i];
        float tier = m_baseTier[i];

        // Above the base tier, each stat moves from its base toward its max by levelIncreases / (6
        // - base tier). For entry 0 (base tier 1, speed 7, max 10) at Mark 3: 7 + 3 * 2 / 5 = 8.2,
        // and tier becomes 3.
        if (pp.jaegerLevel[i] > m_baseTier[i])
        {
            float totalIncreases = 6 - m_baseTier[i];
            float levelIncreases = pp.jaegerLevel[i] - m_baseTier[i];
            speed = m_baseSpeed[i] + (m_maxSpeed[i] - m_baseSpeed[i]) * levelIncreases / totalIncreases;
            power = m_basePower[i] + (m_maxPower[i] - m_basePower[i]) * levelIncreases / totalIncreases;
            armor = m_baseArmor[i] + (m_maxArmor[i] - m_baseArmor[i]) * levelIncreases / totalIncreases;
            tier = pp.jaegerLevel[i];
        }

        // With tier 1 and armor 4, baseHull is 100 + 40 + 50 = 190. With tier 1 and power 6,
        // baseEnergy is 5 + 3 - 2.5 = 5.5. With speed 7, baseDampers is 0.2625 + 1.425 = 1.6875.
        float baseHull = tier * 100f + armor * 10f + 50f;
        float baseEnergy = tier * 5f + power * 0.5f - 2.5f;
        float baseDampers = speed * 0.0375f + 1.425f;
        
        float currHullPlatesLevel = pp.hullPlatesLevel[i];
        float currHullPlatesValue = baseHull * currHullPlatesLevel * 0.03f;
        // Each hull plate level adds 3% of base hull, with a floor of 12 per level. At level 2,
        // 190 * 0.06 = 11.4 is raised to 24, giving a total of 214. Level 0 adds nothing.
        currHullPlatesValue = Mathf.Clamp(currHullPlatesValue, 12f * currHullPlatesLevel, 10000f);
        float currTotalHull = baseHull + currHullPlatesValue;		
		
        float currInertialDampersLevel = pp.inertialDampersLevel[i];
        // Dampers grow by a flat 0.02 per level, with no scaling by the base: level 2 gives 1.6875
        // + 0.04 = 1.7275.
        float currDampersValue = currInertialDampersLevel * 0.02f;				
        float currTotalDampers = baseDampers + currDampersValue;
        
        float currEnergyCoreLevel = pp.energyCoreLevel[i];
        float currEnergyValue = baseEnergy * currEnergyCoreLevel * 0.04f;
        // Each energy core level adds 4% of base energy, with a floor of 0.5 per level. At level
        // 2, 5.5 * 0.08 = 0.44 is raised to 1.0, giving 6.5.
        currEnergyValue = Mathf.Clamp(currEnergyValue, 0.5f * currEnergyCoreLevel, 1000f);
        float currTotalEnergy = baseEnergy + currEnergyValue;

        // The * 100 and / 100 cancel. With the totals above: speed (1.7275 - 1.4) / 0.5 = 0.655,
        // power 6.5 / 33 ≈ 0.197, armor 214 / 747.5 ≈ 0.286.
        float speedBarValue = (currTotalDampers - 1.4f) * 100f / 0.5f / 100f;//0.5 represents level 5: 0.0375f * 10 + 1.425f (speed max)
        float powerBarValue = currTotalEnergy * 100f / 33f / 100f;//33 represents level 5: 5 * 5 + 10 * 0.5 - 2.5 (power max)
        float armorBarValue = currTotalHull * 100f / 747.5f / 100f;//747.5 represents level 5: 5 * 100 + 10 * 10 + 50 (armor max)

		float[] realStats = new float[3];
		realStats[0] = speedBarValue;
		realStats[1] = powerBarValue;
		realStats[2] = armorBarValue;
		return realStats;
	}

	/// <summary>
	/// Armor bar the jaeger would show with one more hull plate level, using the same formula as
	/// GetSetRealStats. The level is capped at 5, so at level 5 the result equals the current
	/// value. Base tier 1 and armor 4 going from level 1 to 2 gives 190 + 24 = 214, bar ≈ 0.286.
	/// </summary>
	public float GetNextHullPlatesValue(TELBELOR_GameManager.PlayerType l_player)
	{
		PlayerProfile pp = TELBELOR_GameManager.Instance.m_playerProfile;
		int i = (int)l_player;
        float armor = m_baseArmor[i];
        float tier = m_baseTier[i];

        if (pp.jaegerLevel[i] > m_baseTier[i])
        {
            float totalIncreases = 6 - m_baseTier[i];
            float levelIncreases = pp.jaegerLevel[i] - m_baseTier[i];
            armor = m_baseArmor[i] + (m_maxArmor[i] - m_baseArmor[i]) * levelIncreases / totalIncreases;
            tier = pp.jaegerLevel[i];
        }

        float baseHull = tier * 100f + armor * 10f + 50f;
        
        int currHullValue = (pp.hullPlatesLevel[i]+1);
        currHullValue = Mathf.Clamp(currHullValue, 0, 5);
        float currHullPlatesLevel = currHullValue;
        float nextHullPlatesValue = baseHull * currHullPlatesLevel * 0.03f;
        nextHullPlatesValue = Mathf.Clamp(nextHullPlatesValue, 12f * currHullPlatesLevel, 10000f);
        float nextTotalHull = baseHull + nextHullPlatesValue;		

		float armorBarValue = nextTotalHull * 100f / 747.5f / 100f;//747.5 represents level 5: 5 * 100 + 10 * 10 + 50 (armor max)
		return armorBarValue;
	}

	/// <summary>
	/// Power bar at the next energy core level, capped at 5. With baseEnergy 5.5 at level 1, level
	/// 2 gives 5.5 + max(0.44, 1.0) = 6.5, bar ≈ 0.197.
	/// </summary>
	public float GetNextEnergyCoreValue(TELBELOR_GameManager.PlayerType l_player)
	{
		PlayerProfile pp = TELBELOR_GameManager.Instance.m_playerProfile;
		int i = (int)l_player;
        float power = m_basePower[i];
        float tier = m_baseTier[i];

        if (pp.jaegerLevel[i] > m_baseTier[i])
        {
            float totalIncreases = 6 - m_baseTier[i];
            float levelIncreases = pp.jaegerLevel[i] - m_baseTier[i];
            power = m_basePower[i] + (m_maxPower[i] - m_basePower[i]) * levelIncreases / totalIncreases;
            tier = pp.jaegerLevel[i];
        }

        float baseEnergy = tier * 5f + power * 0.5f - 2.5f;
        
        int currEnergyValue = (pp.energyCoreLevel[i]+1);
        currEnergyValue = Mathf.Clamp(currEnergyValue, 0, 5);
        float currEnergyCoreLevel = currEnergyValue;
        float nextEnergyValue = baseEnergy * currEnergyCoreLevel * 0.04f;
        nextEnergyValue = Mathf.Clamp(nextEnergyValue, 0.5f * currEnergyCoreLevel, 1000f);
        float nextTotalEnergy = baseEnergy + nextEnergyValue;

        float powerBarValue = nextTotalEnergy * 100f / 33f / 100f;//33 represents level 5: 5 * 5 + 10 * 0.5 - 2.5 (power max)
		return powerBarValue;
	}

	/// <summary>
	/// Speed bar at the next inertial damper level, capped at 5. Tier isn't read here because
	/// baseDampers depends only on speed. Speed 7 going from level 1 to 2 gives 1.6875 + 0.04 =
	/// 1.7275, bar 0.655.
	/// </summary>
	public float GetNextInertialDamperValue(TELBELOR_GameManager.PlayerType l_player)
	{
		PlayerProfile pp = TELBELOR_GameManager.Instance.m_playerProfile;
		int i = (int)l_player;
        float speed = m_baseSpeed[i];

        if (pp.jaegerLevel[i] > m_baseTier[i])
        {
            float totalIncreases = 6 - m_baseTier[i];
            float levelIncreases = pp.jaegerLevel[i] - m_baseTier[i];
            speed = m_baseSpeed[i] + (m_maxSpeed[i] - m_baseSpeed[i]) * levelIncreases / totalIncreases;
        }

        float baseDampers = speed * 0.0375f + 1.425f;
        
        int currDampersValue = (pp.inertialDampersLevel[i]+1);
        currDampersValue = Mathf.Clamp(currDampersValue, 0, 5);
        float currInertialDampersLevel = currDampersValue;
        float nextDampersValue = currInertialDampersLevel * 0.02f;				
        float nextTotalDampers = baseDampers + nextDampersValue;

        float speedBarValue = (nextTotalDampers - 1.4f) * 100f / 0.5f / 100f;//0.5 represents level 5: 0.0375f * 10 + 1.425f (speed max)
		return speedBarValue;
	}
	
	// Gets the next stat value for each Mark of a Jaeger.
	public float[] GetNextMarkValues(TELBELOR_GameManager.PlayerType l_player)
	{
		PlayerProfile pp = TELBELOR_GameManager.Instance.m_playerProfile;
		int i = (int)l_player;
        float speed = m_baseSpeed[i];
        float power = m_basePower[i];
        float armor = m_baseArmor[i];
        float tier = m_baseTier[i];

        // Base stat bars at the next Mark, capped at 5, with no upgrade levels added. For entry 0
        // at Mark 2, Mark 3 gives speed 8.2, so baseDampers = 8.2 * 0.0375 + 1.425 = 1.7325 and
        // the speed bar is (1.7325 - 1.4) / 0.5 = 0.665.
        int nextMarkValue = (pp.jaegerLevel[i]+1);
        nextMarkValue = Mathf.Clamp(nextMarkValue, 0, 5);

        // If the next Mark is still at or below the base tier, the base values and base tier are
        // used unchanged.
        if (nextMarkValue > m_baseTier[i])
        {
            float totalIncreases = 6 - m_baseTier[i];
            float levelIncreases = nextMarkValue - m_baseTier[i];
            speed = m_baseSpeed[i] + (m_maxSpeed[i] - m_baseSpeed[i]) * levelIncreases / totalIncreases;
            power = m_basePower[i] + (m_maxPower[i] - m_basePower[i]) * levelIncreases / totalIncreases;
            armor = m_baseArmor[i] + (m_maxArmor[i] - m_baseArmor[i]) * levelIncreases / totalIncreases;
            tier = nextMarkValue;
        }

        float baseHull = tier * 100f + armor * 10f + 50f;
        float baseEnergy = tier * 5f + power * 0.5f - 2.5f;
        float baseDampers = speed * 0.0375f + 1.425f;


        float speedBarValue = (baseDampers - 1.4f) * 100f / 0.5f / 100f;//0.5 represents level 5: 0.0375f * 10 + 1.425f (speed max)
        float powerBarValue = baseEnergy * 100f / 33f / 100f;//33 represents level 5: 5 * 5 + 10 * 0.5 - 2.5 (power max)
        float armorBarValue = baseHull * 100f / 747.5f / 100f;//747.5 represents level 5: 5 * 100 + 10 * 10 + 50 (armor max)

		float[] markValues = new float[3];
		markValues[0] = speedBarValue;
		markValues[1] = powerBarValue;
		markValues[2] = armorBarValue;
		return markValues;
	}
    /// <summary>
    /// Shows and tints the range icon at index; 999 is the no-match value from UpdateProfileLabels.
    /// Any other index must lie inside m_playerRangeWeaponArray.
    /// </summary>
    private void SetIconForRange(int index)
    {
        //No icon for null range weapon
		if (index == 999) {
			return;
		}
        UISprite weaponIcon = m_playerRangeWeaponArray[index];
        weaponIcon.gameObject.SetActive(true);
        Color colorToSet = TELBELOR_GameManager.Instance.GetSelectedWeaponColor();
        weaponIcon.color = colorToSet;
    }

    /// <summary>
    /// Releases the inspector references and clears the singleton when it is this one, so Instance
    /// returns null after its destruction.
    /// </summary>
    void OnDestroy()
    {
        m_playerLevelLabel = null;
        m_playerLevelProgress = null;
        m_playerLevelProgressValue = null;
        m_playerPPMoneyLabel = null;
        m_playerName = null;
        m_nanoValue = null;
        m_shieldValue = null;
        m_airStrikeValue = null;
        m_nanoIcon = null;
        m_nanoIconOff = null;
        m_shieldIcon = null;
        m_shieldIconOff = null;
        m_airStrikeIcon = null;
        m_airStrikeIconOff = null;
        m_jaegerIcons = null;
        m_playerMeleeWeaponArray = null;
        m_playerRangeWeaponArray = null;
        m_playerPower = null;
        m_playerSpeed = null;
        m_playerArmor = null;
        m_playerUpgradePower = null;
        m_playerUpgradeSpeed = null;
        m_playerUpgradeArmor = null;
        JaegerCards = null;
        cardSpeed = null;
        cardPower = null;
        cardArmor = null;
        cardPlayerName = null;
        cardPlayerNameBack = null;
        cardJaegerPrice = null;
        cardBuyButtonText = null;
        sliderSpeedReal = null;
        sliderStrength = null;
        sliderResistance = null;
        if (m_instance == this)
            m_instance = null;
    }
}
