using System;
using System.Reflection;
using UnityEngine;

// Menu objects as the scenes hold them: a script's unset object references get their own child objects.
// Go, Label, Many, Inactive and LoadButton serve the other *Scene builders and tests too.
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

	public static UILabel Label(string name, Transform parent = null)
	{
		return Go(name, parent).AddComponent<UILabel>();
	}

	public static T[] Many<T>(int count, Func<int, T> make)
	{
		T[] items = new T[count];
		for (int i = 0; i < count; i++)
			items[i] = make(i);
		return items;
	}

	// Hidden objects name0, name1, ... (locked images, markers, icons the scripts show).
	public static GameObject[] Inactive(string name, int count, Transform parent = null)
	{
		return Many(count, i => Go(name + i, parent, false));
	}

	// A menu button that loads a level (and selects a game mode, where it names one) behind its loading screen.
	public static TELBELOR_LoadLevelOnClick LoadButton(string name, string level, TELBELOR_GameManager.GameModeType mode = TELBELOR_GameManager.GameModeType.None)
	{
		TELBELOR_LoadLevelOnClick button = Go(name).AddComponent<TELBELOR_LoadLevelOnClick>();
		button.gameObject.AddComponent<BoxCollider>();
		button.levelName = level;
		button.m_gameModeSelected = mode;
		button.m_loadingScreen = Go("Loading", null, false);
		return button;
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

	// A support item's equip toggle in the hangar.
	public static SCR_ToggleEquipConsumable Toggle(TELBELOR_GameManager.SupportItemType type)
	{
		SCR_ToggleEquipConsumable toggle = Go(type.ToString()).AddComponent<SCR_ToggleEquipConsumable>();
		toggle.m_type = type;
		return toggle;
	}

	public static void Click(Component c)
	{
		Click(c.gameObject);
	}

	// As NGUI: a touch reaches only an active object whose collider, if any, is on.
	public static void Click(GameObject go)
	{
		Collider c = go.GetComponent<Collider>();
		if (go.activeInHierarchy && (c == null || c.enabled))
			go.SendMessage("OnClick");
	}
}
