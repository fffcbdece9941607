/*
 * Each frame, lowers the TweenAlpha value by one unit per second until it reaches 0.05, then
 * raises it back to 1, and repeats.
 */
using UnityEngine;

public class SCR_OscilateAlpha : MonoBehaviour {
	private TweenAlpha m_PanelAlpha;
	private bool m_AlphaGoingDown = true;
	

	// Use this for initialization
	void Start () {
		m_PanelAlpha = transform.GetComponent<TweenAlpha>();
	}
	
	void Update () {
		if(m_AlphaGoingDown)
		{
			m_PanelAlpha.alpha -= Time.deltaTime;
			if(m_PanelAlpha.alpha<= 0.05f)
			{
				m_AlphaGoingDown = false;
			}
		}
		
		// This is a separate check, so on the frame where the fade turns around, the opposite step
		// is applied in that same frame.
		if(!m_AlphaGoingDown)
		{
			m_PanelAlpha.alpha += Time.deltaTime;
			if(m_PanelAlpha.alpha >=1)
			{
				m_AlphaGoingDown = true;
			}
		}
	}
	void OnDestroy () {
		m_PanelAlpha = null;
	}
}
