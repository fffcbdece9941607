/*
 * Flips a card on click. The collider is disabled while item turns 180 degrees on y over timeFlip.
 * Halfway through, the visible face changes and itemShow and itemHide are exchanged, so the next
 * click flips back. iTween calls RestartCollider on completion.
 */
using UnityEngine;
using System.Collections;

public class SCR_FlipJaegerBuyCard : MonoBehaviour 
{
	public GameObject item;
	public float timeFlip;
	public GameObject itemShow;
	public GameObject itemHide;

	IEnumerator OnClick()
	{
		collider.enabled = false;
		iTween.RotateAdd(item, iTween.Hash("y",180, "time", timeFlip, "easetype", "linear", "onComplete", "RestartCollider", "onCompleteTarget", gameObject));
		
		yield return new WaitForSeconds(timeFlip/2);
		
		NGUITools.SetActive(itemHide, false);
		NGUITools.SetActive(itemShow, true);
		
		GameObject temp = itemHide;
		itemHide = itemShow;
		itemShow = temp;
	}
	
	void RestartCollider()
	{
		collider.enabled = true;
	}

	void OnDestroy()
	{
		item = null;
		itemShow = null;
		itemHide = null;
	}
}
