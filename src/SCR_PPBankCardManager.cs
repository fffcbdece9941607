/*
 * Writes the price label of every bank card under CardContainerGrid, once on Start and again each
 * time UpdateProductPrice is called. For each direct child it finds the card component anywhere in
 * that child's hierarchy and skips children that have none. A store id of -1 gets "Get Now!".
 * Other ids get the store manager's currency symbol and price, and a label keeps its old text when
 * the product has no details.
 */
using UnityEngine;

public class SCR_PPBankCardManager : MonoBehaviour {
	
	public GameObject CardContainerGrid;
	
	// Use this for initialization
	void Start () {
		for(int i = 0; i < CardContainerGrid.transform.childCount;i++){
			Transform card = CardContainerGrid.transform.GetChild(i);
			Debug.Log ("card container found" + CardContainerGrid.transform.childCount);
					SCR_PPBankItemCard loccentCard = card.gameObject.GetComponentInChildren<SCR_PPBankItemCard>();
					if(loccentCard == null){
						Debug.Log("card is null");
						continue;
					}
					
					
					// Each card child must contain Font_Resize/Label_ItemCost with a UILabel, or
					// this line throws.
					UILabel cardCost = card.Find("Font_Resize/Label_ItemCost").GetComponent<UILabel>();
					// -1 marks the free video card, which plays an ad instead of buying when
					// clicked.
					if(loccentCard.m_storeId == -1){
						cardCost.text = "Get Now!";
					}else{
						
              			StorePurchase.ProductDetail p = StoreManager.Instance.GetProductDetail(loccentCard.m_storeId);
						if (p != null) {
            	  			cardCost.text = p.m_currencySymbol + " " + p.m_price;
						}
					}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Repeats the Start pass so the labels can be refreshed later from the store's current product
	/// details.
	/// </summary>
	public void UpdateProductPrice(){
		for(int i = 0; i < CardContainerGrid.transform.childCount;i++){
			Transform card = CardContainerGrid.transform.GetChild(i);
			Debug.Log ("card container found" + CardContainerGrid.transform.childCount);
					SCR_PPBankItemCard loccentCard = card.gameObject.GetComponentInChildren<SCR_PPBankItemCard>();
					if(loccentCard == null){
						Debug.Log("card is null");
						continue;
					}
					
					
					UILabel cardCost = card.Find("Font_Resize/Label_ItemCost").GetComponent<UILabel>();
					if(loccentCard.m_storeId == -1){
						cardCost.text = "Get Now!";
					}else{
						
              			StorePurchase.ProductDetail p = StoreManager.Instance.GetProductDetail(loccentCard.m_storeId);
						if (p != null) {
            	  			cardCost.text = p.m_currencySymbol + " " + p.m_price;
						}
					}
		}
	}
	
	void OnDestroy () {
		CardContainerGrid = null;
	}
	
}
