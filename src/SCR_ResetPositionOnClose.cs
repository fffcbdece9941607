/*
 * On click, resets the target draggable panel's scroll position.
 */
using UnityEngine;

public class SCR_ResetPositionOnClose : MonoBehaviour {

public UIDraggablePanel target;


	void OnClick()
	{
		target.ResetPosition();
	}

	void OnDestroy () {
		target = null;
	}
}
