/*
 * Flips a store item on click. The collider is disabled while item turns 180 degrees over
 * timeFlip, and halfway through itemHide is hidden and itemShow shown. The faces are never
 * exchanged. OnEnable makes the item clickable again, and ResetRotation returns it to its
 * unrotated pose with itemShow visible.
 */
using UnityEngine;
using System.Collections;

public class SCR_FlipStoreItem : MonoBehaviour 
{
	public GameObject item;
	public float timeFlip;
	public GameObject itemShow;
	public GameObject itemHide;
	
	void OnEnable()
	{
		collider.enabled = true;
	}
	
	IEnumerator OnClick()
	{
		collider.enabled = false;
		iTween.RotateAdd(item, iTween.Hash("y",180, "time", timeFlip, "easetype", "linear", "onComplete", "RestartCollider", "onCompleteTarget", itemShow));
		
		yield return new WaitForSeconds(timeFlip/2);
		
		NGUITools.SetActive(itemHide, false);
		NGUITools.SetActive(itemShow, true);
	}
	
	void RestartCollider()
	{
		collider.enabled = true;
	}

	public void ResetRotation()
	{
		item.transform.localRotation = Quaternion.identity;
		NGUITools.SetActive(itemHide, false);
		NGUITools.SetActive(itemShow, true);
	}

	void OnDestroy()
	{
		item = null;
		itemShow = null;
		itemHide = null;
	}
}
