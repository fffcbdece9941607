// Stand-in for the Unity engine (UnityEngine): Application (level loads, quit, URLs, reachability, platform).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		class PendingLoad
		{
			public int index;
			public string name;
			public AsyncOperation operation;
		}

		static List<PendingLoad> s_pending = new List<PendingLoad>();

		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get; private set; } = "";

		public static NetworkReachability internetReachability
		{
			get
			{
				// Reads the INTERNET_REACHABLE environment variable instead of the device: "0"
				// means offline, and anything else, unset included, means LAN.
				return Environment.GetEnvironmentVariable("INTERNET_REACHABLE") == "0"
					? NetworkReachability.NotReachable
					: NetworkReachability.ReachableViaLocalAreaNetwork;
			}
		}

		/// <summary>
		/// Fixed to LinuxPlayer on every machine, while Unity reports the platform it actually runs
		/// on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static void LoadLevel(string name) { Queue(IndexOf(name), name, null); }

		public static void LoadLevel(int index) { Queue(index, NameOf(index), null); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			var op = new AsyncOperation();
			Queue(IndexOf(name), name, op);
			return op;
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			var op = new AsyncOperation();
			Queue(index, NameOf(index), op);
			return op;
		}

		public static void Quit()
		{
			// Only logs, while a Unity player exits.
			Debug.Log("Application.Quit");
		}

		public static void OpenURL(string url)
		{
			// Only logs, while Unity opens the URL in the system's browser or handler.
			Debug.Log("Application.OpenURL " + url);
		}

		static int IndexOf(string name)
		{
			string[] names = EngineLoop.LevelNames;
			return names == null ? -1 : Array.IndexOf(names, name);
		}

		static string NameOf(int index)
		{
			string[] names = EngineLoop.LevelNames;
			return names != null && index >= 0 && index < names.Length ? names[index] : "";
		}

		static void Queue(int index, string name, AsyncOperation op)
		{
			s_pending.Add(new PendingLoad { index = index, name = name, operation = op });
		}

		// End of frame: runs the requested loads in order; an async one not allowed to activate holds the rest.
		internal static void ProcessPendingLoads()
		{
			while (s_pending.Count > 0)
			{
				PendingLoad load = s_pending[0];
				if (load.operation != null && !load.operation.allowSceneActivation)
					return;
				s_pending.RemoveAt(0);
				DoLoad(load);
			}
		}

		static void DoLoad(PendingLoad load)
		{
			foreach (GameObject go in GameObject.s_scene.ToArray())
				if (!go.m_destroyed && go.transform.parent == null && !go.m_dontDestroyOnLoad)
					Object.DestroyNow(go);
			loadedLevel = load.index;
			loadedLevelName = load.name;
			EngineLoop.LoadedLevels.Add(load.name != "" ? load.name : "#" + load.index);
			if (load.operation != null)
				load.operation.m_isDone = true;
			if (EngineLoop.BuildLevel != null)
				EngineLoop.BuildLevel(load.name);
			foreach (GameObject go in GameObject.s_scene.ToArray())
				if (!go.m_destroyed && go.activeInHierarchy)
					Messages.SendToObject(go, "OnLevelWasLoaded", load.index);
		}

		internal static void Reset()
		{
			s_pending.Clear();
			loadedLevel = 0;
			loadedLevelName = "";
		}
	}
}
