/*
 * Opens the exit-game popup on click or when Escape is pressed. A click also requests an AppLovin
 * interstitial ad.
 */
using UnityEngine;

public class TELBELOR_ExitAndroid : MonoBehaviour 
{
	void Awake()
	{
		
	}
	void OnClick () 
	{		
		Debug.Log("InApplovinnnnnnnnnnnnnnnnnn 000000000000000000000000000000000000");
		TELBELOR_PopupInstance.Instance.ShowExitGamePopup();
		Debug.Log("InApplovinnnnnnnnnnnnnnnnnn 111111111111111111111111111111111111");
		AppLovinManager.showInterstitialAd();
		Debug.Log("InApplovinnnnnnnnnnnnnnnnnn 222222222222222222222222222222222222");
    }//oc

    void Update()
    {
        // On Android, Unity reports the back button as Escape; this path shows the popup without
        // an ad.
        if (Input.GetKeyDown(KeyCode.Escape))
		{			
			TELBELOR_PopupInstance.Instance.ShowExitGamePopup();
		}//if

    }//up

	void OnDestroy () 
	{
	}//ondestroy
}//class
