/*
 * Holds links to the bay manager and item card manager, cleared on destroy.
 */
using UnityEngine;

public class SCR_JBayMeleeBtn : MonoBehaviour
{
	public SCR_JBayManager manager;
	public SCR_ItemCardManager cardManager;
	
	void OnClick()
	{
	}

	void OnDestroy()
	{
		manager = null;
		cardManager = null;
	}
}
