/*
 * On click, turns off its own collider and sends a main-menu analytics event if the analytics
 * manager exists. It then shows the loading screen and starts an async load of the shatterdome
 * scene in single-level mode, with the black-market flag set on the game manager.
 */
using UnityEngine; 
using System.Collections;

public class SCR_LoadSceneWithBlackMarket : MonoBehaviour
{
    public GameObject m_loadingScreen;
    
    void Start()
    {		
        		
    }

    IEnumerator LoadAsync()
    {
        
        TELBELOR_GameManager.Instance.SetGameMode(TELBELOR_GameManager.GameModeType.SingleLevelMode);
	   
        
        AsyncOperation async = Application.LoadLevelAsync("shatterdome");			
							
        // Set in the same frame the load starts, so the flag is in place before the new scene's
        // scripts read it.
        TELBELOR_GameManager.Instance.m_goToBlackMarket = true;
			
        yield return async;
        
    }
	
	void OnClick(){

        //To avoid multiple clicks
        gameObject.collider.enabled = false;
        
			
		if (ZapakMobileAnalyticsManager.getInstance() != null){
         	ZapakMobileAnalyticsManager.getInstance().SendEvent("Main_Menu", "BlackMarket", null, null, null);
		}
		
        m_loadingScreen.SetActive(true);
		StartCoroutine (LoadAsync ());

    }
    
    void OnDestroy() {
        m_loadingScreen = null;
    }
}
