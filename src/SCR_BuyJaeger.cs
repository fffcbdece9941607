/*
 * Buys the jaeger selected on the JBay screen through the store, then refreshes the available
 * jaegers.
 */
using UnityEngine;

public class SCR_BuyJaeger : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick()
	{
		SCR_GetCardOrStore getCardOrStore = SCR_JBayManager.Instance.GetSelectedJaegerObject().GetComponentInChildren<SCR_GetCardOrStore>();
		TELBELOR_GameManager.PlayerType jaeger = getCardOrStore.m_jaegerIndex;
		int storeId = getCardOrStore.m_storeId;
		
		// Clicking on an already unlocked jaeger does nothing.
		if(TELBELOR_GameManager.Instance.IsJaegerUnlocked(jaeger))
		{
		}
		else
		{
			// When the game manager refuses the purchase, the store is never asked.
			if(!TELBELOR_GameManager.Instance.CanBuyJaeger(jaeger))
			{
				return;
			}
			
			// The list refreshes only if a store exists and reports a successful buy.
			if(StoreManager.Instance != null && StoreManager.Instance.BuyItem(storeId))
			{
				SCR_JBayManager.Instance.UpdateAvailableJaegers(true);
			}
		}
	}
	
	void OnDestroy()
	{
		
	}
}
