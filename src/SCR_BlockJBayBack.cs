/*
 * A click only shows the localized dialog asking to equip melee first.
 */
using UnityEngine;

public class SCR_BlockJBayBack : MonoBehaviour {

	void OnClick()
	{
		SCR_LoccentGetDialogue.Instance.ShowDialogWithMessage("Shatterdome_Dialog_EquipMeleeFirst");
	
	}	
	
	void OnDestroy()
	{ 
	}
}
