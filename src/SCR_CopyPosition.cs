/*
 * Snaps this object to the target's world position once, at start.
 */
using UnityEngine;

public class SCR_CopyPosition : MonoBehaviour {
	
	public GameObject target;
	
	// Use this for initialization
	void Start () {
		transform.position = target.transform.position;
	}
	
	void OnDestroy()
	{ 
		target = null; 
	}
}
