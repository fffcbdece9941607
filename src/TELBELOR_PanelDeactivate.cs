/*
 * On click, deactivates the assigned panel through NGUI's SetActive helper.
 */
using UnityEngine;

public class TELBELOR_PanelDeactivate : MonoBehaviour {

	public GameObject guiPanelShow;

	void OnClick()
	{
		NGUITools.SetActive(guiPanelShow, false);
	}

	void OnDestroy()
	{
	    guiPanelShow = null;
	}
}
