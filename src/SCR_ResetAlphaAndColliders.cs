/*
 * On click, unless game input is blocked, re-enables the collider and sets the TweenAlpha alpha to
 * 1 on each listed object, and logs a warning for each empty slot.
 */
using UnityEngine;

public class SCR_ResetAlphaAndColliders : MonoBehaviour {
	
	public GameObject[] objectList;
	
	void OnClick()
	{
    if( TELBELOR_GameManager.Instance.IsInputBlocked()) return ;

		for(int i=0; i < objectList.Length; i++)
		{
			if(objectList[i] != null)
			{	      		
				objectList[i].collider.enabled = true;
				objectList[i].GetComponent<TweenAlpha>().alpha = 1;
			}
			else
			{
				Debug.LogWarning("Missing references in array");
			}
		}
	}
	
	
	
	void OnDestroy () {
		objectList = null;
	}
}
