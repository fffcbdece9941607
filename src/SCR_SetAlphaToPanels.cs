/*
 * On click, sets the alpha of every listed panel's TweenAlpha to one shared value.
 */
using UnityEngine;

public class SCR_SetAlphaToPanels : MonoBehaviour {
	
	public GameObject[] panels;
	public float alphaAmount;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnClick(){
		for (int i= 0; i < panels.Length; i ++){
			if (panels.Length == 0){
				Debug.Log ("There are no panels to change alpha to.");
				break;
			}
			// Each panel needs a TweenAlpha component.
			panels[i].GetComponent<TweenAlpha>().alpha = alphaAmount;
		}
	}
	
	void OnDestroy()
	{
		panels = null;
	}
}
