// Stand-in for the Unity engine (UnityEngine): PlayerPrefs (kept in <PLAYERPREFS_DIR>/playerprefs.json, written at each change).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store s_store;

		static string FilePath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("PLAYERPREFS_DIR");
				if (string.IsNullOrEmpty(dir))
					dir = Path.Combine(Directory.GetCurrentDirectory(), ".playerprefs");
				return Path.Combine(dir, "playerprefs.json");
			}
		}

		static Store Data
		{
			get
			{
				if (s_store == null)
					Load();
				return s_store;
			}
		}

		internal static void Load()
		{
			s_store = null;
			string path = FilePath;
			if (File.Exists(path))
			{
				try
				{
					s_store = JsonSerializer.Deserialize<Store>(File.ReadAllText(path));
				}
				catch (JsonException e)
				{
					Debug.LogError("PlayerPrefs: cannot read " + path + ": " + e.Message);
				}
			}
			if (s_store == null)
				s_store = new Store();
			if (s_store.strings == null)
				s_store.strings = new Dictionary<string, string>();
		}

		public static void Save()
		{
			string path = FilePath;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, JsonSerializer.Serialize(Data, new JsonSerializerOptions { WriteIndented = true }));
		}

		public static void SetString(string key, string value) { Data.strings[key] = value; Save(); }

		public static string GetString(string key, string defaultValue) { string v; return Data.strings.TryGetValue(key, out v) ? v : defaultValue; }
	}
}
