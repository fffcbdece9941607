/*
 * Button component that keeps an SCR_ItemCardManager reference from the Inspector and clears it in
 * OnDestroy.
 */
using UnityEngine;

public class SCR_JTechProjectilesBtn : MonoBehaviour {
	public SCR_ItemCardManager m_cardManager;
	
    // Use this for initialization
    void Start () {
	
	}

	void OnClick()
	{
		Debug.LogError("Unused script");
    }

    void OnDestroy()
    {
        m_cardManager = null;
    }
}
