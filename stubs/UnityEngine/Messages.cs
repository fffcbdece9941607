// Stand-in for the Unity engine (UnityEngine): calling script methods by name (messages, lifecycle, Invoke).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		static Dictionary<(Type, string), MethodInfo[]> s_methods = new Dictionary<(Type, string), MethodInfo[]>();

		// Instance methods of that name, private and inherited ones too, the most derived first.
		public static MethodInfo[] Find(Type type, string name)
		{
			MethodInfo[] found;
			if (s_methods.TryGetValue((type, name), out found))
				return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters)
						list.Add(m);
			found = list.ToArray();
			s_methods[(type, name)] = found;
			return found;
		}

		static MethodInfo Pick(MethodInfo[] methods, bool hasArg)
		{
			MethodInfo best = null;
			foreach (MethodInfo m in methods)
			{
				int n = m.GetParameters().Length;
				if ((n == 1) == hasArg)
					return m;
				if (best == null)
					best = m;
			}
			return best;
		}

		// Calls the method on the behaviour if it has one; an IEnumerator result runs as a coroutine. Returns whether it had one.
		public static bool Call(MonoBehaviour target, string name, object arg, bool hasArg)
		{
			MethodInfo m = Pick(Find(target.GetType(), name), hasArg);
			if (m == null)
				return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				object a = arg;
				Type pt = ps[0].ParameterType;
				if (a == null && pt.IsValueType)
					a = Activator.CreateInstance(pt);
				else if (a != null && !pt.IsInstanceOfType(a) && a is IConvertible && (pt.IsPrimitive || pt.IsEnum))
					a = pt.IsEnum ? Enum.ToObject(pt, a) : Convert.ChangeType(a, pt);
				args = new object[] { a };
			}
			try
			{
				object result = m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
				if (result is IEnumerator)
					target.StartCoroutine((IEnumerator)result);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			return true;
		}

		// Sends to every script on the object; returns whether any had the method.
		public static bool SendToObject(GameObject go, string name, object arg)
		{
			bool received = false;
			foreach (Component c in go.m_components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.m_destroyed)
					continue;
				received |= Call(mb, name, arg, arg != null);
			}
			return received;
		}
	}
}
