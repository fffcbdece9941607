// Stand-in for the Unity engine (UnityEngine): GameObject (components, activation, messages, scene look-ups).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		// Scene objects (not prefab assets), in creation order.
		internal static List<GameObject> s_scene = new List<GameObject>();

		internal List<Component> m_components = new List<Component>();
		Transform m_transform;
		internal bool m_activeSelf = true;
		internal bool m_inScene;
		internal bool m_dontDestroyOnLoad;
		internal string m_tag = "Untagged";

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			if (inScene)
			{
				m_inScene = true;
				s_scene.Add(this);
			}
		}

		public Transform transform { get { return m_transform; } }

		public string tag
		{
			get { return m_tag; }
			// Any string is accepted in this stub, unlike Unity, which throws when the tag is not
			// defined in the project's tag list.
			set { m_tag = value; }
		}

		/// <summary>
		/// Any value is kept in this stub, unlike Unity, which logs an error for a layer outside 0
		/// to 31.
		/// </summary>
		public int layer { get; set; }

		public bool activeSelf { get { return m_activeSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_transform; t != null; t = t.m_parent)
					if (!t.m_gameObject.m_activeSelf)
						return false;
				return !m_destroyed;
			}
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf == value)
				return;
			m_activeSelf = value;
			RefreshTree();
		}

		// Runs Awake/OnEnable/OnDisable for this object and its children after an activation change.
		internal void RefreshTree()
		{
			if (!m_inScene || m_destroyed)
				return;
			foreach (Component c in m_components.ToArray())
				c.RefreshState();
			foreach (Transform child in m_transform.m_children.ToArray())
				child.m_gameObject.RefreshTree();
		}

		// Puts a copied or loaded tree into the scene: Awake/OnEnable where active.
		internal void EnterScene()
		{
			MarkInScene();
			RefreshTree();
		}

		void MarkInScene()
		{
			if (!m_inScene)
			{
				m_inScene = true;
				s_scene.Add(this);
			}
			foreach (Transform child in m_transform.m_children.ToArray())
				child.m_gameObject.MarkInScene();
		}

		// Copies this tree (without the scene); fills map with original -> copy for objects and components.
		internal static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject dst = new GameObject(src.name, false);
			dst.m_tag = src.m_tag;
			dst.layer = src.layer;
			dst.m_activeSelf = src.m_activeSelf;
			map[src] = dst;
			map[src.m_transform] = dst.m_transform;
			dst.m_transform.m_localPosition = src.m_transform.m_localPosition;
			dst.m_transform.m_localRotation = src.m_transform.m_localRotation;
			dst.m_transform.m_localScale = src.m_transform.m_localScale;
			if (parent != null)
			{
				dst.m_transform.m_parent = parent;
				parent.m_children.Add(dst.m_transform);
			}
			foreach (Component c in src.m_components)
			{
				if (c is Transform || c.m_destroyed)
					continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.m_gameObject = dst;
				if (c is Behaviour)
					((Behaviour)copy).m_enabled = ((Behaviour)c).m_enabled;
				dst.m_components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.m_transform.m_children)
				CopyTree(child.m_gameObject, dst.m_transform, map);
			return dst;
		}

		internal void DestroyTree()
		{
			if (m_destroyed)
				return;
			if (m_transform.m_parent != null)
			{
				m_transform.m_parent.m_children.Remove(m_transform);
				m_transform.m_parent = null;
			}
			var all = new List<GameObject>();
			Collect(all);
			foreach (GameObject go in all)
				go.m_destroying = true;
			foreach (GameObject go in all)
				foreach (Component c in go.m_components.ToArray())
					c.RefreshState();
			foreach (GameObject go in all)
				foreach (Component c in go.m_components.ToArray())
					c.CallDestroy();
			foreach (GameObject go in all)
			{
				go.m_destroyed = true;
				foreach (Component c in go.m_components)
					c.m_destroyed = true;
				s_scene.Remove(go);
			}
		}

		internal bool m_destroying;

		void Collect(List<GameObject> list)
		{
			list.Add(this);
			foreach (Transform child in m_transform.m_children)
				child.m_gameObject.Collect(list);
		}

		// --- Components ---

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(string className)
		{
			Type t = TypeFinder.Find(className);
			if (t == null || !typeof(Component).IsAssignableFrom(t))
			{
				Debug.LogError("AddComponent: script '" + className + "' not found");
				return null;
			}
			return AddComponent(t);
		}

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_gameObject = this;
			m_components.Add(c);
			if (m_inScene)
				c.RefreshState();
			return c;
		}

		internal void RemoveComponent(Component c)
		{
			c.m_removing = true;
			c.RefreshState();
			c.CallDestroy();
			m_components.Remove(c);
			c.m_destroyed = true;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_components)
				if (c is T && !c.m_destroyed)
					return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
				if (type.IsInstanceOfType(c) && !c.m_destroyed)
					return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_components)
				if (!c.m_destroyed && HasTypeName(c.GetType(), type))
					return c;
			return null;
		}

		static bool HasTypeName(Type t, string name)
		{
			for (; t != null; t = t.BaseType)
				if (t.Name == name || t.FullName == name)
					return true;
			return false;
		}

		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy)
				return default(T);
			T c = GetComponent<T>();
			if (c != null)
				return c;
			foreach (Transform child in m_transform.m_children)
			{
				c = child.m_gameObject.GetComponentInChildren<T>();
				if (c != null)
					return c;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			CollectInChildren(list, includeInactive);
			return list.ToArray();
		}

		void CollectInChildren<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			foreach (Component c in m_components)
				if (c is T && !c.m_destroyed)
					list.Add((T)(object)c);
			foreach (Transform child in m_transform.m_children)
				child.m_gameObject.CollectInChildren(list, includeInactive);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		// --- Messages ---

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			// Reaches the scripts of an inactive object too in this stub, unlike Unity, which
			// sends no messages to inactive objects.
			bool received = Messages.SendToObject(this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName, object parameter)
		{
			if (!Broadcast(methodName, parameter))
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		bool Broadcast(string methodName, object parameter)
		{
			if (!activeInHierarchy)
				return false;
			bool received = Messages.SendToObject(this, methodName, parameter);
			foreach (Transform child in m_transform.m_children.ToArray())
				received |= child.m_gameObject.Broadcast(methodName, parameter);
			return received;
		}

		// --- Scene look-ups ---

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				bool rooted = name.StartsWith("/");
				string path = name.TrimStart('/');
				int slash = path.IndexOf('/');
				string first = slash < 0 ? path : path.Substring(0, slash);
				string rest = slash < 0 ? null : path.Substring(slash + 1);
				foreach (GameObject go in s_scene.ToArray())
				{
					if (go.m_destroyed || go.name != first || (rooted && go.m_transform.m_parent != null))
						continue;
					Transform t = rest == null ? go.m_transform : go.m_transform.Find(rest);
					if (t != null && t.m_gameObject.activeInHierarchy)
						return t.m_gameObject;
				}
				return null;
			}
			foreach (GameObject go in s_scene)
				if (!go.m_destroyed && go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}
	}
}
