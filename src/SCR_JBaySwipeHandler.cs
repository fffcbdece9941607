/*
 * Turns horizontal swipes into carousel steps. Each swipe moves a display position from 0 to 8
 * with wraparound, rotates m_jaegerGrid to match, and tells the bay manager which robot is now in
 * focus. Swipes and the back button stay disabled for the 0.4-second rotation, and a coroutine
 * re-enables them. Instance is set in Awake, so the manager can read it during its own enable.
 */
using UnityEngine;
using System.Collections;

public class SCR_JBaySwipeHandler : MonoBehaviour {
	public AreaGestureRecognizerDelegate m_AreaGestureDelegate;
	public UIWidget swipeArea;
	public GameObject jBayManager;

	public UIButtonSound m_swipeSound;
	public GameObject m_backButton;

	public GameObject m_jaegerGrid;
	
	/// <summary>
	/// Carousel position from 0 to 8, not a PlayerType value; jaegerIndex converts it through the
	/// manager.
	/// </summary>
	private int m_jaegerIndex;
	
	private Vector3 targetPosition;
	
	SCR_JBayManager manager;

	static SCR_JBaySwipeHandler m_instance;

	public int jaegerIndex
	{
		get
		{
			// Depends on manager, which is only assigned in Start.
			return manager.GetIndexForJaeger(m_jaegerIndex);
		}
	}
	
	public static SCR_JBaySwipeHandler Instance
	{
		get
		{
			return m_instance;
		}
	}

	void Awake()
	{
		if(m_instance == null)
		{
			m_instance = this;
		}

	}

	
	void Start () 
	{
		m_AreaGestureDelegate.AddWidget(swipeArea);
		m_AreaGestureDelegate.Enabled = true;
		
		manager = jBayManager.GetComponent<SCR_JBayManager>();
	}
	
	void OnSwipe(SwipeGesture myGesture)
	{
		float speed = 0.4f;
		// Target yaw as a fraction of a full turn per position: position 0 gives 320 degrees, 1
		// gives 360 and 2 gives 40.
		float[] xFactor = new float[9]{8.0f/9.0f, 1, 1.0f/9.0f, 2.0f/9.0f, 3.0f/9.0f,
			4.0f/9.0f, 5.0f/9.0f, 6.0f/9.0f, 7.0f/9.0f};

		gameObject.GetComponent<SwipeRecognizer>().UseSendMessage = false;
		m_backButton.collider.enabled = false;
		// Stops any rotation still running before the next one starts.
		iTween.Stop(m_jaegerGrid);
		if(myGesture.Direction == FingerGestures.SwipeDirection.Right)
		{
			m_jaegerIndex--;
			if(m_jaegerIndex < 0)
			{
				m_jaegerIndex = 8;
			}

			iTween.RotateTo(m_jaegerGrid, 
				iTween.Hash(
				"y",  xFactor[m_jaegerIndex ] * 360,
				"time", speed,
				"islocal", true,
				"easetype", iTween.EaseType.linear));

		}
		else if(myGesture.Direction == FingerGestures.SwipeDirection.Left)
		{
			m_jaegerIndex++;
			if(m_jaegerIndex > 8)
			{
				m_jaegerIndex = 0;
			}
			iTween.RotateTo(m_jaegerGrid, 
				iTween.Hash(
				"y",  xFactor[m_jaegerIndex ] * 360,
				"time", speed,
				"islocal", true,	
				"easetype", iTween.EaseType.linear));
		}
		else
		{
			// Up and down swipes change nothing and re-enable input at once.
			gameObject.GetComponent<SwipeRecognizer>().UseSendMessage = true;
			m_backButton.collider.enabled = true;
			return;
		}

		int jaegerIndex = manager.GetIndexForJaeger(m_jaegerIndex);
		manager.UpdateFocusedJaeger(jaegerIndex);
		SCR_GetSetLoccentPlayerInfo.Instance.UpdateProfileCards((TELBELOR_GameManager.PlayerType)jaegerIndex);
		// The wait matches the rotation time, so input returns when the grid stops.
		StartCoroutine(waitForAnim(speed));
		if(m_swipeSound != null)
			m_swipeSound.PlaySoundByScript();
	} 
	
	IEnumerator waitForAnim(float time)
	{
		yield return new WaitForSeconds(time);	
		gameObject.GetComponent<SwipeRecognizer>().UseSendMessage = true;
		m_backButton.collider.enabled = true;
	}
	
	void OnDestroy()
	{
		m_AreaGestureDelegate = null;
		swipeArea = null;
		jBayManager = null;
		m_swipeSound = null;
		m_backButton = null;
		manager = null;
		m_instance = null;
	}

}
