// Replacement for NGUI (outside UI library): TweenAlpha (fades widgets' alpha from one value to another over a duration, in real time).
using System.Collections.Generic;
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
	public float from = 1f;
	public float to = 1f;
	public float duration = 1f;

	float mAlpha = 1f;
	float mFactor;
	float mLastTime = -1f;

	// The widget on this object, or, on an object without one (a panel), every widget under it.
	List<UIWidget> Targets()
	{
		var list = new List<UIWidget>();
		UIWidget own = GetComponent<UIWidget>();
		if (own != null)
			list.Add(own);
		else
			list.AddRange(GetComponentsInChildren<UIWidget>(true));
		return list;
	}

	public float alpha
	{
		get
		{
			List<UIWidget> targets = Targets();
			return targets.Count > 0 ? targets[0].alpha : mAlpha;
		}
		set
		{
			mAlpha = value;
			foreach (UIWidget w in Targets())
				w.alpha = value;
		}
	}

	void OnEnable()
	{
		mLastTime = -1f;
	}

	// NGUI's tweens ignore Time.timeScale: they run on real time, paused game or not.
	void Update()
	{
		float now = Time.realtimeSinceStartup;
		float delta = mLastTime < 0f ? 0f : now - mLastTime;
		mLastTime = now;
		mFactor = duration > 0f ? mFactor + delta / duration : 1f;
		if (mFactor >= 1f)
		{
			mFactor = 1f;
			alpha = to;
			enabled = false;
		}
		else
			alpha = Mathf.Lerp(from, to, mFactor);
	}

	// Fades the object's widgets from their alpha now to the given one; a zero duration sets it at once.
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>();
		if (tween == null)
			tween = go.AddComponent<TweenAlpha>();
		tween.from = tween.alpha;
		tween.to = alpha;
		tween.duration = duration;
		tween.mFactor = 0f;
		if (duration <= 0f)
		{
			tween.alpha = alpha;
			tween.enabled = false;
		}
		else
		{
			tween.enabled = true;
			tween.mLastTime = Time.realtimeSinceStartup;
		}
		return tween;
	}
}
