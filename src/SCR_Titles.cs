/*
 * Scales this object to 170 on every axis with a bounce ease over half a second, then calls
 * ShowButtons on the botones object.
 */
using UnityEngine;

public class SCR_Titles : MonoBehaviour {

	public GameObject botones;

	void ShowTitles() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 170, "y", 170, "z", 170, "time", 0.5, "easetype", "easeInBounce", "onComplete", "ShowButtons", "onCompleteTarget", botones));
	}

	void OnDestroy() {
		botones = null;
	}	
}
