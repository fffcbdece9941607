/*
 * Passes a click on to the linked manager's selection method.
 */
using UnityEngine;

public class SCR_SelectJaeger : MonoBehaviour {

	public SCR_JBayManager manager;

	void OnClick() {
		manager.setSelectedJaeger();
	}

	void OnDestroy()
	{
		manager = null;
	}
}
