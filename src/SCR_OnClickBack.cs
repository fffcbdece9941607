/*
 * On click, shows the next tutorial dialog if the game manager says one is due on entering the
 * menu.
 */
using UnityEngine;

public class SCR_OnClickBack : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}

	private void OnClick()
	{
		if(TELBELOR_GameManager.Instance.MustShowTutorialWhenEnteringMenu())
		{
			TELBELOR_GameManager.Instance.ShowNextTutorialDialog();
		}
	}
	
	void OnDestroy () {
	
	}
}
