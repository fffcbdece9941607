/*
 * Holds a reset-profile button reference and releases it on destroy; it does nothing else.
 */
using UnityEngine;

public class SCR_StatsButtonHandler : MonoBehaviour {
	
	public GameObject resetProfileButton;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnDestroy () {
		resetProfileButton = null;
	}
}
