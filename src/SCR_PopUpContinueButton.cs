using UnityEngine;

/// <summary>
/// On click, removes the shown share message, then lets the manager show the next one or close.
/// </summary>
public class SCR_PopUpContinueButton : MonoBehaviour {

	public SCR_PopUpManager manager;

	private void OnClick()
	{
		manager.RemoveCurrentMessage();
		manager.CheckForMessages();
	}

	void OnDestroy () {
		manager = null;
	}
}
