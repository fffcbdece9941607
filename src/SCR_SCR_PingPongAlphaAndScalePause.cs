using UnityEngine;

/// <summary>
/// Pulses a TweenAlpha between full and nearly clear, growing x and y scale while it fades out and
/// snapping the scale back at the bottom.
/// </summary>
public class SCR_SCR_PingPongAlphaAndScalePause : MonoBehaviour
{

	public float deltaScale;

	/// <summary>
	/// The step is per frame, not per second; from alpha 1 it takes 29 frames to reach 0.05,
	/// growing the scale by about 0.97 times deltaScale.
	/// </summary>
	private float delta = 1.0f / 30.0f;
	private bool m_AlphaGoingDown;
	private TweenAlpha m_PanelAlpha;
    private Vector3 scale;
    private Vector3 initScale;

	void Start()
	{
		m_PanelAlpha = transform.GetComponent<TweenAlpha>();
        scale = new Vector3(deltaScale, deltaScale, 0);
        initScale = transform.localScale;
	}

	void Update()
	{
		if(m_AlphaGoingDown)
		{
			m_PanelAlpha.alpha -= delta;
            transform.localScale += (scale * delta);
			if(m_PanelAlpha.alpha <= 0.05f)
			{
                transform.localScale = initScale;
				m_AlphaGoingDown = false;
			}
		}
		// This is not an else, so the frame that ends the fade-out also starts fading back in.
		if(!m_AlphaGoingDown)
		{
			m_PanelAlpha.alpha += delta;
			if(m_PanelAlpha.alpha >= 1.0f)
			{
				m_AlphaGoingDown = true;
			}
		}
	}

	void OnDestroy()
	{
	}
}
