/*
 * One card in the bank store. A normal card buys its store product, and a card with store id -1
 * plays a rewarded video. Awake takes the Android store id. Start fills the title and description
 * from the product quantity and localized text, then Initilize reads an ad order from the item
 * shop's "ad_waterfall" entry into a static array, falls back to the default order, and looks up
 * the ad handler object. On click with a network connection, ShowAdForGold walks the default order
 * and stops at the first provider that reports shown.
 */
using UnityEngine;

public class SCR_PPBankItemCard : MonoBehaviour {
	private const string KEY_SERVER_AD_WATERFALL = "ad_waterfall";
	/// <summary>
	/// Holds applovin then adcolony. It is the fallback when the server entry gives nothing, and it
	/// is also the list ShowAdForGold walks.
	/// </summary>
	private static string[] defaultAdSeq = {"applovin", "adcolony"};
	/// <summary>
	/// Static, so all cards share it and the last card to run Initilize sets it.
	/// </summary>
	private static string[] serverAdSeq;
	private const string GOLD = "realgold";
	private const string APP_LOVIN = "applovin";
	private const string AD_COLONY = "adcolony";
	/// <summary>
	/// Static. It is set only when a scene object named AdColonyHandler exists and has that
	/// component, and is null otherwise.
	/// </summary>
	private static AdColonyHandler m_adColony = null;

	public int m_iosStoreId;
	public int m_androidStoreId;
	public int m_amazonStoreId;
	
	private string rewardItem = GOLD;
	
	public UILabel m_title;
	public UILabel m_description;

	/// <summary>
	/// Hidden from the inspector because Awake overwrites it from m_androidStoreId.
	/// </summary>
	[HideInInspector]
	public int m_storeId;
	
	
	public static int adShowedForGold;
	
	
	void Awake()
	{	
		// Uses the Android id on every platform. The iOS and Amazon ids are not read in this
		// class.
		m_storeId = m_androidStoreId;
	}
	
	// Use this for initialization
	void Start () {
	
		// The quantity feeds both the "RewardMoney N" title and the formatted description. For the
		// free card, both texts are then replaced.
		int quantity = StoreManager.Instance.GetQuantity(m_storeId);
		string amount = string.Format("{0} {1}",Localization.instance.Get("RewardMoney"), quantity.ToString());
		
		m_description.text = string.Format(Localization.instance.Get("BMarket_PPB_Description"),quantity.ToString());
		
		if(m_storeId == -1)
		{
			amount = "FREE PP$";	
		
			m_description.text = "Watch The Video";
		}
		
		m_title.text = amount;

		Debug.Log("Waterfallllllllllllllll before initialize");
		Initilize ();

		Debug.Log("Waterfallllllllllllllll After initialize");
	}

	public void Initilize()
		{
		Debug.Log("Initilize() 1111111111111111111 ");
			ItemShop.ItemCollection itemCollection = ItemShop.ItemShopManager.GetAllItems();
		Debug.Log("Initilize() 2222222222222222222222222 ");
				// The entry's Discount value, as a string, holds the order separated by commas.
				// For example "AppLovin,AdColony" becomes ["applovin","adcolony"]. Names are not
				// trimmed, so a space after a comma stays part of the next name.
				string objAdSeq = itemCollection.GetItem (KEY_SERVER_AD_WATERFALL).Discount.ToString () ;
				if (objAdSeq != null) {
						string[] stringSeq = objAdSeq.Split (',');
						serverAdSeq = System.Array.ConvertAll (stringSeq, x => x.ToLower ());
				}
				Debug.Log ("Server Ad Reward Waterfall: " + objAdSeq);
		if (serverAdSeq != null) {
						Debug.Log ("Initilize() 3333333333333333333333 ");
						foreach (string s in serverAdSeq) {
								Debug.Log (s);
						}
				}
		// An empty or missing server order falls back to the default sequence.
		if (serverAdSeq == null || serverAdSeq.Length <= 0) 
		{
			Debug.Log("Initilize() 4444444444444444444444444444 ");
			serverAdSeq = defaultAdSeq;
		}

		InitAdColony();

		Debug.Log("Initilize() 55555555555555555555 ");
	}
	public void ShowAdForGold ()
		{
		
		Debug.Log("Waterfallllllllllllllll ShowAdForGoldddddddddddddddddd11111111111111111111111111 ");
		Debug.Log("Waterfallllllllllllllll Goldddddddddddddddd = " +GOLD);
		Debug.Log("Waterfallllllllllllllll serverAdSeqqqqqqq = " + defaultAdSeq.Length + rewardItem);
		
		rewardItem = GOLD;
		Debug.Log("Waterfallllllllllllllll rewardItem $$$$$$$$$$$$$$$$ = " +rewardItem);
		
		// Each provider is tried in turn until one returns true. Both show methods return false,
		// so the loop reaches every entry.
		for (int i = 0; i < defaultAdSeq.Length; i++) {
			if (ShowSelectedAd (defaultAdSeq[i])) {
				Debug.Log("Waterfallllllllllllllll ShowAdForGoldddddddddddddddddd22222222222222222222222222222 ");
				return;
			}
		}
		Debug.Log("Waterfallllllllllllllll ShowAdForGoldddddddddddddddddd33333333333333333333333333333333333 ");

		Debug.Log("Waterfallllllllllllllll ShowAdForGoldddddddddddddddddd4444444444444444444444444444444444 ");
	}

	/// <summary>
	/// Names must exactly match the lowercase constants. Any other name returns false, and the loop
	/// moves on to the next entry.
	/// </summary>
	private bool ShowSelectedAd(string server){
		Debug.Log ("Waterfallllllllllllllll ShowSelectedAd");
		switch (server) {
			case APP_LOVIN:
				if (ShowAppLovinAd()) {
						Debug.Log ("Waterfallllllllllllllll ShowSelectedAd = APP_LOVINnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnn");
						return true;
				}
				break;
			case AD_COLONY:
				if (ShowAdColonyAd()) {
						Debug.Log ("Waterfallllllllllllllll ShowSelectedAd = AD_COLONYyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyy");
						return true;
				}
				break;
		}
		return false;
	}

	private bool ShowAppLovinAd () {
				Debug.Log ("Waterfallllllllllllllll ShowAppLovinAd()");
		Debug.Log ("Waterfallllllllllllllll rewardItem aaaaaaaa = " +rewardItem);
		
				Debug.Log ("Showing AppLovin Ads For Gold");
		
				// Starts the rewarded ad and still returns false.
				AppLovinManager.showRewardedInterstitialAd ();
		
				return false;
		}

	private bool ShowAdColonyAd () {
		Debug.Log ("Waterfallllllllllllllll ShowAdColonyAd()1111111111111111111111");
				// Checks the first configured zone id, trimmed. If no video is available there, it
				// shows the video-fail popup instead.
				if (AdColony.IsV4VCAvailable (TELBELOR_GameManager.Instance.AdColontZoneIds [0].Trim ())) {
						Debug.Log ("Waterfallllllllllllllll ShowAdColonyAd()22222222222222222222222");
						AdColony.ShowV4VC (true);
					} else {
						Debug.Log ("Waterfallllllllllllllll ShowAdColonyAd()33333333333333333333333333333333");
						TELBELOR_PopupInstance.Instance.ShowVideoFailPopup();
					}
				Debug.Log ("Waterfallllllllllllllll rewardItem bbbbbbbbbbbbbb = " +rewardItem);
				Debug.Log ("Waterfallllllllllllllll ShowAdColonyAd()44444444444444444444444444444444444");
		return false;
		}

	private static void InitAdColony() {
		Debug.Log ("Waterfallllllllllllllll InitAdColony1111111111111111111111111111");
		GameObject adColonyObject = GameObject.Find ("AdColonyHandler");
		Debug.Log ("Waterfallllllllllllllll InitAdColony22222222222222222222222222222222 = " +adColonyObject);
		Debug.Log ("Waterfallllllllllllllll InitAdColony33333333333333333333333333333333333 = " +adColonyObject);
		if (adColonyObject != null) {
			Debug.Log ("Waterfallllllllllllllll InitAdColony44444444444444444444444444444444");
						m_adColony = adColonyObject.GetComponent<AdColonyHandler>();
						Debug.Log ("Waterfallllllllllllllll InitAdColony55555555555555555555555555555555555");
				}
		Debug.Log ("Waterfallllllllllllllll InitAdColony66666666666666666666666666666666666666666 = " +adColonyObject);
		}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		if(m_storeId == -1){
			bool connected = true;
			// True only when reachability is NotReachable, since the other two comparisons then
			// always hold. On Wi-Fi, for example, the value is ReachableViaLocalAreaNetwork, so
			// connected stays true.
			if (Application.internetReachability == NetworkReachability.NotReachable && Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork && Application.internetReachability != NetworkReachability.ReachableViaCarrierDataNetwork)
                          {
					connected = false;
		  	}
		  		if(connected){
					Debug.Log("Waterfallllllllllllllll ShowAdForGold beforeeeeeeeeeeee");
					ShowAdForGold ();
					Debug.Log("Waterfallllllllllllllll ShowAdForGold afterrrrrrrrrrrrrr");
		  	}else{
					TELBELOR_PopupInstance.Instance.ShowConnectionErrorPopup();
		  	}

			return;
		}else{
			// A paid card hands its store id to the store manager to buy.
			StoreManager.Instance.PurchaseItem(m_storeId);
		}
	}
	

	void OnDestroy () {
		
	}


}
