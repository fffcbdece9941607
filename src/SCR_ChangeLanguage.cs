/*
 * Drives the language popup in settings, which opens on the current language. Choosing an entry
 * switches the localization language and updates the popup label. It then saves the choice to the
 * profile and tells the font switcher and the language-dependent labels to refresh.
 */
using UnityEngine;

public class SCR_ChangeLanguage : MonoBehaviour
{
	
    public UIPopupList popup;
	public UILabel popUpLanguageLabel;
	
	public TELBELOR_SwitchFont switchFont;

	public SCR_LabelLanguageSet langSetRateUs;
	public SCR_LabelLanguageSet langSetMoreGamesKorean;
	public SCR_LabelLanguageSet langSetMoreGamesJapanese;

	public SCR_ShowHideLanguage changeLabels;
	
	void Awake()
	{
		// Popup item names are the settings prefix plus the language name; for example, current
		// language French gives MainMenu_Settings_French.
		string key = "MainMenu_Settings_"+Localization.instance.currentLanguage;
		
		popup.selection = key;
	}

    void OnSelectionChange(string selectedItemName)
	{
		// An unknown item name leaves the current language unchanged, so the label below still
		// shows the old language.
		switch(selectedItemName)
		{
			case "MainMenu_Settings_German":
				Localization.instance.currentLanguage = "German";
				break;
			case "MainMenu_Settings_Spanish":
				Localization.instance.currentLanguage = "Spanish";
				break;
			case "MainMenu_Settings_Italian":
				Localization.instance.currentLanguage = "Italian";
				break;
			case "MainMenu_Settings_French":
				Localization.instance.currentLanguage = "French";
				break;
			case "MainMenu_Settings_English":
				Localization.instance.currentLanguage = "English";
				break;
			case "MainMenu_Settings_Korean":
				Localization.instance.currentLanguage = "Korean";
				break;
			case "MainMenu_Settings_Japanese":
				Localization.instance.currentLanguage = "Japanese";
				break;
		}
		// The popup is set to the clicked item even when the language did not change.
		popup.selection = selectedItemName;

		string key = "MainMenu_Settings_"+Localization.instance.currentLanguage;
		popUpLanguageLabel.text = Localization.Localize(key);
		
		// The language is saved to the profile before fonts and labels refresh.
		TELBELOR_GameManager.Instance.m_playerProfile.SaveCurrentLanguage();
		
		switchFont.ChangeFont();
		langSetRateUs.ChangeLanguageSet();
		langSetMoreGamesKorean.ChangeLanguageSet();
		langSetMoreGamesJapanese.ChangeLanguageSet();
		changeLabels.ChangeLabels();
    }
	
	void OnDestroy()
	{ 
		popup = null; 
		popUpLanguageLabel = null; 
		switchFont = null; 
		langSetRateUs = null; 
		langSetMoreGamesKorean = null; 
		langSetMoreGamesJapanese = null; 
		changeLabels = null; 
	}
}
