/*
 * Sets up one skin-colour button. It shows the button's texture, then fills in its label. A skin
 * that is neither default nor unlocked gets a store price; any other skin gets the localized equip
 * text. Finally, the key of the name label is replaced.
 */
using UnityEngine;

public class SCR_ApplyCustomColor : MonoBehaviour
{
	public string m_skinNameKey;
	
	public TELBELOR_GameManager.PlayerType m_Jaeger;
	
	public bool m_IsDefault;
	
	public Texture m_buttonTexture;
	
	public int m_AndroidId;
	public int m_IPhoneId;
	public int m_AmazonId;
	
	[HideInInspector]
    	public int m_storeId;
	
	void Awake()
	{
		// The store id is always taken from the Android id; the iPhone and Amazon ids are not read
		// here.
		m_storeId = m_AndroidId;
	}
	
	// Use this for initialization
	void Start ()
	{
		UITexture textureNGUI = GetComponentInChildren<UITexture>();
		textureNGUI.mainTexture = m_buttonTexture;
		UILabel labelNGUI = GetComponentInChildren<UILabel>();
		
		// The store id doubles as the skin enum value for the unlock check.
		bool isUnlocked = TELBELOR_GameManager.Instance.m_playerProfile.IsColorUnlocked((JaegerSkins.EType)m_storeId);
		Debug.Log("Is unloacked : "+isUnlocked);
		if(!m_IsDefault && !isUnlocked)
		{
			// With no store manager, a locked skin's label keeps whatever text it already had.
			if(StoreManager.Instance != null)
			{
				BaseItem item = StoreManager.Instance.GetItemDescription(m_storeId);
				
				if(item != null)
				{
					labelNGUI.text = "PP$ "+item.Price;
				}
				else
				{
					// A missing item description gives a placeholder instead of a price.
					labelNGUI.text = "----";
				}
			}
		}
		else
		{
			labelNGUI.text = Localization.instance.Get("JTech_But_Equip");
		}
		
		if(string.Empty!=m_skinNameKey)
		{
			foreach(Transform child in transform)
			{
				// Only children named exactly Font_Resize have their localize key replaced and
				// re-localized.
				if(child.name=="Font_Resize")
				{
					UILocalize localize =(child.gameObject).GetComponentInChildren<UILocalize>();
	    				if(null != localize)
					{
						localize.key = m_skinNameKey;
						localize.Localize();
					}
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnDestroy()
	{ 
		m_buttonTexture = null;
	}
}
