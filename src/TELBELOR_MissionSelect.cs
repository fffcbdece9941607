/*
 * On click, activates the assigned panel through NGUI; OnDestroy clears both references.
 */
using UnityEngine;

public class TELBELOR_MissionSelect : MonoBehaviour {
	
	public GameObject guiPanelShow;
	GameObject guiBack;

	void OnClick()
	{
		NGUITools.SetActive(guiPanelShow, true);
	}

	void OnDestroy()
	{
	    guiPanelShow = null;
	    guiBack = null;
	}
}
