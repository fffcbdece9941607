/*
 * Drives one upgrade card in the jaeger bay. It maps the profile's level for the selected jaeger
 * to the store id of the next upgrade, then fills the buy button, name, level, price and progress
 * bars from that id. m_storeId is rewritten on each refresh, and each refresh reads the upgrade
 * category back from the current id. A card that is disabled refreshes again on its next enable.
 * After a purchase, CheckUpgradesStatus either resets the part levels (mark card) or refreshes.
 */
using UnityEngine;
using System.Collections;

public class SCR_UpgradesItemCard : MonoBehaviour {

	public int m_AndroidId;
	public int m_IPhoneId;
	public int m_AmazonId;
	
	[HideInInspector]
	public bool m_maxUpgrade = false;
	
	[HideInInspector]
	public int m_storeId;
	[HideInInspector]
	public int m_markLevel;
	bool m_updateInfo;
	
	/// <summary>
	/// True when the current store id is in the mark upgrade category.
	/// </summary>
	public bool m_isMarkCard{
		
		get{
		
			return JaegerUpgrades.IsMarkUpgrade( (JaegerUpgrades.EType)m_storeId );
			
		}
		
	}

	// Use this for initialization
	void Awake(){
		// The Android id seeds the store id; UpdateCardInfo then moves the id within the same
		// category.
		m_storeId = m_AndroidId;
		m_updateInfo = false;
	}
	
	void Update(){
		
	}
	
	public void ForceUpdate(){
		Debug.Log("Manager enabled");
		UpdateCardInfo();
	}
	
	void OnEnable () {
		
		Debug.Log("called enable");
		// OnDisable sets this flag every time, so each re-enable refreshes the card once.
		if(m_updateInfo){
			UpdateCardInfo();
			m_updateInfo = false;
		}
	}
	
	void OnDisable () {
		m_updateInfo = true;
	}
	
	public void UpdateCardInfo() {
		PlayerProfile p = TELBELOR_GameManager.Instance.m_playerProfile;
		// Levels here are indexed by the swipe handler's jaeger index.
		int i = SCR_JBaySwipeHandler.Instance.jaegerIndex;
		
		m_maxUpgrade = false;
		
		// Each part category owns five consecutive ids: hull plates 2199–2203, energy core
		// 2204–2208, inertial dampers 2209–2213, pons system 2214–2218.
		if( JaegerUpgrades.IsHullPlate( (JaegerUpgrades.EType)m_storeId ) ) {
			
			//HULL PLATE
			if( p.hullPlatesLevel[ i ] < 5) {
				// Levels 0 to 4 map to the ids one by one, e.g. level 2 gives 2201; at level 5 the
				// id stays on the last id and the card is marked maxed.
				m_storeId = 2199 + p.hullPlatesLevel[ i ];
			}
			else {
				m_storeId = 2203;
				m_maxUpgrade = true;
			}
			
		}
		
		else if( JaegerUpgrades.IsEnergyCore( (JaegerUpgrades.EType)m_storeId ) ) {
			
			//ENERGY CORE
			if( p.energyCoreLevel[ i ] < 5) {
				m_storeId = 2204 + p.energyCoreLevel[ i ];
			}
			else {
				m_storeId = 2208;
				m_maxUpgrade = true;
			}
		}
		
		else if( JaegerUpgrades.IsInertialDamper( (JaegerUpgrades.EType)m_storeId ) ) {
			
			//INERTIAL DAMPER
			if( p.inertialDampersLevel[ i ] < 5) {
				m_storeId = 2209 + p.inertialDampersLevel[ i ];
			}
			else {
				m_storeId = 2213;
				m_maxUpgrade = true;
			}
		}
		
		else if( JaegerUpgrades.IsPonsSystem( (JaegerUpgrades.EType)m_storeId ) ) {
			
			//PONS SYSTEM
			if( p.ponsSystemLevel[ i ] < 5) {
				m_storeId = 2214 + p.ponsSystemLevel[ i ];
			}
			else {
				m_storeId = 2218;
				m_maxUpgrade = true;	
			}
		}
		else if( JaegerUpgrades.IsMarkUpgrade( (JaegerUpgrades.EType)m_storeId ) ) {
			
			//MARK UPGRADE
			if( p.jaegerLevel[ i ] < 5) {
				// Mark ids start one lower: level 1 gives 2219 and level 4 gives 2222, and level 5
				// keeps 2222 as maxed.
				m_storeId = 2219 + p.jaegerLevel[ i ] - 1;
			}
			else {
				m_storeId = 2222;
				m_maxUpgrade = true;	
			}
		}
		
		// These children are found by name or path, so renaming them in the prefab breaks the
		// lookups.
		Transform buyButton = transform.Find("But_Buy");
		UILocalize buyLocal = buyButton.GetComponentInChildren<UILocalize>();
		
		if(buyLocal != null)
		{
			if(m_maxUpgrade)
			{
				buyLocal.key = "JBay_Upgrade_Max_But";
			}
			else
			{
				buyLocal.key = "JTech_But_Research";
			}
				
			buyLocal.Localize();
			
		}
		
		UILabel itemCost = transform.Find("Font_Resize/Label_ItemCost").GetComponent<UILabel>();
		UILocalize itemName = transform.Find("Font_Resize/Label_ItemName").GetComponent<UILocalize>();
		UILabel itemLevel = transform.Find("Level/Label_Level").GetComponent<UILabel>();
		
		
		// The localization key is built from the enum name of the current id.
		itemName.key = "JBay_Upgrade_" + ((JaegerUpgrades.EType)m_storeId).ToString();
		itemName.Localize();
		
		int itemLevelTemp = 0;
		int storeBegin = 2199;
		
		if( m_isMarkCard ) {
			// The shown level counts from 2199. A part card with id 2201 gives (2 % 5) + 1 = 3,
			// one above profile level 2. Mark ids are shifted by one first: 2219 gives (21 % 5) +
			// 1 = 2. That value is also kept in m_markLevel for the confirm popup.
			itemLevelTemp = ((m_storeId - storeBegin + 1) % 5) + 1;
			m_markLevel = itemLevelTemp;
		}
		else {
			itemLevelTemp = ((m_storeId - storeBegin) % 5) + 1;
		}
		
		itemLevel.text = itemLevelTemp.ToString();
		
		// The price is filled only when a store exists and knows this id; otherwise the old text
		// stays.
		if(StoreManager.Instance)
		{
			BaseItem item = StoreManager.Instance.GetItemDescription(m_storeId);
			
			if(item!=null)
			{
				itemCost.text = "PP$ " + item.Price;
			}
			
		}
		
		UpdateProgressBars();
		
		// A mark card that can't be upgraded hides itself. The activeInHierarchy check is needed
		// because Unity can't start a coroutine on an inactive object.
		if( m_isMarkCard && ! CanUpgradeMark() && gameObject.activeInHierarchy ) {
			StartCoroutine( WaitAndDisable() );
		}
	}
	
	IEnumerator WaitAndDisable() {
		// Delays deactivation by at least one frame instead of doing it during the current
		// refresh.
		yield return new WaitForSeconds(0.0f );
		gameObject.SetActive( false );
	}

	void UpdateProgressBars(){
		
		PlayerProfile p = TELBELOR_GameManager.Instance.m_playerProfile;
		int currentPlayer = (int)TELBELOR_GameManager.Instance.GetSelectedPlayer();
	
		UISlider progressScriptSpeed = transform.Find("01 Speed/Progress Bar1").GetComponent<UISlider>();
		UISlider progressScriptResistance = transform.Find("02 Resistance/Progress Bar2").GetComponent<UISlider>();
		UISlider progressScriptStrength = transform.Find("03 Strength/Progress Bar3").GetComponent<UISlider>();
		UISlider progressScriptSpecial = transform.Find("04 Special/Progress Bar4").GetComponent<UISlider>();
		
		UISlider progressScriptSpeedU = transform.Find("01 Speed/Progress Bar1 Upgrade").GetComponent<UISlider>();
		UISlider progressScriptResistanceU = transform.Find("02 Resistance/Progress Bar2 Upgrade").GetComponent<UISlider>();
		UISlider progressScriptStrengthU = transform.Find("03 Strength/Progress Bar3 Upgrade").GetComponent<UISlider>();
		UISlider progressScriptSpecialU = transform.Find("04 Special/Progress Bar4 Upgrade").GetComponent<UISlider>();
		
		// A part card fills only its own stat bar with level / 5. For example, hull level 2 gives
		// resistance 0.4 and an upgrade bar of 0.6, and the other bars stay at 0. A maxed card
		// shows no upgrade bar.
		float speedStepCurrent = JaegerUpgrades.IsInertialDamper( (JaegerUpgrades.EType)m_storeId ) ? p.inertialDampersLevel[ currentPlayer ]/5.0f : 0.0f;
		float resistanceStepCurrent = JaegerUpgrades.IsHullPlate( (JaegerUpgrades.EType)m_storeId ) ? p.hullPlatesLevel[ currentPlayer ]/5.0f : 0.0f;
		float strengthStepCurrent = JaegerUpgrades.IsEnergyCore( (JaegerUpgrades.EType)m_storeId ) ? p.energyCoreLevel[ currentPlayer ]/5.0f : 0.0f;
		float specialStepCurrent = JaegerUpgrades.IsPonsSystem( (JaegerUpgrades.EType)m_storeId ) ? p.ponsSystemLevel[ currentPlayer ]/5.0f : 0.0f;
		
		float speedStepNext = JaegerUpgrades.IsInertialDamper( (JaegerUpgrades.EType)m_storeId ) && !m_maxUpgrade ? (p.inertialDampersLevel[ currentPlayer ]+1)/5.0f : 0.0f;
		float resistanceStepNext = JaegerUpgrades.IsHullPlate( (JaegerUpgrades.EType)m_storeId ) && !m_maxUpgrade ? (p.hullPlatesLevel[ currentPlayer ]+1)/5.0f : 0.0f;
		float strengthStepNext = JaegerUpgrades.IsEnergyCore( (JaegerUpgrades.EType)m_storeId ) && !m_maxUpgrade ? (p.energyCoreLevel[ currentPlayer ]+1)/5.0f : 0.0f;
		float specialStepNext = JaegerUpgrades.IsPonsSystem( (JaegerUpgrades.EType)m_storeId ) && !m_maxUpgrade ? (p.ponsSystemLevel[ currentPlayer ]+1)/5.0f : 0.0f;
		
		if( JaegerUpgrades.IsMarkUpgrade( (JaegerUpgrades.EType)m_storeId ) ) {
			
			// A mark card sets all four bars to jaeger level / (6 − table value). For jaeger 3
			// that is 6 − 4 = 2, so level 1 shows 0.5 and the next level 1.0. The table has nine
			// entries, so the player index must be 0 to 8.
			int[] maxUpgrades = new int[]{1,2,3,4,5,1,2,3,1};
			float maxLevel = 6-maxUpgrades[currentPlayer];
			float jaegerLevel = p.jaegerLevel[ currentPlayer ];
			
			speedStepCurrent = jaegerLevel / maxLevel;
			resistanceStepCurrent = jaegerLevel / maxLevel;
			strengthStepCurrent = jaegerLevel / maxLevel;
			specialStepCurrent = jaegerLevel / maxLevel;
			
			speedStepNext = (jaegerLevel+1) / maxLevel;
			resistanceStepNext = (jaegerLevel+1) / maxLevel;
			strengthStepNext = (jaegerLevel+1) / maxLevel;
			specialStepNext =  (jaegerLevel+1) / maxLevel;
		}
		
		progressScriptSpeed.sliderValue = speedStepCurrent;
		progressScriptResistance.sliderValue = resistanceStepCurrent;
		progressScriptStrength.sliderValue = strengthStepCurrent;
		progressScriptSpecial.sliderValue = specialStepCurrent;
		
		progressScriptSpeedU.sliderValue = speedStepNext;
		progressScriptResistanceU.sliderValue = resistanceStepNext;
		progressScriptStrengthU.sliderValue = strengthStepNext;
		progressScriptSpecialU.sliderValue = specialStepNext;
	}

	bool CanUpgradeMark() {
		PlayerProfile p = TELBELOR_GameManager.Instance.m_playerProfile;
		int i = SCR_JBaySwipeHandler.Instance.jaegerIndex;

		// A mark upgrade needs a jaeger level below 5 and all four parts at level 5.
		if( p.jaegerLevel[ i ] == 5 )
			return false;
		else
			return p.hullPlatesLevel[ i ] == 5 && p.energyCoreLevel[ i ] == 5 && p.inertialDampersLevel[ i ] == 5 && p.ponsSystemLevel[ i ] == 5;
	}
	
	public void CheckUpgradesStatus(){
		
		// After a mark purchase, the four part levels of the selected player go back to 0. The
		// card hides, the screen is rebuilt and the profile is saved.
		if( m_isMarkCard ) {
			PlayerProfile p = TELBELOR_GameManager.Instance.m_playerProfile;
			int currentPlayer = (int)TELBELOR_GameManager.Instance.GetSelectedPlayer();
	
			p.hullPlatesLevel[ currentPlayer ] = 0;
			p.energyCoreLevel[ currentPlayer ] = 0;
			p.inertialDampersLevel[ currentPlayer ] = 0;
			p.ponsSystemLevel[ currentPlayer ] = 0;
			gameObject.SetActive( false );
			SCR_JBayManager.Instance.ReactivateUpgradesScreen();
			
			p.SaveProfileData( false );
			
		}
		else{
			// When a part purchase completes the mark conditions, the whole screen is rebuilt
			// instead of only this card.
			if( CanUpgradeMark()) {
				SCR_JBayManager.Instance.ReactivateUpgradesScreen();
			}
			else {
				UpdateCardInfo();
			}
		}
		
		// Both paths then refresh the preview bars and the profile cards.
		SCR_UpgradeCardsManager.Instance.ShowUpgradesJaegerBars();
		
		SCR_GetSetLoccentPlayerInfo.Instance.UpdateProfileCards(TELBELOR_GameManager.Instance.GetSelectedPlayer());
		
	}
	
	void OnDestroy() {
	}	
}
