/*
 * On click, clears both the melee and the projectile slot on the item card manager two levels up
 * the hierarchy. It then refreshes the attached weapons and the profile labels, plays the close
 * animation for one jaeger index, and saves the profile.
 */
using UnityEngine;

public class SCR_UnequipWeapons : MonoBehaviour {

	void Start () {
		
	}
		
	void OnClick(){
		SCR_ItemCardManager cm = transform.parent.parent.GetComponent<SCR_ItemCardManager>();
		cm.EquipMeleeCard(TELBELOR_GameManager.OrderedMeleeWeapons.None, 1, null);
		cm.EquipProjectileCard(TELBELOR_GameManager.ProjectileWeaponType.None, 1, null);
		SCR_JBayManager.Instance.UpdateAttachedWeapons();
		SCR_GetSetLoccentPlayerInfo.Instance.UpdateProfileLabels();
		
		// Only jaeger index 4 plays its close animation here; other indices skip this step.
		if(SCR_JBayManager.Instance.m_jaegerIndex == 4)
		{
			Animation jaegerAnimation = SCR_JBayManager.Instance.GetSelectedJaegerObject().GetComponentInChildren<Animation>();
			jaegerAnimation.Play("close");
		}
		TELBELOR_GameManager.Instance.m_playerProfile.SaveProfileData(false);
	}

	void OnDestroy() {
	}	
}
