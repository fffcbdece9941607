// Replacement for NGUI (outside UI library): ActiveAnimation (shows an animation's object and plays one of its clips).
using UnityEngine;

public static class ActiveAnimation
{
	public static void Play(Animation anim, string clipName, AnimationOrTween.Direction playDirection)
	{
		NGUITools.SetActive(anim.gameObject, true);
		anim.Play(clipName);
	}
}
