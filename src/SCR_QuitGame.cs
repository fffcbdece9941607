using UnityEngine;

public class SCR_QuitGame : MonoBehaviour {

	// QUits the game
	private void OnClick()
	{
		// Application.Quit does nothing in the editor.
		Application.Quit();
	}

	void OnDestroy () {
	}
}
