// Stand-in for the Unity engine (UnityEngine): Animation (keeps its states by name; no clips, moves nothing).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();

		// States are made on first use, as there are no clips to list them.
		public AnimationState this[string name] { get { return GetState(name); } }

		AnimationState GetState(string name)
		{
			AnimationState state;
			if (!m_states.TryGetValue(name, out state))
			{
				state = new AnimationState();
				m_states[name] = state;
			}
			return state;
		}

		// The default clip; there is none.
		public bool Play() { return false; }

		public bool Play(string animation)
		{
			GetState(animation);
			return true;
		}

		public void CrossFade(string animation, float fadeLength) { Play(animation); }

		public void Rewind(string name) { }
	}
}
