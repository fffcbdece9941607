/*
 * ReactivateChildren turns all children off and then back on. Each step runs in a coroutine after
 * a zero-second wait, so the off step and the on step land on later frames than the call that
 * started them.
 */
using UnityEngine;
using System.Collections;

public class SCR_ReactivateChildren : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ReactivateChildren()
	{
		StartCoroutine(WaitAndDeactivateChildren());
	}
	
	IEnumerator WaitAndActivateChildren()
	{
		yield return new WaitForSeconds(0);
		NGUITools.SetActiveChildren(transform.gameObject, true);
	}
	
	IEnumerator WaitAndDeactivateChildren()
	{
		yield return new WaitForSeconds(0);
		NGUITools.SetActiveChildren(transform.gameObject, false);
		// The reactivate coroutine starts only after the children have been switched off.
		StartCoroutine(WaitAndActivateChildren());
	}
	
	void OnDestroy () {
	}
}
