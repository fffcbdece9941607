using UnityEngine;

/// <summary>
/// Used by popups,
/// </summary>
public class TELBELOR_ClosePopup : MonoBehaviour 
{
    public GameObject m_popup;

	/// <summary>
	/// Clears the shared popup flag along with hiding the popup, so another popup can be shown
	/// afterwards.
	/// </summary>
	void OnClick () 
	{
        m_popup.SetActive(false);
        TELBELOR_PopupInstance.Instance.m_popUpOnScreen = false;
	}//oc

	void OnDestroy () 
	{
        m_popup = null;
	}//ondestroy
}//class
