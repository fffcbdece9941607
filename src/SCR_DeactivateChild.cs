/*
 * Deactivates every child of guiChild at start, without changing guiChild itself.
 */
using UnityEngine;

public class SCR_DeactivateChild : MonoBehaviour {

	public GameObject guiChild;

	// Use this for initialization
	void Start () 
	{
		NGUITools.SetActiveChildren(guiChild, false);
	}

	void OnDestroy()
	{
		guiChild = null;
	}
}
