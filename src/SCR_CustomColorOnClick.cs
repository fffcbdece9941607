/*
 * Handles a click on a custom color button. If the color in m_colorInfo is unlocked, is the
 * default, or is bought through the store, its id is written into the player profile's equipped
 * skin slot for that jaeger. An equip event then goes to the analytics manager, the texture is
 * applied through the color manager and the button is relabelled. The profile is saved on every
 * click, even when nothing was equipped.
 */
using UnityEngine;

public class SCR_CustomColorOnClick : MonoBehaviour 
{
	public SCR_ApplyCustomColor m_colorInfo;

	// Use this for initialization
	void Start () 
	{
	
	}

	void OnClick()
	{
		// The store id is cast straight to the skin enum, so store ids and skin enum values must
		// share one numbering.
		bool hasItem = TELBELOR_GameManager.Instance.m_playerProfile.IsColorUnlocked((JaegerSkins.EType)m_colorInfo.m_storeId);

		if(m_colorInfo.m_IsDefault == false && (hasItem == false) && (StoreManager.Instance != null))
		{
			// Is Store Available 
			hasItem = StoreManager.Instance.BuyItem(m_colorInfo.m_storeId);
		}

		if(hasItem || m_colorInfo.m_IsDefault == true)
		{
			// Set color now.
			if(m_colorInfo.m_IsDefault == true)
			{
				// Select the default color.
				TELBELOR_GameManager.Instance.m_playerProfile.jaegersSkinsEquipped[(int)m_colorInfo.m_Jaeger] = 0;
			}
			else
			{
				TELBELOR_GameManager.Instance.m_playerProfile.jaegersSkinsEquipped[(int)m_colorInfo.m_Jaeger] = m_colorInfo.m_storeId;
			}


			// Send Analytics Skin Equipped
			if(RalletecMobileAnalyticsManager.getInstance() != null)
			{
				if(TELBELOR_GameManager.Instance.m_playerProfile.jaegersSkinsEquipped[(int)m_colorInfo.m_Jaeger] == 0)
				{
					string label = string.Format("Skin_{0}_default_equip", m_colorInfo.m_Jaeger.ToString());
					RalletecMobileAnalyticsManager.getInstance().SendEvent("equip_custom", label, null, null, null);
				}
				else
				{
					int skinNumber = JaegerSkins.GetSkinNumberInJaeger(TELBELOR_GameManager.Instance.m_playerProfile.jaegersSkinsEquipped[(int)m_colorInfo.m_Jaeger]);
					string label = string.Format("Skin_{0}_custom{1}_equip", m_colorInfo.m_Jaeger.ToString(), skinNumber.ToString());
					RalletecMobileAnalyticsManager.getInstance().SendEvent("equip_custom", label, null, null, null);
				}
			}

			Debug.Log("Nuttom clicked" + m_colorInfo.m_storeId + "  " + m_colorInfo.m_Jaeger); SCR_JBayManager.Instance.ApplyCustomColor((int)m_colorInfo.m_Jaeger, TELBELOR_GameManager.Instance.GetSelectedTextureForJaeger(m_colorInfo.m_Jaeger));
		
			// Requires a UILocalize among this object's children.
			UILocalize localizeText = GetComponentInChildren<UILocalize>();
			localizeText.key = "JTech_But_Equip";
			localizeText.Localize ();
		}

		// Save profile data.
		TELBELOR_GameManager.Instance.m_playerProfile.UpdateData();
		TELBELOR_GameManager.Instance.m_playerProfile.SaveProfileData(false);
	}

	void OnDestroy()
	{
		m_colorInfo = null;
	}
}
