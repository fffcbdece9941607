// Replacement for NGUI (outside UI library): NGUITools (activation helpers, widget colliders, UI sounds).
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null)
			go.SetActive(state);
	}

	public static void SetActiveChildren(GameObject go, bool state)
	{
		if (go == null)
			return;
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; i++)
			t.GetChild(i).gameObject.SetActive(state);
	}

	// Gives the widget a box collider so touches reach it (the stand-in's colliders have no size to fit).
	public static void AddWidgetCollider(GameObject go)
	{
		if (go != null && go.GetComponent<Collider>() == null)
			go.AddComponent<BoxCollider>();
	}

	// Plays a UI sound at the listener's volume; nothing when the clip is missing or the sound is off.
	public static void PlaySound(AudioClip clip, float volume, float pitch)
	{
		if (clip != null && AudioListener.volume > 0.01f)
			AudioSource.PlayClipAtPoint(clip, Vector3.zero, volume);
	}
}
