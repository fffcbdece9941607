using UnityEngine;

/// <summary>
/// Survives scene loads, so the Flurry session spans the whole run and opens or closes with enable
/// and disable.
/// </summary>
public class FlurryHandler : MonoBehaviour {
	
	public string m_apiKeyIOS;
	public string m_apiKeyAndroid;
	public string m_apiKeyAmazon;

// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Awake()
	{
		DontDestroyOnLoad(this);
	}
	
	void OnEnable()
	{
		Debug.Log("Starting Flurry");
		// Only the Android key is used; the iOS and Amazon keys are never read here.
		FlurryAndroid.onStartSession(m_apiKeyAndroid, false, false);
	}
	
	void OnDisable()
	{
		FlurryAndroid.onEndSession();
	}
	
	void OnDestroy()
	{
		
	}
}
