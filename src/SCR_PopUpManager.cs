using UnityEngine;

/// <summary>
/// Shows queued share messages from the game manager's share manager one at a time. When the queue
/// has entries, CheckForMessages activates this object, fills the label, shows the share button
/// only if the message can be shared, and picks one of two dialogue boxes depending on whether the
/// request is a black-market one. With an empty queue it slides the window out and deactivates. It
/// returns whether a message is now showing.
/// </summary>
public class SCR_PopUpManager : MonoBehaviour {

public UILabel messageLabel;
public GameObject m_buttonShare;
public GameObject buttonNext;
public GameObject m_dialogueBoxStacker;
public GameObject m_dialogueBoxChau;


public bool CheckForMessages()
{
		if(TELBELOR_GameManager.Instance.m_shareManager.HaveShareQueue())
		{
			transform.gameObject.SetActive(true);
			Pop(true);
			
				if(TELBELOR_GameManager.Instance.m_shareManager.CanMessageBeShared())
				{
					m_buttonShare.SetActive(true);
				}
				else
				{
					m_buttonShare.SetActive(false);
				}
			
			if(TELBELOR_GameManager.Instance.m_shareManager.IsBlackMarketRequest())
			{
			m_dialogueBoxChau.SetActive(true);
			m_dialogueBoxStacker.SetActive(false);
			}
			else
			{
			m_dialogueBoxChau.SetActive(false);
			m_dialogueBoxStacker.SetActive(true);
			
			}
			return true;
		}
		else
		{
			Pop(false);
			return false;
		}
	}

	// Use this for initialization
	void Start () {
		if(gameObject.activeSelf)
		{
		  if(buttonNext != null)
		  {
			  buttonNext.GetComponent<TweenAlpha>().alpha = 0.4f;
		  }
		}
	}
	
	public void RemoveCurrentMessage()
	{

		TELBELOR_GameManager.Instance.m_shareManager.RemoveShareElement();
	}

	public void Pop(bool doPop)
	{
		if(doPop)
		{
			// The label takes the text of the current queue head, the same item
			// RemoveCurrentMessage removes next.
			messageLabel.text = TELBELOR_GameManager.Instance.m_shareManager.GetShareText();
			if(buttonNext != null)
			{
				// The next button is dimmed to 0.4 while a message is up and set back to 1 when
				// the popup closes.
				buttonNext.GetComponent<TweenAlpha>().alpha = 0.4f;
			}
		}
		else
		{
			GameObject window = transform.Find("Window").gameObject;
			if(window != null && window.activeInHierarchy)
			{
				// The slide-out runs only when the window is currently visible.
				window.GetComponent<SCR_GameObjectBehaviour>().RunSellariaOnDemand(SCR_GameObjectBehaviour.SellariaType.SlideOut, 0.6f);
			}

			if(buttonNext != null)
      		{
        		buttonNext.GetComponent<TweenAlpha>().alpha = 1;
      		}
			gameObject.SetActive(false);
			
		}
	}

	void OnDestroy () {
	messageLabel = null;
	m_buttonShare = null;
	buttonNext = null;
		m_dialogueBoxStacker =null;
		m_dialogueBoxChau =null;
	}
}
