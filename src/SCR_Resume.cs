/*
 * On click, sends a resume analytics event when the analytics manager exists, toggles the level
 * out of pause, shows one panel and hides another, unblocks player input, shows the finisher
 * panel, and restores normal time. This reverses what SCR_Pause does.
 */
using UnityEngine;

public class SCR_Resume : MonoBehaviour {

public GameObject guiPanelShow;
public GameObject guiPanelHide;
public TweenAlpha finisherPanelShow;

	private void OnClick()
	{
		if(ZapakMobileAnalyticsManager.getInstance() != null){
						ZapakMobileAnalyticsManager.getInstance ().SendEvent ("Pause_menu", "Resume", null, null,null);
				}
		TELBELOR_LevelManager.Instance.SwitchPause();
		
		NGUITools.SetActive(guiPanelShow, true);
		NGUITools.SetActive(guiPanelHide, false);
		TELBELOR_LevelManager.Instance.SetBlockPlayerInput(false);
		finisherPanelShow.alpha = 1;
		Time.timeScale = 1f;
	}
	
	void OnDestroy () {
		guiPanelShow = null;
		guiPanelHide = null;
		finisherPanelShow = null;
	}
}
