// Stand-in for the Unity engine (UnityEngine): coroutines (Coroutine, YieldInstruction, WaitForSeconds) and Invoke timers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_seconds;

		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal bool m_done;
		internal int m_waitFrame;
		internal object m_wait;
		internal float m_waitUntil;

		internal Coroutine() { }
	}

	internal static class Coroutines
	{
		static List<Coroutine> s_running = new List<Coroutine>();

		class InvokeEntry
		{
			public MonoBehaviour owner;
			public string name;
			public float time;
			public int frame;
		}

		static List<InvokeEntry> s_invokes = new List<InvokeEntry>();

		public static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null)
				return null;
			if (!owner.gameObject.m_inScene || !owner.gameObject.activeInHierarchy || owner.m_destroyed)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { m_owner = owner };
			co.m_stack.Push(routine);
			s_running.Add(co);
			Step(co);
			return co;
		}

		public static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine co in s_running)
				if (co.m_owner == (object)owner)
					co.m_done = true;
			s_running.RemoveAll(co => co.m_done);
		}

		// Runs the coroutine until its next wait (or its end).
		static void Step(Coroutine co)
		{
			while (!co.m_done)
			{
				IEnumerator top = co.m_stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					moved = false;
					co.m_stack.Clear();
				}
				if (co.m_done)
					return;
				if (!moved)
				{
					if (co.m_stack.Count > 0)
						co.m_stack.Pop();
					if (co.m_stack.Count == 0)
					{
						co.m_done = true;
						ResumeWaiters(co);
						return;
					}
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator)
				{
					co.m_stack.Push((IEnumerator)current);
					continue;
				}
				if (current is Coroutine && ((Coroutine)current).m_done)
					continue;
				co.m_wait = current;
				co.m_waitFrame = Time.frameCount;
				if (current is WaitForSeconds)
					co.m_waitUntil = Time.time + ((WaitForSeconds)current).m_seconds;
				return;
			}
		}

		// A coroutine waiting on one that just ended goes on in the same frame.
		static void ResumeWaiters(Coroutine finished)
		{
			foreach (Coroutine co in s_running.ToArray())
				if (!co.m_done && co.m_wait == finished && Time.frameCount > co.m_waitFrame)
					Step(co);
		}

		// Times compare with a little slack, so that sums of frame steps reach the waits they should.
		const float TimeSlack = 1e-4f;

		static bool Ready(Coroutine co)
		{
			if (Time.frameCount <= co.m_waitFrame)
				return false;
			object w = co.m_wait;
			if (w is WaitForSeconds)
				return Time.time + TimeSlack >= co.m_waitUntil;
			if (w is Coroutine)
				return ((Coroutine)w).m_done;
			if (w is AsyncOperation)
				return ((AsyncOperation)w).isDone;
			return true;
		}

		// The coroutine phase of a frame.
		public static void Resume()
		{
			foreach (Coroutine co in s_running.ToArray())
			{
				if (co.m_done)
					continue;
				if (co.m_owner.m_destroyed || !co.m_owner.gameObject.activeInHierarchy)
				{
					co.m_done = true;
					continue;
				}
				if (Ready(co))
					Step(co);
			}
			s_running.RemoveAll(co => co.m_done);
		}

		public static void AddInvoke(MonoBehaviour owner, string name, float time)
		{
			s_invokes.Add(new InvokeEntry { owner = owner, name = name, time = Time.time + time, frame = Time.frameCount });
		}

		public static void RunInvokes()
		{
			foreach (InvokeEntry e in s_invokes.ToArray())
			{
				if (e.owner.m_destroyed)
				{
					s_invokes.Remove(e);
					continue;
				}
				if (e.frame >= Time.frameCount || Time.time + TimeSlack < e.time)
					continue;
				s_invokes.Remove(e);
				if (!Messages.Call(e.owner, e.name, null, false))
					Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.name + " couldn't be called.");
			}
		}

		public static void Clear()
		{
			foreach (Coroutine co in s_running)
				co.m_done = true;
			s_running.Clear();
			s_invokes.Clear();
		}
	}
}
