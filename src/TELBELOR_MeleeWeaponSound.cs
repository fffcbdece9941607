/*
 * Plays the intro or combat audio source, only while a level manager instance exists, and drops
 * both references on destroy.
 */
using UnityEngine;

public class TELBELOR_MeleeWeaponSound : MonoBehaviour 
{
	/// <summary>
	/// Serializable so each sound's source and volume can be set in the Unity inspector.
	/// </summary>
	[System.Serializable]
	public class SoundConfig {
		public AudioSource audio;
		public float volume = 1f;
	}
	
	public SoundConfig intro;
	public SoundConfig combat;	

	// Use this for initialization
	void Start () 
	{
	}
	
	void PlayIntro()
	{
		if(intro.audio == null || TELBELOR_LevelManager.Instance == null) return;
		
		intro.audio.Play();		
	}
	
	void PlayCombat()
	{
		if(combat.audio == null || TELBELOR_LevelManager.Instance == null) return;	

		combat.audio.Play();
	}	
	
	void OnDestroy() {
		intro.audio = null;
		combat.audio = null;
		intro = null;
		combat = null;
	}
}
