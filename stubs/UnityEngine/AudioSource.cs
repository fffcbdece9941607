// Stand-in for the Unity engine (UnityEngine): AudioSource (plays no sound).
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public void Play() { }
		public void Pause() { }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}
}
