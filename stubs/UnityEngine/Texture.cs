// Stand-in for the Unity engine (UnityEngine): Texture (a blank placeholder).
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}
