// Stand-in for the Unity engine (UnityEngine): finding script types by name (AddComponent(string), Resources data).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class TypeFinder
	{
		static Dictionary<string, Type> s_cache = new Dictionary<string, Type>();
		static bool s_triedGame;

		// By simple name across the loaded assemblies (the game's first, then the stand-ins), then by full name.
		public static Type Find(string name)
		{
			Type found;
			if (s_cache.TryGetValue(name, out found))
				return found;
			if (!s_triedGame)
			{
				s_triedGame = true;
				try { Assembly.Load("Game"); } catch (Exception) { }
			}
			var assemblies = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
			assemblies.Sort((a, b) => Rank(a).CompareTo(Rank(b)));
			foreach (Assembly a in assemblies)
			{
				Type[] types;
				try { types = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
					if (t != null && t.Name == name && !t.IsNested)
					{
						found = t;
						break;
					}
				if (found != null)
					break;
			}
			if (found == null)
				foreach (Assembly a in assemblies)
				{
					found = a.GetType(name);
					if (found != null)
						break;
				}
			if (found != null)
				s_cache[name] = found;
			return found;
		}

		static int Rank(Assembly a)
		{
			string n = a.GetName().Name;
			if (n == "Game")
				return 0;
			if (n == "Stubs")
				return 1;
			return n.StartsWith("System") || n.StartsWith("Microsoft") ? 3 : 2;
		}
	}
}
