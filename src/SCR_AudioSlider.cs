/*
 * Keeps the slider, the global listener volume and the saved profile volume in step. The slider
 * starts from the profile value, and each change writes to both.
 */
using UnityEngine;

public class SCR_AudioSlider : MonoBehaviour {
	
	private UISlider m_slider;
	
	// Use this for initialization
	void Awake () {
		
		m_slider = gameObject.GetComponent<UISlider>();
		
		if(TELBELOR_GameManager.Instance != null)
		{
			m_slider.sliderValue = TELBELOR_GameManager.Instance.m_playerProfile.audioVolume;
		}
		
	}
	
	void OnSliderChange () {
		AudioListener.volume = m_slider.sliderValue;
		TELBELOR_GameManager.Instance.m_playerProfile.audioVolume = m_slider.sliderValue;
	}
	
	void OnDestroy()
	{ 
		m_slider = null;
	}
}
