// Replacement for NGUI (outside UI library): UIButtonSound (a button's sound, played when a script asks).
using UnityEngine;

public class UIButtonSound : MonoBehaviour
{
	public AudioClip audioClip;
	public float volume = 1f;
	public float pitch = 1f;

	public void PlaySoundByScript()
	{
		NGUITools.PlaySound(audioClip, volume, pitch);
	}
}
