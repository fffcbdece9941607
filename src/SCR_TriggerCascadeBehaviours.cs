using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Reveals the objects one after another, each `step` seconds after the previous one, every time
/// this component is enabled.
/// </summary>
public class SCR_TriggerCascadeBehaviours : MonoBehaviour
{
	public float 		step;
	public GameObject[] objects;
	
	void Start ()
	{
	}
	
	void Update ()
	{
	}
	
	void OnEnable ()
	{
		// Object i waits step*i seconds. For example, with step 0.2 the third object (i = 2)
		// appears at 0.4 s and the first appears at once.
		for(int i = 0; i < objects.Length; i++)
		{
			StartCoroutine(WaitAndTrigger(step * i, i));
		}
	}
	
	// Use this for waiting any amount of seconds and then enabling GO's
	IEnumerator WaitAndTrigger (float timeStep, int i)
	{
		yield return new WaitForSeconds(timeStep);
		// This only activates objects. Hiding them again before the next enable is left to other
		// code.
		objects[i].SetActive(true);
	}

	void OnDestroy() {
		objects = null;
	}
}
