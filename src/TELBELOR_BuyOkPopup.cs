/*
 * Fills the popup message label with the localized purchase confirmation text every time it is
 * enabled.
 */
using UnityEngine;

public class TELBELOR_BuyOkPopup : MonoBehaviour
{
    public UILabel m_popupMessage;

    void OnEnable()
    {
        m_popupMessage.text = Localization.instance.Get("PopUp_BuyOk_Message");
    }

    void OnDestroy ()
    {
        m_popupMessage = null;
    }
}//class
