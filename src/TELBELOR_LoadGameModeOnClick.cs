/*
 * On click, shows the loading logo, hides this scene's root and starts the game mode chosen in the
 * game manager; a deploy event is reported only for survival mode.
 */
using UnityEngine;

public class TELBELOR_LoadGameModeOnClick : MonoBehaviour
{
	public GameObject loadingLogo;
	public GameObject thisScene;
	
	void OnClick()
	{	loadingLogo.SetActive(true);
		thisScene.SetActive(false);

		TELBELOR_GameManager.Instance.StartSelectedGameMode();

	if ((RalletecMobileAnalyticsManager.getInstance()!= null)&& (TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.SurvivalMode))
	{
		RalletecMobileAnalyticsManager.getInstance().SendEvent( "Survival_Map","Deploy",null,null,null );
	}
			
	}
	
	void Update()
	{
	}
	
	void OnDestroy()
	{
		loadingLogo = null;
		thisScene = null;
	}
	
}
