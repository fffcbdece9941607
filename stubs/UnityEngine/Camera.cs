// Stand-in for the Unity engine (UnityEngine): Camera (draws nothing; screen points by plain orthographic math).
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// As NGUI's UI camera: orthographic, half the screen height is one world unit; rotation ignored.
		const float OrthographicSize = 1f;

		float PixelsPerUnit { get { return Screen.height / (2f * OrthographicSize); } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(d.x * PixelsPerUnit + Screen.width * 0.5f, d.y * PixelsPerUnit + Screen.height * 0.5f, d.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width * 0.5f) / PixelsPerUnit, c.y + (position.y - Screen.height * 0.5f) / PixelsPerUnit, c.z + position.z);
		}
	}
}
