// Replacement for NGUI (outside UI library): UILocalize (sets its label's text to its key's text, again whenever the language changes).
using System.Collections.Generic;
using UnityEngine;

public class UILocalize : MonoBehaviour
{
	// The key; when empty, the label's text at the first localize is taken as the key.
	public string key;

	static List<UILocalize> s_enabled = new List<UILocalize>();
	string mLanguage;
	bool mStarted;

	void OnEnable()
	{
		s_enabled.Add(this);
		if (mStarted && mLanguage != Localization.instance.currentLanguage)
			Localize();
	}

	void OnDisable()
	{
		s_enabled.Remove(this);
	}

	void Start()
	{
		mStarted = true;
		Localize();
	}

	public void Localize()
	{
		Localization loc = Localization.instance;
		UILabel label = GetComponent<UILabel>();
		if (string.IsNullOrEmpty(key) && mLanguage == null && label != null)
			key = label.text;
		string text = string.IsNullOrEmpty(key) ? loc.Get(name) : loc.Get(key);
		if (label != null)
			label.text = text;
		mLanguage = loc.currentLanguage;
	}

	// After a language switch: every enabled one shows the new language.
	internal static void LocalizeAll()
	{
		s_enabled.RemoveAll(l => l == null);
		foreach (UILocalize l in s_enabled.ToArray())
			l.Localize();
	}
}
