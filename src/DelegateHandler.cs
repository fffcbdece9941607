using UnityEngine;

/// <summary>
/// Sits on a yes/no popup. TELBELOR_PopupInstance stores the callbacks; the popup's Yes and No
/// buttons call OnYes/OnNo (by message), which run the callback and close the popup.
/// </summary>
public class DelegateHandler : MonoBehaviour
{
	public delegate void ClickEvent();

	public ClickEvent m_yesEvent;
	public ClickEvent m_noEvent;

	void OnYes()
	{
		if (m_yesEvent != null)
			m_yesEvent();
		ClosePopup();
	}

	void OnNo()
	{
		if (m_noEvent != null)
			m_noEvent();
		ClosePopup();
	}

	void ClosePopup()
	{
		m_yesEvent = null;
		m_noEvent = null;
		gameObject.SetActive(false);
		if (TELBELOR_PopupInstance.Instance != null)
			TELBELOR_PopupInstance.Instance.m_popUpOnScreen = false;
	}
}
