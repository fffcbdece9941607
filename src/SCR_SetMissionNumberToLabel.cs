/*
 * Each time it is enabled, rewrites its label with the localized mission prefix, the next mission
 * number and a colon, such as "prefix 5: ".
 */
using UnityEngine;

public class SCR_SetMissionNumberToLabel : MonoBehaviour {
	
	void OnEnable(){
		gameObject.GetComponent<UILabel>().text = Localization.Localize("Shatterdome_MiniMap_Mission") + " " + TELBELOR_GameManager.Instance.GetNextMissionNum().ToString() + ": ";
	}
	
	void OnDestroy()
	{
	}
}
