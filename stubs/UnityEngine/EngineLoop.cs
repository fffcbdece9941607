// Stand-in for the Unity engine (UnityEngine): the frame loop that drives the scripts (used by host/ and tests/).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public const float FrameTime = 1f / 30f;

		public static string[] LevelNames = new string[0];

		public static List<string> LoadedLevels = new List<string>();

		// Builds the objects of the level being loaded, as its scene holds them (scenes are not written; the host
		// or a test sets it); run at the load, before OnLevelWasLoaded.
		public static Action<string> BuildLevel;

		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += FrameTime;
			Time.frameCount++;
			Input.NextFrame();

			// Start, also for scripts that a Start adds.
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in Behaviours())
					if (mb.m_onEnabled && !mb.m_started && !mb.m_destroyed)
					{
						any = true;
						mb.m_started = true;
						mb.OnLifecycle("Start");
					}
				if (!any)
					break;
			}
			RunMessage("FixedUpdate");
			RunMessage("Update");
			Coroutines.RunInvokes();
			Coroutines.Resume();
			RunMessage("LateUpdate");
			Object.ProcessPendingDestroys();
			Application.ProcessPendingLoads();
		}

		static void RunMessage(string message)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.m_onEnabled && mb.m_started && !mb.m_destroyed)
					mb.OnLifecycle(message);
		}

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.s_scene.ToArray())
				foreach (Component c in go.m_components)
					if (c is MonoBehaviour)
						list.Add((MonoBehaviour)c);
			return list;
		}

		public static GameObject[] SceneObjects()
		{
			return GameObject.s_scene.ToArray();
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++)
				Frame();
		}

		public static bool RunUntil(Func<bool> done, int maxFrames)
		{
			for (int i = 0; i < maxFrames && !done(); i++)
				Frame();
			return done();
		}

		public static void Reset()
		{
			foreach (GameObject go in GameObject.s_scene.ToArray())
			{
				if (go.m_destroyed || go.transform.parent != null)
					continue;
				try
				{
					Object.DestroyNow(go);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
			GameObject.s_scene.Clear();
			Object.s_pendingDestroy.Clear();
			Coroutines.Clear();
			Time.Reset();
			Random.Reset();
			Input.Reset();
			Application.Reset();
			LoadedLevels.Clear();
			BuildLevel = null;
			Screen.Reset();
			QualitySettings.Reset();
			Resources.Reset();
			PlayerPrefs.Load();
		}
	}
}
