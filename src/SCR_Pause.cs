/*
 * On click, if the level is not already paused, pauses it, blocks player input, shows one panel
 * and hides another, hides the finisher panel, asks the ad object for content, and stops time.
 * SCR_Resume undoes these steps.
 */
using UnityEngine;

public class SCR_Pause : MonoBehaviour {

public GameObject guiPanelShow;
public GameObject guiPanelHide;
public TweenAlpha finisherPanelHide;

public GameObject playHavenAd;

	private void OnClick()
	{
		if(TELBELOR_LevelManager.Instance.IsPaused() == false)
		{
			TELBELOR_LevelManager.Instance.SwitchPause();
			TELBELOR_LevelManager.Instance.SetBlockPlayerInput(true);
			NGUITools.SetActive(guiPanelShow, true);
			NGUITools.SetActive(guiPanelHide, false);
			finisherPanelHide.alpha = 0;
			
			if(playHavenAd != null)
			{
				// SendMessage calls RequestPlayHavenContent by name on the ad object.
				playHavenAd.SendMessage("RequestPlayHavenContent");
			}
			
			// Time is stopped last. SCR_Resume sets it back to 1.
			Time.timeScale = 0f;
		}
	}
	
	void OnDestroy () {
		guiPanelShow = null;
		guiPanelHide = null;
		finisherPanelHide = null;
		playHavenAd = null;
	}


}
