// Replacement for NGUI (outside UI library): Localization (the texts of the current language, read from Resources/<Language>.txt lines "key = value").
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
	static Localization mInstance;

	Dictionary<string, string> mDictionary = new Dictionary<string, string>();
	string mLanguage;
	string mPreviousLanguage = "";

	// Made on first use, kept across level loads.
	public static Localization instance
	{
		get
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("_Localization");
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<Localization>();
			}
			return mInstance;
		}
	}

	void Awake()
	{
		if (mInstance == null)
			mInstance = this;
	}

	public string currentLanguage
	{
		get
		{
			if (mLanguage == null)
				// English before any is chosen; the chosen one is kept in PlayerPrefs "Language".
				Load(PlayerPrefs.GetString("Language", "English"));
			return mLanguage;
		}
		set
		{
			if (value == null)
				value = "";
			string before = currentLanguage;
			if (before == value)
				return;
			mPreviousLanguage = before;
			Load(value);
			PlayerPrefs.SetString("Language", value);
			UILocalize.LocalizeAll();
		}
	}

	// The language shown before the last switch ("" before the first).
	public string previousLanguage { get { return mPreviousLanguage; } }

	// A key's text in the current language, or the key itself when the language has none.
	public string Get(string key)
	{
		string text;
		string language = currentLanguage; // the first read loads the language
		if (key != null && mDictionary.TryGetValue(key, out text))
			return text;
		return key;
	}

	public static string Localize(string key)
	{
		return instance.Get(key);
	}

	// Lines "key = value"; blank lines and lines starting with "//" are skipped; "\n" in a value is a line break.
	void Load(string language)
	{
		mLanguage = language;
		mDictionary.Clear();
		TextAsset asset = language.Length > 0 ? Resources.Load(language, typeof(TextAsset)) as TextAsset : null;
		if (asset == null)
		{
			if (language.Length > 0)
				Debug.LogWarning("Localization: no language file Resources/" + language + ".txt");
			return;
		}
		foreach (string raw in asset.text.Split('\n'))
		{
			string line = raw.Trim();
			int eq = line.IndexOf('=');
			if (line.Length == 0 || line.StartsWith("//") || eq < 0)
				continue;
			string key = line.Substring(0, eq).Trim();
			mDictionary[key] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
		}
	}
}
