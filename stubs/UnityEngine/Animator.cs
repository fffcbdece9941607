// Stand-in for the Unity engine (UnityEngine): Animator (keeps parameters by name and the state set through Play/CrossFade; drives nothing).
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		Dictionary<string, float> m_floats = new Dictionary<string, float>();
		Dictionary<string, int> m_ints = new Dictionary<string, int>();
		Dictionary<string, bool> m_bools = new Dictionary<string, bool>();
		int m_current;
		int m_next;
		bool m_inTransition;
		int m_transitionSerial;

		public float speed = 1f;

		public void SetFloat(string name, float value) { m_floats[name] = value; }
		public void SetInteger(string name, int value) { m_ints[name] = value; }
		public void SetBool(string name, bool value) { m_bools[name] = value; }

		public float GetFloat(string name)
		{
			float v;
			return m_floats.TryGetValue(name, out v) ? v : 0f;
		}

		public int GetInteger(string name)
		{
			int v;
			return m_ints.TryGetValue(name, out v) ? v : 0;
		}

		public bool GetBool(string name)
		{
			bool v;
			return m_bools.TryGetValue(name, out v) && v;
		}

		// Done by tests, as the controller would: Play makes the state current at once, ending any transition;
		// CrossFade starts a transition to it (IsInTransition and the next state) until the next Play.
		public void Play(string stateName)
		{
			m_current = StringToHash(stateName);
			m_inTransition = false;
			m_next = 0;
		}

		public void CrossFade(string stateName, float transitionDuration)
		{
			m_next = StringToHash(stateName);
			m_inTransition = true;
			m_transitionSerial++;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(m_current, 0f); }

		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(m_next, 0f); }

		public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layerIndex)
		{
			if (!m_inTransition)
				return new AnimatorTransitionInfo();
			return new AnimatorTransitionInfo(m_next, m_transitionSerial);
		}

		public bool IsInTransition(int layerIndex) { return m_inTransition; }

		// CRC-32 of the name.
		public static int StringToHash(string name)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in Encoding.UTF8.GetBytes(name))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			return (int)~crc;
		}
	}
}
