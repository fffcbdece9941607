/*
 * Holds a scene's popup objects and shows them on request from other code through the static
 * Instance that Awake sets. Each show method activates its popup only while m_popUpOnScreen is
 * false and then sets it, so a request made while another popup is up is dropped, not queued.
 * HideWaitPopup is the only method here that clears the flag; the flag is public, so code that
 * closes popups can reset it. Confirmation popups keep a listener or yes/no callbacks that are
 * invoked later.
 */
using UnityEngine;

public class TELBELOR_PopupInstance : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so Instance is null before any instance wakes and
    /// after this one is destroyed.
    /// </summary>
    static TELBELOR_PopupInstance m_instance = null;
    public static TELBELOR_PopupInstance Instance
    {
        get
        {
            return m_instance;
        }
    }

    public GameObject m_waitMessage;
    public GameObject m_videoNotAvailable;
    public GameObject m_failMessage;
    public GameObject m_connectionErrorMessage;
    public GameObject m_buyOkMessage;
    public GameObject m_buyFailMessage;
    public GameObject m_buyRangedRestriction;
    public GameObject m_maxConsumableReached;
    public GameObject m_confirmMarkUpgrade;
    public GameObject m_shareOkMessage;
    public GameObject m_shareFailMessage;
    public GameObject m_exitGameMessage;
    public GameObject m_nanoBotMessage;
    public GameObject m_sheildMessage;
    public GameObject m_airStrikeMessage;

    /// <summary>
    /// Shared gate for every popup in this class: true while one is showing. HideInInspector keeps
    /// this runtime state out of the Inspector.
    /// </summary>
    [HideInInspector]
    public bool m_popUpOnScreen = false;

    /// <summary>
    /// Card waiting for confirmation; OnConfirmMarkUpgrade stores it and MarkUpgradeConfirmed calls
    /// it.
    /// </summary>
    SCR_UpgradesCardOnClick m_markUpgradeListener;

    void Awake()
    {
        m_instance = this;
    }

    public void ShowVideoFailPopup()
    {
        if (null != m_videoNotAvailable && false == m_popUpOnScreen)
        {
            m_videoNotAvailable.SetActive(true);
            m_popUpOnScreen = true;
        }
    }

    public void ShowWaitPopup()
    {
        if (null != m_waitMessage && false == m_popUpOnScreen)
        {
            m_waitMessage.SetActive(true);
            m_popUpOnScreen = true;
        }
    }

    /// <summary>
    /// Clears the gate even if a different popup set it, provided the wait object exists.
    /// </summary>
    public void HideWaitPopup()
    {
        if (null != m_waitMessage)
        {
            m_waitMessage.SetActive(false);
            m_popUpOnScreen = false;
        }
    }

    public void ShowConnectionErrorPopup()
    {
        if (null != m_connectionErrorMessage && false == m_popUpOnScreen)
        {
            m_connectionErrorMessage.SetActive(true);
            m_popUpOnScreen = true;
        }
    }

    public void ShowFailPopup()
    {
        if (null != m_failMessage && false == m_popUpOnScreen)
        {
            m_failMessage.SetActive(true);
            m_popUpOnScreen = true;
        }
    }

    public void OnBuySuccess()
    {
        if (false == m_popUpOnScreen)
        {
            m_buyOkMessage.SetActive(true);
            m_popUpOnScreen = true;
        }
    }

    public void OnBuyFailed()
    {
        if (false == m_popUpOnScreen)
        {
            m_buyFailMessage.SetActive(true);
            m_popUpOnScreen = true;
        }
    }

    public void OnBuyRangedRestriction()
    {
        if (false == m_popUpOnScreen)
        {
            m_buyRangedRestriction.SetActive(true);
            m_popUpOnScreen = true;
        }
    }

    public void OnMaxConsumableReached(string consumable)
    {
        if (false == m_popUpOnScreen)
        {
            m_maxConsumableReached.SetActive(true);
            // Finds the child named Description under the popup and formats the localized message
            // with the consumable name as argument {0}.
            UILabel descriptionLabel = m_maxConsumableReached.transform.Find("Description").GetComponent<UILabel>();
            descriptionLabel.text = string.Format(Localization.instance.Get("PopUp_MaxConsumable_Message"), consumable);
            m_popUpOnScreen = true;
        }
    }

    public void OnConfirmMarkUpgrade(SCR_UpgradesCardOnClick clickListener, int markLevel)
    {
        if (false == m_popUpOnScreen)
        {
            m_confirmMarkUpgrade.SetActive(true);
            m_markUpgradeListener = clickListener;
            m_popUpOnScreen = true;

            UILabel descriptionLabel = m_confirmMarkUpgrade.transform.Find("Description").GetComponent<UILabel>();
            UILabel titleLabel = m_confirmMarkUpgrade.transform.Find("Title").GetComponent<UILabel>();
            // The description and title format strings both get markLevel as their first argument,
            // so a level of 2 fills {0} with 2 in each.
            descriptionLabel.text = string.Format(Localization.instance.Get("PopUp_ConfirmMark_Message"), markLevel);
            titleLabel.text = string.Format(Localization.instance.Get("PopUp_ConfirmMark_Title"), markLevel);
        }
    }

    /// <summary>
    /// Needs OnConfirmMarkUpgrade to have stored a listener first; the gate flag is left unchanged
    /// here.
    /// </summary>
    public void MarkUpgradeConfirmed()
    {
        m_markUpgradeListener.PurchaseUpgrade();
    }

    public void OnShareOk()
    {
        if (false == m_popUpOnScreen)
        {
            m_shareOkMessage.SetActive(true);
            m_popUpOnScreen = true;
        }
    }

    public void OnShareFail()
    {
        if (false == m_popUpOnScreen)
        {
            m_shareFailMessage.SetActive(true);
            m_popUpOnScreen = true;
        }
    }

    public void ShowExitGamePopup()
    {
        if (null != m_exitGameMessage && false == m_popUpOnScreen)
        {
            m_exitGameMessage.SetActive(true);
            m_popUpOnScreen = true;
        }
    }

    /// <summary>
    /// The yes/no callbacks go to the popup's DelegateHandler so that its buttons can call them. If
    /// the component is missing, the popup still opens without callbacks.
    /// </summary>
    public void ShowAirStrikePopup(DelegateHandler.ClickEvent _yesEvent, DelegateHandler.ClickEvent _noEvent)
    {
        if (null != m_airStrikeMessage && false == m_popUpOnScreen)
        {
            m_airStrikeMessage.SetActive(true);
            DelegateHandler handler = m_airStrikeMessage.GetComponent<DelegateHandler>();
            if (null != handler)
            {
                handler.m_noEvent = _noEvent;
                handler.m_yesEvent = _yesEvent;
            }
            m_popUpOnScreen = true;
        }
    }

    public void ShowNanoBotPopup(DelegateHandler.ClickEvent _yesEvent, DelegateHandler.ClickEvent _noEvent)
    {
        if (null != m_nanoBotMessage && false == m_popUpOnScreen)
        {
            DelegateHandler handler = m_nanoBotMessage.GetComponent<DelegateHandler>();
            if (null != handler)
            {
                handler.m_noEvent = _noEvent;
                handler.m_yesEvent = _yesEvent;
            }
            m_nanoBotMessage.SetActive(true);
            m_popUpOnScreen = true;
        }
    }

    public void ShowShieldPopup(DelegateHandler.ClickEvent _yesEvent, DelegateHandler.ClickEvent _noEvent)
    {
        if (null != m_sheildMessage && false == m_popUpOnScreen)
        {
            DelegateHandler handler = m_sheildMessage.GetComponent<DelegateHandler>();
            if (null != handler)
            {
                handler.m_noEvent = _noEvent;
                handler.m_yesEvent = _yesEvent;
            }
            m_sheildMessage.SetActive(true);
            m_popUpOnScreen = true;
        }
    }

    /// <summary>
    /// Releases the popup references and clears the static instance, so Instance returns null once
    /// this object is gone.
    /// </summary>
    void OnDestroy()
    {
        m_waitMessage = null;
        m_failMessage = null;
        m_connectionErrorMessage = null;
        m_buyOkMessage = null;
        m_buyFailMessage = null;
        m_buyRangedRestriction = null;
        m_maxConsumableReached = null;
        m_confirmMarkUpgrade = null;
        m_shareOkMessage = null;
        m_shareFailMessage = null;
        m_exitGameMessage = null;
        m_markUpgradeListener = null;
        m_instance = null;
    }
}
