/*
 * When clicked, fills the mission panel with the black market mission chosen by this object's
 * index. It sets the title and the objective from the requested and collected part counts, and
 * records the index as the selected mission in the game manager. It then shows the icon and
 * category object for that mission's first enemy. The index is read in Start, so clicks rely on
 * Start having already run.
 */
using UnityEngine;
using System.Collections.Generic;

public class SCR_GetSetBlackMarketMissionData : MonoBehaviour {

	public GameObject[] kaijuCats;
	public GameObject[] kaijuIcons;
	public UILabel kaijuName;
	public UILabel m_missionLbl, m_missionName, m_missionDescription;
	private int aux_ID;

	/// <summary>
	/// Reads this object's mission index once from the SCR_BlackMarketMissionID component on the
	/// same object.
	/// </summary>
	void Start () {
		//acá asigno en ID local para poder acceder al array de misiones y cargar las de la evento que esten abiertas
		aux_ID = gameObject.GetComponent<SCR_BlackMarketMissionID>().getMyID();
	}
	
	void Update () {
		
	}
	
	void OnClick() {
		GetSetMissionData();
	}
	
	void GetSetMissionData(){
		List<StoryManager.MissionInfo> auxList = TELBELOR_GameManager.Instance.GetBlackMarketMissionsInfo();
		StoryManager.BlackMarketRequest auxBMRequest = TELBELOR_GameManager.Instance.GetBlackMarketRequestInfo();
		m_missionLbl.text = string.Empty;
		// Hides the sibling object named "Label" under the description label's parent.
		m_missionDescription.transform.parent.Find("Label").gameObject.SetActive(false);
		m_missionName.text = Localization.Localize("Shatterdome_BlackMarketMission_Title");
		m_missionDescription.text = Localization.Localize("Shatterdome_BlackMarketMission_Objective");
		// The objective format gets the requested count as its first argument and the collected
		// count as its second.
		m_missionDescription.text = string.Format(m_missionDescription.text, auxBMRequest.kaijuPartsRequested.ToString(), auxBMRequest.kaijuPartsCollected.ToString());

		//ACÁ ASIGNO EL ID PARA PODER ENVIARLO AL MANAGER Y PONERLO EN LA LISTA DE MISIONES FALTANTES POR INDICAR A OTROS SCRIPTS
		TELBELOR_GameManager.Instance.SelectedBlackMarketMissionIdx = aux_ID;

		// aux_ID indexes the manager's list directly, so it must be within the list's range. A
		// mission with no enemies keeps the texts set above but shows no enemy.
		if(auxList[aux_ID].enemyType.Count > 0) {
			int auxListIdx = 0;
			// Only the first enemy of the mission is displayed.
			kaijuName.text = (auxList[aux_ID].enemyType[auxListIdx]).ToString();
			
			#region COLORIZA KAIJUS AL ASIGNARLO
			// The enum name picks the icon, so kaijuIcons must be ordered Axehead at 0 through
			// Slattern at 8. An unlisted name changes no icon.
			switch(kaijuName.text){
			case "Axehead":
				kaijuIcons[0].SetActive(true);
				for (int i = 0; i < kaijuIcons.Length; i++) {
				    if (i == 0)
				        continue;
				    kaijuIcons[i].SetActive(false);
				    }
			    break;
			case "Mutavore":
			    kaijuIcons[1].SetActive(true);
			    for (int i = 0; i < kaijuIcons.Length; i++) {
			        if (i == 1)
			            continue;
			        kaijuIcons[i].SetActive(false);
			    }
			    break;
			case "Onibaba":
			    kaijuIcons[2].SetActive(true);
			    for (int i = 0; i < kaijuIcons.Length; i++) {
			        if (i == 2)
			            continue;
			        kaijuIcons[i].SetActive(false);
			    }
			    break;
			case "Leatherback":
			    kaijuIcons[3].SetActive(true);
			    for (int i = 0; i < kaijuIcons.Length; i++) {
			        if (i == 3)
			            continue;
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
			#endregion
			#region MUESTRA CATEGORIA (COLOR) DEL KAIJU AL ASIGNARLO
			// Categories are 1-based: the first enemy's category c shows kaijuCats[c-1] and hides
			// every other entry.
			for(int j = 1; j < kaijuCats.Length + 1; j++){
				if(j == auxList[aux_ID].enemyCategory[auxListIdx]){
					kaijuCats[auxList[aux_ID].enemyCategory[auxListIdx] - 1].SetActive(true);
				}else{
				    kaijuCats[j - 1].SetActive(false); 
				}
			}
			#endregion
			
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
	}
}
