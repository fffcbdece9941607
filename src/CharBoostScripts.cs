/*
 * Starts the ChartBoostAndroid plugin once per run and logs what it reports back. Awake marks the
 * first instance to survive scene loads, adds a ChartBoostAndroidManager component, then calls
 * init and onStart with the Android id and signature. OnEnable hooks nine handlers to
 * ChartBoostAndroidManager's static events and requests an interstitial for "main_menu", and
 * OnDisable unhooks the same nine. Each handler only writes to the log.
 */
using UnityEngine;

public class CharBoostScripts : MonoBehaviour
{
	public string m_androidAppId;
	public string m_androidAppSignature;
	
	public string m_iosAppId;
	public string m_iosAppSignature;
	
	public string m_amazonAppId;
	public string m_amazonAppSignature;
	
	/// <summary>
	/// Static, so every instance in every later scene reads the same flag, and nothing shown here
	/// sets it back to false.
	/// </summary>
	public static bool m_initialized = false;

	private void Awake()
	{
		// A scene loaded again brings a second copy; the first one stays and the copy goes.
		if(m_initialized)
		{
			Destroy(gameObject);
			return;
		}
		Debug.Log("Initializing ChartBoost");
		// We never want any ChartBoost game objects to be destroyed.
		DontDestroyOnLoad(this);
            
		// Used to receive messages from the plugin
		gameObject.AddComponent("ChartBoostAndroidManager");
            
		ChartBoostAndroid.init(m_androidAppId, m_androidAppSignature);
		ChartBoostAndroid.onStart();
		
		// Set only after init and onStart have returned, so any copy that arrives later is
		// destroyed instead of starting the plugin a second time.
		m_initialized = true;
	}
	
	
	/// <summary>
	/// Unity runs Awake before OnEnable, so the cache request comes after init. Each += here must
	/// have a matching -= in OnDisable, because a static event keeps a reference to this instance
	/// until the handler is removed.
	/// </summary>
	private void OnEnable()
	{
	    ChartBoostAndroidManager.didFailToLoadInterstitialEvent += didFailToLoadInterstitialEvent;
		ChartBoostAndroidManager.didCacheInterstitialEvent += didCacheInterstitialEvent;
		ChartBoostAndroidManager.didFailToLoadMoreAppsEvent += didFailToLoadMoreAppsEvent;
		ChartBoostAndroidManager.didFinishMoreAppsEvent += didFinishMoreAppsEvent;
		ChartBoostAndroidManager.didCacheMoreAppsEvent += didCacheMoreAppsEvent;
		
		ChartBoostAndroidManager.didFinishInterstitialEvent += didFinishInterstitialEvent;
		ChartBoostAndroidManager.didCloseMoreAppsEvent += didCloseMoreAppsEvent;
		ChartBoostAndroidManager.didShowInterstitialEvent += didShowInterstitialEvent;
		ChartBoostAndroidManager.didShowMoreAppsEvent += didShowMoreAppsEvent;
		ChartBoostAndroid.cacheInterstitial("main_menu");
	}
	
	
	private void OnDisable()
	{
	    ChartBoostAndroidManager.didFailToLoadInterstitialEvent -= didFailToLoadInterstitialEvent;
		ChartBoostAndroidManager.didCacheInterstitialEvent -= didCacheInterstitialEvent;
		ChartBoostAndroidManager.didFailToLoadMoreAppsEvent -= didFailToLoadMoreAppsEvent;
		ChartBoostAndroidManager.didFinishMoreAppsEvent -= didFinishMoreAppsEvent;
		ChartBoostAndroidManager.didCacheMoreAppsEvent -= didCacheMoreAppsEvent;		
		
		ChartBoostAndroidManager.didFinishInterstitialEvent -= didFinishInterstitialEvent;
		ChartBoostAndroidManager.didCloseMoreAppsEvent -= didCloseMoreAppsEvent;
		ChartBoostAndroidManager.didShowInterstitialEvent -= didShowInterstitialEvent;
		ChartBoostAndroidManager.didShowMoreAppsEvent -= didShowMoreAppsEvent;
	}

	private void didFailToLoadMoreAppsEvent()
	{
		Debug.Log("didFailToLoadMoreAppsEvent");
	}
	
	void didCacheInterstitialEvent( string location )
	{
		Debug.Log("didCacheInterstitialEvent: " + location);
	}

	private void didCacheMoreAppsEvent()
	{
		Debug.Log("didCacheMoreAppsEvent");
	}
	
	private void didFinishMoreAppsEvent(string param)
	{
		Debug.Log("didFinishMoreAppsEvent: " + param);
	}
	
	private void didFailToLoadInterstitialEvent(string location)
	{
		Debug.Log("didFailToLoadInterstitialEvent: " + location);
	}

	private void didFinishInterstitialEvent(string param)
	{
		Debug.Log("didFinishInterstitialEvent: " + param);
	}
	
	private void didCloseMoreAppsEvent()
	{
		Debug.Log("didCloseMoreAppsEvent");
	}
	
	private void didShowInterstitialEvent(string location)
	{
		Debug.Log("didShowInterstitialEvent: " + location );
	}
	
	private void didShowMoreAppsEvent()
	{
		Debug.Log("didShowMoreAppsEvent");
	}

    void OnDestroy()
    {
    }
}
