// Stand-in for the Unity engine (UnityEngine): Object (base of engine objects; Instantiate, Destroy, DontDestroyOnLoad).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_name = "";
		internal bool m_destroyed;

		public virtual string name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		// --- Instantiate ---

		public static Object Instantiate(Object original)
		{
			return Clone(original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, position, rotation);
		}

		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			if (go == null && original is Component)
				go = ((Component)original).gameObject;
			if (go == null)
			{
				Object copy = (Object)original.MemberwiseClone();
				copy.m_destroyed = false;
				copy.m_name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = GameObject.CopyTree(go, null, map);
			clone.name = go.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component)
					CopySerializedFields(pair.Key, pair.Value, map);
			if (position.HasValue)
			{
				clone.transform.position = position.Value;
				clone.transform.rotation = rotation.Value;
			}
			clone.EnterScene();
			if (original is Component)
				return map[original];
			return clone;
		}

		// Unity's serialization rules: public or [SerializeField] instance fields, not [NonSerialized], of serializable types.
		internal static bool IsSerializedField(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized)
				return false;
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
				return false;
			return IsSerializableType(f.FieldType);
		}

		internal static bool IsSerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsArray)
				return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return IsSerializableType(t.GetGenericArguments()[0]);
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsGenericType)
				return false;
			if (t.IsValueType)
				return t.Namespace == "UnityEngine" || t.IsSerializable;
			return t.IsSerializable;
		}

		internal static IEnumerable<FieldInfo> SerializedFields(Type t)
		{
			for (Type c = t; c != null && c != typeof(object) && c != typeof(Object); c = c.BaseType)
				foreach (FieldInfo f in c.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (IsSerializedField(f))
						yield return f;
		}

		static void CopySerializedFields(object from, object to, Dictionary<Object, Object> map)
		{
			if (from is Transform)
				return;
			foreach (FieldInfo f in SerializedFields(from.GetType()))
				f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map, 0));
		}

		static object CopyValue(object value, Type type, Dictionary<Object, Object> map, int depth)
		{
			if (value == null)
				return null;
			if (value is Object)
			{
				Object mapped;
				return map.TryGetValue((Object)value, out mapped) ? mapped : value;
			}
			Type vt = value.GetType();
			if (vt.IsPrimitive || vt.IsEnum || value is string)
				return value;
			if (depth > 7)
				return null;
			if (vt.IsArray)
			{
				Array src = (Array)value;
				Array dst = Array.CreateInstance(vt.GetElementType(), src.Length);
				for (int i = 0; i < src.Length; i++)
					dst.SetValue(CopyValue(src.GetValue(i), vt.GetElementType(), map, depth + 1), i);
				return dst;
			}
			if (value is IList && vt.IsGenericType)
			{
				IList src = (IList)value;
				IList dst = (IList)Activator.CreateInstance(vt);
				Type et = vt.GetGenericArguments()[0];
				foreach (object e in src)
					dst.Add(CopyValue(e, et, map, depth + 1));
				return dst;
			}
			if (vt.IsValueType && vt.Namespace == "UnityEngine")
				return value;
			object copy = vt.IsValueType ? value : Activator.CreateInstance(vt, true);
			foreach (FieldInfo f in SerializedFields(vt))
				f.SetValue(copy, CopyValue(f.GetValue(value), f.FieldType, map, depth + 1));
			return copy;
		}

		// --- Destroy ---

		internal static List<Object> s_pendingDestroy = new List<Object>();

		public static void Destroy(Object obj)
		{
			if (!IsNull(obj))
				s_pendingDestroy.Add(obj);
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (IsNull(obj))
				return;
			if (obj is GameObject)
				((GameObject)obj).DestroyTree();
			else if (obj is Component)
			{
				Component c = (Component)obj;
				if (c is Transform)
				{
					Debug.LogError("Destroying the transform component is not allowed.");
					return;
				}
				c.gameObject.RemoveComponent(c);
			}
			else
				obj.m_destroyed = true;
		}

		// Runs the deferred destroys (end of frame).
		internal static void ProcessPendingDestroys()
		{
			for (int guard = 0; guard < 100 && s_pendingDestroy.Count > 0; guard++)
			{
				var due = new List<Object>(s_pendingDestroy);
				s_pendingDestroy.Clear();
				foreach (Object o in due)
					DestroyNow(o);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
				go = ((Component)target).gameObject;
			if (go != null)
				go.transform.root.gameObject.m_dontDestroyOnLoad = true;
		}
	}
}
