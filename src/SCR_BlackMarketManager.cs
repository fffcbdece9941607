/*
 * On entering the black market, this shows the next tutorial dialog when one is due. It hides the
 * top buttons in single-level mode and shows them in every other mode.
 */
using UnityEngine;

public class SCR_BlackMarketManager : MonoBehaviour {

	public GameObject hideTopButtons;
	// Use this for initialization
	void Start () {
		
	    // Manage tutorial
	    if ( TELBELOR_GameManager.Instance.MustShowTutorialWhenEnteringMenu() == true )
	    {
			TELBELOR_GameManager.Instance.ShowNextTutorialDialog();
	    }
		
		if (TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.SingleLevelMode)
        {
			hideTopButtons.SetActive(false);
		}else{
			hideTopButtons.SetActive(true);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnDestroy()
	{ 
		hideTopButtons = null; 
	}
}
