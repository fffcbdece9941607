/*
 * Slides a notification bar between a raised and a lowered position 0.3 units apart. Start records
 * the bar's initial height as the raised target and tweens the bar down over 0.8 seconds. Each
 * click sets a move flag, and Update then moves the bar one unit per second toward the opposite
 * end. Once the bar reaches or passes that end, the flag clears and the direction flips.
 */
using UnityEngine;

public class TELBELOR_NotificationBarHandler : MonoBehaviour 
{	
	public GameObject m_notification;
	private float m_yPositionToReachUp;
	private float m_yPositionToReachDown;
	/// <summary>
	/// Starts true because Start tweens the bar down, so the first click raises it.
	/// </summary>
	bool m_isNotificationDown = true;
	bool m_moveNotification = false;
	int  m_caseSwitch;

	// Use this for initialization
	void Start () 
	{
		m_yPositionToReachUp = m_notification.transform.position.y;
		m_yPositionToReachDown = m_notification.transform.position.y - 0.3f;
		Vector3 hidePosition = new Vector3(m_notification.transform.position.x, m_yPositionToReachDown, m_notification.transform.position.z);
		iTween.MoveTo(m_notification, hidePosition, 0.8f);
	}
	
	void Update()
	{
		SlideNotificationBar();
	}
	
	void OnClick()
	{
		m_moveNotification = true;	
	}

	void SlideNotificationBar()
	{
		if(m_moveNotification)
		{
			if(m_isNotificationDown)
			{
				m_caseSwitch = 1;
			}
			if(!m_isNotificationDown)
			{
				m_caseSwitch = 2;
			}
			
			
			// Case 1 raises a lowered bar and case 2 lowers a raised one; the direction is chosen
			// from m_isNotificationDown on every frame of the move.
			switch(m_caseSwitch)
			{
			case 1:
				if(m_notification.transform.position.y < m_yPositionToReachUp)
				{
					m_notification.transform.Translate(Vector3.up * Time.deltaTime);
					if(m_notification.transform.position.y >= m_yPositionToReachUp)
					{
						m_moveNotification = false;
						m_isNotificationDown = false;
					}
				}
				break;
			case 2:
				if(m_notification.transform.position.y > m_yPositionToReachDown)
				{
					m_notification.transform.Translate(Vector3.down * Time.deltaTime);
					if(m_notification.transform.position.y <= m_yPositionToReachDown)
					{
						m_moveNotification = false;
						m_isNotificationDown = true;
					}
				}
				break;
			}
		}
	}

	void OnDestroy()
	{
	    m_notification = null;
	}
}
