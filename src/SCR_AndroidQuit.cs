/*
 * Turns on every child of the assigned GUI object when the scene starts.
 */
using UnityEngine;

public class SCR_AndroidQuit : MonoBehaviour {

	public GameObject guiChild;

	// Use this for initialization
	void Start () {
		NGUITools.SetActiveChildren(guiChild, true);
	}
	
	void OnDestroy()
	{ 
		guiChild = null;
	}
}
