/*
 * Confirms the mark upgrade through the popup instance, then hides this button's parent object.
 */
using UnityEngine;

public class SCR_ConfirmMarkUpgrade : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void OnClick()
	{
		TELBELOR_PopupInstance.Instance.MarkUpgradeConfirmed();
		transform.parent.gameObject.SetActive(false);
	}
	
	void OnDestroy()
	{ 
	}
}
