/*
 * On click, clears the player profile data, then asks the game manager to reset the current fight,
 * the current mission, the side missions, and the player selection with weapons.
 */
using UnityEngine;

public class SCR_ResetProfile : MonoBehaviour {

	void OnClick()
	{
		TELBELOR_GameManager.Instance.m_playerProfile.ResetProfileData();
		TELBELOR_GameManager.Instance.ResetCurrentFight();
		TELBELOR_GameManager.Instance.ResetCurrentMission();
		TELBELOR_GameManager.Instance.ResetSideMissions();
		TELBELOR_GameManager.Instance.ResetPlayerSelectionAndWeapons();
	}
	
	void OnDestroy () {
	}
}
