/*
 * Plays one of seven configured one-shot sounds, chosen by a string, at
 * TELBELOR_LevelManager.Instance.m_audioPos. Each slot is a SoundConfig that pairs a clip with its
 * volume, and a slot with no clip logs a message instead of playing.
 */
using System;
using UnityEngine;

public class TELBELOR_PlaySoundSequence : MonoBehaviour
{
    /// <summary>
    /// Serializable, so Unity shows and saves each slot's clip and volume in the inspector; volume
    /// starts at full.
    /// </summary>
    [Serializable]
    public class SoundConfig
    {
        public AudioClip audio;
        public float volume = 1.0f;
    }

    public SoundConfig intro;
    public SoundConfig transition;
    
    public SoundConfig transition_a;
    public SoundConfig transition_b;
    
    public SoundConfig finisher;
    public SoundConfig death;
    public SoundConfig simple_death;

    // Use this for initialization
    void Start ()
    {
	}

    // Update is called once per frame
    void Update ()
    {
    }
    
    /// <summary>
    /// The four intro and transition names must match exactly. After them come substring tests,
    /// "finisher" before "simple_death", and anything else plays death. For example, "finisher_02"
    /// plays finisher, "simple_death_b" plays simple_death, and "outro" plays death.
    /// </summary>
    public void PlayAudioClip(string typeSequence)
    {
        if (typeSequence == "intro")
        {
            // PlayClipAtPoint creates a temporary audio source at that position and removes it
            // when the clip ends, so repeated calls can overlap.
            if (intro.audio == null)
                Debug.Log("No exist Intro audio clip");
            else
                AudioSource.PlayClipAtPoint(intro.audio, TELBELOR_LevelManager.Instance.m_audioPos, intro.volume);
        }
        else if (typeSequence == "transition")
        {
            if (transition.audio == null)
                Debug.Log("No exist Transition audio clip");
            else
                AudioSource.PlayClipAtPoint(transition.audio, TELBELOR_LevelManager.Instance.m_audioPos, transition.volume);
        }
        else if (typeSequence == "transition_a")
        {
            if (transition_a.audio == null)
                Debug.Log("No exist Transition A audio clip");
            else
                AudioSource.PlayClipAtPoint(transition_a.audio, TELBELOR_LevelManager.Instance.m_audioPos, transition_a.volume);
        }
        else if (typeSequence == "transition_b")
        {
            if (transition_b.audio == null)
                Debug.Log("No exist Transition B audio clip");
            else
                AudioSource.PlayClipAtPoint(transition_b.audio, TELBELOR_LevelManager.Instance.m_audioPos, transition_b.volume);
        }
        else if (typeSequence.Contains("finisher"))
        {
            if (finisher.audio == null)
                Debug.Log("No exist Finisher audio clip");
            else
                AudioSource.PlayClipAtPoint(finisher.audio, TELBELOR_LevelManager.Instance.m_audioPos, finisher.volume);
        }
        else if (typeSequence.Contains("simple_death"))
        {
            if (simple_death.audio == null)
                Debug.Log("No exist simple_death audio clip");
            else
                AudioSource.PlayClipAtPoint(simple_death.audio, TELBELOR_LevelManager.Instance.m_audioPos, simple_death.volume);
        }
        else
        {
            if (death.audio == null)
                Debug.Log("No exist Finisher audio clip");
            else
                AudioSource.PlayClipAtPoint(death.audio, TELBELOR_LevelManager.Instance.m_audioPos, death.volume);
        }
    }

    void OnDestroy()
    {
        // Clears the slot references so the component holds no clips once it is destroyed.
        intro = null;
        transition = null;
        transition_a = null;
        transition_b = null;
        finisher = null;
        death = null;
        simple_death = null;
}
}
