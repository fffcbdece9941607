/*
 * Splash screen that fades its child widgets in, holds them, fades them out and then loads scene
 * index 3. Start hides every widget, begins the Google Play expansion file check and records a
 * start on the player profile. Update does nothing until that check's coroutine starts the fade-in
 * and sets m_googleCheckComplete.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TELBELOR_LogosAnimation : MonoBehaviour {
	public float FadeInDuration = 1.0f;
	public float PauseDuration = 3.0f;
	public float FadeOutDuration = 1.0f;
	private float _duration;
	private float _time;
	private FadeType _currentAnimation;
	private UIWidget[] _widgets;

	private string m_mainPath;
    private string m_expPath;
    private bool m_googleCheckComplete = false;

	// Use this for initialization
	void Start () {
		Initialize();
		StartGooglePlay();

		TELBELOR_GameManager.Instance.m_playerProfile.AddTimeStarted();
	}

	void Initialize()
	{
		_widgets = GetComponentsInChildren<UIWidget>();
		foreach(UIWidget widget in _widgets)
		{
			SetWidgetAlpha(widget, 0.0f);
		}
	}

	void StartAnimation()
	{
		SetupAnimation(FadeType.FadeIn);
	}

	// Update is called once per frame
	void Update () {
        if (!m_googleCheckComplete)
        {
            return;
        }

		_time += Time.deltaTime;
		if(_time > _duration)
		{
			if(_currentAnimation == FadeType.FadeOut)
			{
				OnAnimationEnd();
			}
			else
			{
				// Phases run in enum order: subtracting one turns FadeIn into Pause and Pause into
				// FadeOut. The frame that ends a phase applies no alpha change.
				SetupAnimation(_currentAnimation - 1);
			}
		}
		else
		{
			foreach(UIWidget widget in _widgets)
			{
				// The enum value is also the alpha rate per second: +1, 0 or -1. With the default
				// durations, alpha climbs about 1 over one second, holds for three seconds and
				// drops about 1 over one second.
				UpdateWidgetAlpha(widget, Time.deltaTime * (int)_currentAnimation);
			}
		}

	}

	void OnAnimationEnd()
	{
			Application.LoadLevel(3);
	}

		#region - Animation Methods ------------------------------------------------------------------

	private void SetWidgetAlpha(UIWidget widget, float alpha)
	{
		Color newColor = widget.color;
		newColor.a = alpha;
		widget.color = newColor;
	}

	private void UpdateWidgetAlpha(UIWidget widget, float toAdd)
	{
		SetWidgetAlpha(widget, widget.alpha + toAdd);
	}

	private void SetupAnimation(FadeType type)
	{
		_time = 0.0f;
		_currentAnimation = type;
		switch(type)
		{
			case FadeType.FadeIn: _duration = FadeInDuration; break;
			case FadeType.Pause: _duration = PauseDuration; break;
			case FadeType.FadeOut: _duration = FadeOutDuration; break;
		}
	}
	
	private enum FadeType
	{
		FadeOut = -1,
		Pause = 0,
		FadeIn = 1
	}


	#endregion

    
	private void StartGooglePlay()
    {
        m_expPath = GooglePlayDownloader.GetExpansionFilePath();
        m_mainPath = GooglePlayDownloader.GetMainOBBPath(m_expPath);

        Debug.Log("m_expPath: " + m_expPath);
        Debug.Log("m_mainPath: " + m_mainPath);

        // If a main OBB path is already found, the coroutine starts the animation without waiting;
        // otherwise a download is requested and the coroutine waits on it.
        if (m_mainPath != null)
        {
            StartCoroutine(LoadCacheContent(false));
        }
        else
        {
            Debug.Log("Fetching OBB");
            GooglePlayDownloader.FetchOBB();
            StartCoroutine(LoadCacheContent(true));
        }
    }

    private IEnumerator LoadCacheContent(bool waitForDownloader)
    {
        // Polls once a second until the downloader reports state 5; with no download requested it
        // falls straight through.
        while (waitForDownloader && (GooglePlayDownloader.GetDownloadState() != 5))
        {
            Debug.Log("waiting for downloader");
            yield return new WaitForSeconds(1.0f);
        }


        m_mainPath = GooglePlayDownloader.GetMainOBBPath(m_expPath);

        // A path still missing after waiting is only logged; the animation starts anyway.
        if (string.IsNullOrEmpty(m_mainPath))
        {
            Debug.Log("download has ended, but still can't detect main path. We didin't detect the package?");            
        }

        Debug.Log("Get main path: " + m_mainPath);

        StartAnimation();
        m_googleCheckComplete = true;
    }

	private void ShowGoogleDownloaderError()
	{
	}
	
	void OnDestroy()
	{
		_widgets = null;
	}
}
