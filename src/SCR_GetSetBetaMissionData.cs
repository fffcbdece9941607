/*
 * Fills a mission panel with the beta test mission when the object is clicked. It reads mission
 * and equipment info from the game manager, shows the category object and icon for the first
 * enemy, sets the title labels, and builds an objective sentence from the listed equipment.
 * ParseItemsToTest joins item descriptions with semicolons, then splits them again to fill a
 * localized format string with one, two or three slots.
 */
using UnityEngine;
using System.Linq;

public class SCR_GetSetBetaMissionData : MonoBehaviour {

	public GameObject[] kaijuCats;
	public GameObject[] kaijuIcons;
	public UILabel kaijuName;
	public UILabel m_missionLbl, m_missionName, m_missionDescription, m_missionDescriptionSecondary;

	void Start () {
	}
	
	void Update () {
		
	}
	
	void OnClick() {
		
		// Only the first enemy of the mission is shown, because this index stays zero.
		int enemyIndex = 0;
		StoryManager.MissionInfo auxMissionBeta = TELBELOR_GameManager.Instance.GetBetaTestMissionInfo();
		
		// A mission with no enemy types leaves the panel unchanged and does not set the selected
		// beta mission.
		if (auxMissionBeta.enemyType.Count > 0) {
			// Categories are 1-based: category c turns on kaijuCats[c-1] and turns the rest off.
			// For example, with three objects and category 2, j=1 hides index 0, j=2 shows index 1
			// and j=3 hides index 2.
			for(int j = 1; j < kaijuCats.Length + 1; j++){
				if(j == auxMissionBeta.enemyCategory[enemyIndex]){
					kaijuCats[auxMissionBeta.enemyCategory[enemyIndex] - 1].SetActive(true);
				}else{
					kaijuCats[j - 1].SetActive(false);	
				}
			}

			// The enemy's enum name picks the icon, so kaijuIcons must follow the case order,
			// Axehead at 0 through Slattern at 8. A name not listed leaves every icon as it was.
			kaijuName.text = auxMissionBeta.enemyType[enemyIndex].ToString();
			switch(kaijuName.text){
				case "Axehead":
					kaijuIcons[0].SetActive(true);
					for(int i = 0; i < kaijuIcons.Length; i++ ){
						if(i == 0)continue;
						kaijuIcons[i].SetActive(false);
					}
					break;
				case "Mutavore":
					kaijuIcons[1].SetActive(true);
					for(int i = 0; i < kaijuIcons.Length; i++ ){
						if(i == 1)continue;
						kaijuIcons[i].SetActive(false);
					}
					break;
				case "Onibaba":
					kaijuIcons[2].SetActive(true);
					for(int i = 0; i < kaijuIcons.Length; i++ ){
						if(i == 2)continue;
						kaijuIcons[i].SetActive(false);
					}
					break;
				case "Leatherback":
					kaijuIcons[3].SetActive(true);
					for(int i = 0; i < kaijuIcons.Length; i++ ){
						if(i == 3)continue;
						kaijuIcons[i].SetActive(false);
					}
					break;
				case "Knifehead":
					kaijuIcons[4].SetActive(true);
					for(int i = 0; i < kaijuIcons.Length; i++ ){
						if(i == 4)continue;
						kaijuIcons[i].SetActive(false);
					}
					break;
				case "Otachi":
					kaijuIcons[5].SetActive(true);
					for(int i = 0; i < kaijuIcons.Length; i++ ){
						if(i == 5)continue;
						kaijuIcons[i].SetActive(false);
					}
					break;
				case "Raiju":
					kaijuIcons[6].SetActive(true);
					for(int i = 0; i < kaijuIcons.Length; i++ ){
						if(i == 6)continue;
						kaijuIcons[i].SetActive(false);
					}
					break;
				case "Scunner":
					kaijuIcons[7].SetActive(true);
					for(int i = 0; i < kaijuIcons.Length; i++ ){
						if(i == 7)continue;
						kaijuIcons[i].SetActive(false);
					}
					break;	
				case "Slattern":
					kaijuIcons[8].SetActive(true);
					for(int i = 0; i < kaijuIcons.Length; i++ ){
						if(i == 8)continue;
						kaijuIcons[i].SetActive(false);
					}
					break;							
			}

			// Set labels
			m_missionLbl.text = string.Empty;
			// Hides the sibling object named "Label" under the description label's parent.
			m_missionDescription.transform.parent.Find("Label").gameObject.SetActive(false);
			m_missionName.text = Localization.Localize("Shatterdome_BetaMission_Title");

			// GET COLLECTIBLE ITEMS TO TEST
			TELBELOR_GameManager.Instance.SelectedBetaMission = 1;
			// The selected beta mission is set before the objective text is built from the
			// equipment info.
			ParseItemsToTest();
			
		}
	}

	//********************************************************************************************************
	//	Parses the items to test
	//********************************************************************************************************
	void ParseItemsToTest()
	{
		// numItems counts the entries appended to itemsString. A ';' goes before every entry after
		// the first, so Split can later recover one piece per entry.
		int numItems = 0;
		string itemsString = string.Empty;
		string auxLevel = Localization.Localize("Shatterdome_BetaMission_Level");
		StoryManager.BetaTestEquipment betaTestEquip = TELBELOR_GameManager.Instance.GetBetaTestEquipmentInfo();
		
		// The jaeger entry is written only when a specific type is set. For level 3 it reads as
		// the localized name, a space, the localized level word, ": 3", and a trailing space.
		if(betaTestEquip.jaeger != TELBELOR_GameManager.PlayerType.Any)
		{
			itemsString += Localization.Localize("Jaeger_Name_" + betaTestEquip.jaeger.ToString());
			itemsString += " " + auxLevel +": "+ betaTestEquip.jaegerLevel.ToString() + " ";
			numItems++;
		}
		
		// Each upgrade part adds an entry only when its level is above zero.
		if(betaTestEquip.jaegerEnergyCoreLevel > 0)
		{
			if(numItems >= 1) itemsString += ";";
			itemsString += Localization.Localize("Item_Name_EnergyCore") + " " + auxLevel +": ";
			itemsString += betaTestEquip.jaegerEnergyCoreLevel.ToString()+ " ";
			numItems++;
		}
		
		if(betaTestEquip.jaegerHullPlatesLevel > 0)
		{
			if(numItems >= 1) itemsString += ";";
			itemsString += Localization.Localize("Item_Name_HullPlates") + " " + auxLevel +": ";
			itemsString += betaTestEquip.jaegerHullPlatesLevel.ToString()+ " ";
			numItems++;
		}
		
		if(betaTestEquip.jaegerInertialDampersLevel > 0)
		{
			if(numItems >= 1) itemsString += ";";
			itemsString+= Localization.Localize("Item_Name_InertiaDampers") + " " + auxLevel +": ";
			itemsString += betaTestEquip.jaegerInertialDampersLevel.ToString()+ " ";
			numItems++;
		}
		
		if(betaTestEquip.jaegerPonsSystemLevel > 0)
		{
			if(numItems >= 1) itemsString += ";";
			itemsString+= Localization.Localize("Item_Name_JaegerPonsSystem") + " " + auxLevel +": ";
			itemsString += betaTestEquip.jaegerPonsSystemLevel.ToString()+ " ";
			numItems++;
		}
		
		// The support item adds only its localized name, with no level.
		if(betaTestEquip.supportItem != TELBELOR_GameManager.SupportItemType.None)
		{
			if(numItems >= 1) itemsString += ";";
			itemsString += Localization.Localize("SupportItem_Name_" + betaTestEquip.supportItem.ToString());
			numItems++;
		}
		
		// Weapons follow the same pattern as the jaeger: a name key built from the enum name, then
		// the level.
		if(betaTestEquip.weaponMelee != TELBELOR_GameManager.OrderedMeleeWeapons.None)
		{
			if(numItems >= 1) itemsString += ";";
			itemsString += Localization.Localize("MeleeWeapon_Name_" + betaTestEquip.weaponMelee.ToString());
			itemsString += " " + auxLevel +": "+ betaTestEquip.weaponMeleeLevel.ToString() + " ";
			numItems++;
		}
		
		if(betaTestEquip.weaponProjectile != TELBELOR_GameManager.ProjectileWeaponType.None)
		{
			if(numItems >= 1) itemsString += ";";
			itemsString += Localization.Localize("ProjectileWeapon_Name_" + betaTestEquip.weaponProjectile.ToString());
			itemsString += " " + auxLevel +": "+ betaTestEquip.weaponProjectileLevel.ToString()+ " ";
			numItems++;
		}

		//************************************************
		// SETS LABEL TEXT ON SCREEN
		//************************************************
		if(numItems == 1){
			m_missionDescription.text = Localization.Localize("Shatterdome_RandomMission_Objective1");
			m_missionDescription.text = string.Format(m_missionDescription.text,itemsString);
		}
		else if(numItems == 2){
			string[] words = itemsString.Split(';');
			m_missionDescription.text = Localization.Localize("Shatterdome_RandomMission_Objective2");
			m_missionDescription.text = string.Format(m_missionDescription.text,words[0], words[1]);
		}
		else if(numItems == 3){
			string[]  words = itemsString.Split(';');
			m_missionDescription.text = Localization.Localize("Shatterdome_RandomMission_Objective3");
			m_missionDescription.text = string.Format(m_missionDescription.text, words[0], words[1], words[2]);
		}
	}


	/// <summary>
	/// Drops the scene references when the component is destroyed.
	/// </summary>
	void OnDestroy(){
			
		kaijuCats = null;
		kaijuIcons = null;
		kaijuName = null;
		m_missionLbl = null;
		m_missionName = null;
		m_missionDescription = null;
		m_missionDescriptionSecondary = null;
	}
}
