// Stand-in for the Unity engine (UnityEngine): AsyncOperation (level loads and asset unloads).
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal bool m_isDone;

		public bool isDone { get { return m_isDone; } }
		public float progress { get { return m_isDone ? 1f : 0.9f; } }
		public bool allowSceneActivation { get; set; } = true;
	}
}
