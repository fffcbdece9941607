/*
 * Shows the GUI child for half a second each time OnHit is called, then hides it again.
 */
using UnityEngine;
using System.Collections;

public class SCR_GetHit : MonoBehaviour {

	public GameObject guiChild;
	public void OnHit(){
		StartCoroutine(DoHitFx(0.5f));
	}

	IEnumerator DoHitFx(float waitTime){
		guiChild.SetActive(true);
		yield return new WaitForSeconds(waitTime);
		guiChild.SetActive(false);
	}

	void OnDestroy(){
		guiChild = null;
	}
}
