/*
 * Passes the inspector-set public key to GooglePlayDownloader in Awake, then initializes it.
 */
using UnityEngine;

public class GoogleDownloaderInit : MonoBehaviour {

	public string m_publicKey = string.Empty;
	
	void Awake()
	{
		GooglePlayDownloader.PublicKey = m_publicKey;
		GooglePlayDownloader.Initialize();
	}
	
	void OnDestroy()
	{
		m_publicKey = null;
	}
}
