/*
 * Toggles equipping of one support item type on click. An equipped item is unequipped at once. An
 * unequipped one opens the popup for its type instead, and that popup's two callbacks equip or
 * unequip it. Every path ends by refreshing the profile labels so they show the new state.
 */
using UnityEngine;

public class SCR_ToggleEquipConsumable : MonoBehaviour {

	public TELBELOR_GameManager.SupportItemType m_type;
	
	void Start () {
			
	}
	
	void OnClick(){
		
		if (TELBELOR_GameManager.Instance.IsSupportItemEquipped(m_type)) {
			Debug.Log("disabling");
			// This branch only runs when the item is equipped, so the negated check passes false
			// and the item is always unequipped here.
			TELBELOR_GameManager.Instance.EquipSupportItem(m_type, !TELBELOR_GameManager.Instance.IsSupportItemEquipped(m_type));
			SCR_GetSetLoccentPlayerInfo.Instance.UpdateProfileLabels();
			
		}
		else{
			
			switch (m_type) {
				case  TELBELOR_GameManager.SupportItemType.HeavySupportBeacons:
					TELBELOR_PopupInstance.Instance.ShowAirStrikePopup(EnableSelf, DisableSelf);
					break;
				case  TELBELOR_GameManager.SupportItemType.RepairNanoBots:
					TELBELOR_PopupInstance.Instance.ShowNanoBotPopup(EnableSelf, DisableSelf);
					break;
				case  TELBELOR_GameManager.SupportItemType.Shield:
					TELBELOR_PopupInstance.Instance.ShowShieldPopup(EnableSelf, DisableSelf);
					break;
				// Types other than the three listed open no popup and stay unequipped.
				default:
					break;
			}
		}
		
	}
			
	void EnableSelf(){
		Debug.Log("enable called");
		TELBELOR_GameManager.Instance.EquipSupportItem(m_type, true);
		SCR_GetSetLoccentPlayerInfo.Instance.UpdateProfileLabels();
	}
	
	void DisableSelf(){
		TELBELOR_GameManager.Instance.EquipSupportItem(m_type, false);
		SCR_GetSetLoccentPlayerInfo.Instance.UpdateProfileLabels();
	}

	void OnDestroy() {

	}
}
