/*
 * As soon as this object starts, begins loading the "Nova Prime_Ranger_T" scene asynchronously and
 * waits until the load completes.
 */
using UnityEngine; 
using System.Collections;

public class SCR_Loading : MonoBehaviour
{
 	// Use this for initialization
	IEnumerator Start () {
		AsyncOperation async = Application.LoadLevelAsync("Nova Prime_Ranger_T");
		yield return async; 

	}
	 
	void OnDestroy() {
		
	}
}
