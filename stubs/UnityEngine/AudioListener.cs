// Stand-in for the Unity engine (UnityEngine): AudioListener (keeps the master volume).
namespace UnityEngine
{
	public class AudioListener : Behaviour
	{
		static float s_volume = 1f;

		public static float volume
		{
			get { return s_volume; }
			set { s_volume = value; }
		}
	}
}
