/*
 * Pulses a UI element. While alpha falls at one unit per second, the x and y scale grow by
 * deltaScale per second. When alpha reaches 0.05, the scale snaps back to its starting value and
 * alpha rises to 1 again.
 */
using UnityEngine;

public class SCR_PingPongAlphaAndScale : MonoBehaviour {
	
  public float deltaScale;

	/// <summary>
	/// Starts false, so the first phase is a fade up with no scaling.
	/// </summary>
	private bool m_AlphaGoingDown;
	private TweenAlpha m_PanelAlpha;
  	
  	private Vector3 scale;
  	private Vector3 initScale;

	// Use this for initialization
	void Start () {
		m_PanelAlpha = transform.GetComponent<TweenAlpha>();
    	// z is 0, so depth scale never changes. With deltaScale 0.5, a fall from 1 to 0.05 takes
    	// about 0.95 s and adds about 0.475 to the scale.
    	scale = new Vector3(deltaScale, deltaScale, 0);
    	initScale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update()
	{
		if(m_AlphaGoingDown)
		{
			m_PanelAlpha.alpha -= Time.deltaTime;
			transform.localScale += scale * Time.deltaTime;
			if(m_PanelAlpha.alpha<= 0.05f)
			{
        transform.localScale = initScale;
				m_AlphaGoingDown = false;
			}
		}
		
		if(!m_AlphaGoingDown)
		{
			m_PanelAlpha.alpha += Time.deltaTime;
			if(m_PanelAlpha.alpha >= 1)
			{
				m_AlphaGoingDown = true;
			}
		}
	}
  
  void OnDestroy ()
  {
    m_PanelAlpha = null;
  }
}
