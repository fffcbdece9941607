/*
 * Shows either a locked message or a store price on a purchase banner, depending on whether the
 * game manager allows buying the configured player type. Awake picks the store id, Start marks the
 * component as started and fills the banner, and later calls to UpdatePurchaseBanner refresh it.
 */
using UnityEngine;

public class SCR_GetCardOrStore : MonoBehaviour {

	public int m_disaplayIndex = -1;
	public SCR_JBayManager manager;
	public GameObject m_purchaseBanner;
	public int m_AndroidId, m_IPhoneId, m_AmazonId;
	public TELBELOR_GameManager.PlayerType m_jaegerIndex;
	[HideInInspector]
	public int m_storeId;
	bool m_started = false;

	void Awake () {
		// The store id is taken from the Android id here, before Start reads it to look up the
		// price.
		m_storeId = m_AndroidId;
		m_started = false;
	}

	//********************************************************************************************************
	//	Inits purchase banner
	//********************************************************************************************************
	void Start () {
		m_started = true;
		UpdatePurchaseBanner();
	}
	
	//********************************************************************************************************
	//	Inits purchase banner state
	//********************************************************************************************************
	public void UpdatePurchaseBanner(){
	
		// Calls made before Start returns do nothing, so the banner is first filled by Start.
		if(!m_started) return;

		if(m_purchaseBanner != null){
			Transform banner = m_purchaseBanner.transform.Find("PP$Banner");
			UILabel textLabel = banner.GetComponentInChildren<UILabel>();
			
			if(textLabel != null){
				if(!TELBELOR_GameManager.Instance.CanBuyJaeger(m_jaegerIndex))
				{
					textLabel.text = Localization.instance.Get("JTech_Lab_Locked");;
				}
				else if(	StoreManager.Instance != null){
					textLabel.text = "PP$ "+StoreManager.Instance.GetItemDescription(m_storeId).Price;
				}
			}
		}
	}
	
	void OnDestroy(){
		manager = null;
		m_purchaseBanner = null;
	}
}
