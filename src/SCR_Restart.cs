/*
 * On click, starts loading the scene at build index 2 in the background and sets the time scale
 * back to 1.
 */
using UnityEngine;

public class SCR_Restart : MonoBehaviour {
	
	private void OnClick()
	{
		Application.LoadLevelAsync(2);
	  
	  // Needed because pausing sets the time scale to 0.
	  Time.timeScale = 1.0f;
	}

	void OnDestroy () {
	}
}
