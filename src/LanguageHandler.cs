/*
 * Persistent singleton wrapper around SmartLocalization's LanguageManager. On first launch it
 * stores a language code matched to the device language, and later it serves lookups by enum key
 * and switches the active language.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class LanguageHandler : MonoBehaviour {

	public static LanguageHandler Instance = null;

	void Awake ()
	{
		// A second copy is destroyed before it can touch PlayerPrefs or survive the scene load.
		if (Instance == null)
			Instance = this;
		else
		{
			Destroy(gameObject);
			return;
		}

		CheckDeviceLanguage();
		DontDestroyOnLoad(this.gameObject);
	}

	private void CheckDeviceLanguage()
	{
		// A stored choice, whether from the player or an earlier launch, always overrides the
		// device language.
		if(PlayerPrefs.HasKey("LanguageSelected") == true)
		{
			return;
		}

		SystemLanguage language = Application.systemLanguage;


		// Device languages with no case here store nothing, so the key stays unset and the check
		// runs again on the next launch.
		switch(language)
		{
			case SystemLanguage.English :
				PlayerPrefs.SetString("LanguageSelected",eLanguages.en.ToString());
				break;

			case SystemLanguage.Korean :
				PlayerPrefs.SetString("LanguageSelected",eLanguages.ko.ToString());
				break;

			case SystemLanguage.Arabic :
				PlayerPrefs.SetString("LanguageSelected",eLanguages.ar.ToString());
				break;

			case SystemLanguage.Chinese :
				PlayerPrefs.SetString("LanguageSelected",eLanguages.zhCHT.ToString());
				break;

			case SystemLanguage.Dutch :
				PlayerPrefs.SetString("LanguageSelected",eLanguages.nl.ToString());
				break;

			case SystemLanguage.French :
				PlayerPrefs.SetString("LanguageSelected",eLanguages.fr.ToString());
				break;

			case SystemLanguage.German :
				PlayerPrefs.SetString("LanguageSelected",eLanguages.de.ToString());
				break;

			case SystemLanguage.Italian :
				PlayerPrefs.SetString("LanguageSelected",eLanguages.it.ToString());
				break;

			case SystemLanguage.Japanese :
				PlayerPrefs.SetString("LanguageSelected",eLanguages.ja.ToString());
				break;

			case SystemLanguage.Portuguese :
				PlayerPrefs.SetString("LanguageSelected",eLanguages.pt.ToString());
				break;

			case SystemLanguage.Russian :
				PlayerPrefs.SetString("LanguageSelected",eLanguages.ru.ToString());
				break;

			case SystemLanguage.Spanish :
				PlayerPrefs.SetString("LanguageSelected",eLanguages.es.ToString());
				break;
		}
	}	

	bool isUpper = false;

	public string getStringForKey(eLanguageKeys key)
	{
		// The lookup key is the enum name in lower case, e.g. ins1 becomes "ins1".
		string text = LanguageManager.Instance.GetTextValue(key.ToString().ToLower());

		if(isUpper)
		 	text = text.ToUpper();

		return text;
	}

	/// <summary>
	/// The choice is saved before the switch, so CheckDeviceLanguage will not override it on the
	/// next launch.
	/// </summary>
	public void ChangeLanguage(eLanguages lang)
	{
		PlayerPrefs.SetString("LanguageSelected",lang.ToString());

		string language = PlayerPrefs.GetString("LanguageSelected");

		if(language == eLanguages.en.ToString())
		{
			isUpper = false;
		}

		// The enum name cannot contain a hyphen, so Traditional Chinese is passed as "zh-CHT"
		// explicitly.
		if(lang != eLanguages.zhCHT)
			LanguageManager.Instance.ChangeLanguage(lang.ToString());
		else
			LanguageManager.Instance.ChangeLanguage("zh-CHT");
	}
}
