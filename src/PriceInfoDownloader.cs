using UnityEngine;

/// <summary>
/// Shop button that asks StoreManager for store prices when none have been loaded yet.
/// </summary>
public class PriceInfoDownloader : MonoBehaviour
{
    private StoreManager m_storeManager = null;

    //Hack to get info from Google Play Billing Service, get back whenever GPBS can provide the data when not connected
    public bool m_isHackForPPB = false;

    void Awake()
    {
        // Looked up by object name, so the store object must be named exactly "StoreManager" and
        // exist when Awake runs; otherwise clicks do nothing.
        GameObject store = GameObject.Find( "StoreManager" );
        if ( store != null )
        {
            m_storeManager = store.GetComponent<StoreManager>();
        }
    }

    void Update()
    {
    }

    void OnClick()
    {
        // With the flag set, no download is tried while the device reports no network; only the
        // NotReachable test decides this.
        if ( m_isHackForPPB && Application.internetReachability == NetworkReachability.NotReachable && Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork && Application.internetReachability != NetworkReachability.ReachableViaCarrierDataNetwork )
        {
            return;
        }

        // Only attempt price info download if calling OnClick for PP BANK,
		// and only if we don't already have some info.
        if ( m_storeManager != null && m_storeManager.ProductDetailList == null )
        {
            // Billing is re-initialised first when it was reported unsupported, so the price
            // request has a chance to succeed.
            if ( StorePurchase.Instance != null && StorePurchase.m_isbillingSupported == false )
            {
                StorePurchase.Instance.ReInitialize();
            }
            Debug.Log("***** PP BANK");

            m_storeManager.TryDownloadPriceInfo();
        }
    }

    void OnDestroy()
    {
        // Drops the reference so the destroyed button no longer points at the store component.
        m_storeManager = null;
    }
}
