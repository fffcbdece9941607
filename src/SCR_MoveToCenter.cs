/*
 * On start, tweens this object to y = 0, then calls ShowTitles on nextObj when the tween
 * completes.
 */
using UnityEngine;

public class SCR_MoveToCenter : MonoBehaviour {
	
	public GameObject nextObj;
	
	// Use this for initialization
	void Start () {
		iTween.MoveTo(gameObject, iTween.Hash("y",0,"onComplete","ShowTitles","onCompleteTarget",nextObj));
	}
	
	void OnDestroy () {
		nextObj = null;
	}
}
