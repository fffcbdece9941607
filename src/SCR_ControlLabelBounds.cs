/*
 * Each time the object is enabled, it stacks the labels vertically after a short delay. Each label
 * after the first moves to the vertical centre of the previous label's bounds, plus a fixed
 * offset.
 */
using UnityEngine;
using System.Collections;

public class SCR_ControlLabelBounds : MonoBehaviour {
	public GameObject[] dominantLabels;
	public float deltaFix;
	
	Bounds bounds;
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable(){
		StartCoroutine("WaitThisAndOrder");
	}

	IEnumerator WaitThisAndOrder(){
		
		yield return new WaitForSeconds(.02f);  // this makes it wait 2/100ths or 1/50th of a second. 
		int i = 0;
		// Pairs are walked in array order, so label i+1 uses the position already set for label i;
		// zero or one label moves nothing.
		while (i < dominantLabels.Length-1){
			bounds = NGUIMath.CalculateAbsoluteWidgetBounds(dominantLabels[i].transform);
			dominantLabels[i+1].transform.position = new Vector3(dominantLabels[i+1].transform.position.x, bounds.center.y+deltaFix,dominantLabels[i+1].transform.position.z);
			i++;
		}
	}
	
	void OnDestroy()
	{ 
		dominantLabels = null; 
	}
}
