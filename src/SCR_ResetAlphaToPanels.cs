/*
 * On click, sets the TweenAlpha alpha of each listed panel to 1, and logs a warning with this
 * object's name for any empty slot.
 */
using UnityEngine;

public class SCR_ResetAlphaToPanels : MonoBehaviour {
	
	public GameObject[] panels;
	
	// Use this for initialization
	void Start () {
	
	}
	
	private void OnClick()
	{
		for(int i=0; i < panels.Length; i++){
			
			if(panels.Length == 0 ){  
				Debug.Log("There are no panels to change alpha to."); 
				break;  
			}
    		if(panels[i] != null)
			{	      		
        		panels[i].GetComponent<TweenAlpha>().alpha = 1;
			}
			else
			{
				Debug.LogWarning("Missing reference: " + gameObject.name);
			}
		}
	}
	
	void OnDestroy () {
		panels = null;
	}
}
