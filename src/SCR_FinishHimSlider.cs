/*
 * Drains m_slider every frame, so a full slider empties in the finisher length in seconds, or in
 * the tutorial length during the tutorial.
 */
using UnityEngine;

public class SCR_FinishHimSlider : MonoBehaviour 
{
	public UISlider m_slider;

	void Update()
	{
		float finisherLenght = TELBELOR_GlobalConfig.Instance.m_finisherLength;

		if(TELBELOR_GameManager.Instance.IsTutorial())
		{
			finisherLenght = TELBELOR_GlobalConfig.Instance.m_tutorialFinisherLength;
		}

		m_slider.sliderValue -= Time.deltaTime / finisherLenght;
	}

	void OnDestroy()
	{
		m_slider = null;
	}
}
