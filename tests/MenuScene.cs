using System;
using System.Reflection;
using UnityEngine;

// Menu objects as the scenes hold them: a script's unset object references get their own child objects.
public static class MenuScene
{
	public static GameObject Go(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	// A touchable NGUI button (its collider is what UIButton.isEnabled turns off).
	public static GameObject Button(string name, Transform parent = null)
	{
		GameObject go = Go(name, parent);
		go.AddComponent<BoxCollider>();
		go.AddComponent<UIButton>();
		return go;
	}

	// Builds the script on an inactive object, lets setup set what the test names, gives every other
	// public reference its own child (GameObjects hidden, like popups and locked images; arrays empty),
	// then activates it so Awake/OnEnable see a whole scene.
	public static T Build<T>(string name = null, Action<T> setup = null, Transform parent = null) where T : Component
	{
		GameObject go = Go(name ?? typeof(T).Name, parent, false);
		T c = go.AddComponent<T>();
		if (setup != null)
			setup(c);
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(c) != null)
				continue;
			Type t = f.FieldType;
			if (t == typeof(GameObject))
				f.SetValue(c, Go(f.Name, go.transform, false));
			else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
				f.SetValue(c, Go(f.Name, go.transform).AddComponent(t));
			else if (t.IsArray)
				f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
		}
		go.SetActive(true);
		return c;
	}

	public static void Click(Component c)
	{
		c.gameObject.SendMessage("OnClick");
	}

	public static void Click(GameObject go)
	{
		go.SendMessage("OnClick");
	}
}
