/*
 * Shows a language drop-down: it labels the current language from the saved preference, animates
 * its list open or shut, and applies a chosen language. Buttons call OnLangSelect with a name,
 * which sets isOpen; Update eases the container's vertical scale toward that state each frame, and
 * chosen languages pass to MenuHandler through SetLang.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropDownLangSelect : MonoBehaviour {

	public RectTransform _Container;
	public Text _selectedLang;

	/// <summary>
	/// Target state for the Update animation: true grows the list to full height, false shrinks it
	/// to zero.
	/// </summary>
	private bool isOpen;
	// Use this for initialization
	void Start () {
		isOpen = false;
		// The saved string must exactly match an eLanguages name, or Enum.Parse throws and the
		// label is left unset.
		eLanguages currentLan = (eLanguages)System.Enum.Parse(typeof(eLanguages), PlayerPrefs.GetString("LanguageSelected"));
		
		switch(currentLan)
		{
		case eLanguages.en:
			_selectedLang.text = "ENGLISH";
			break;
		case eLanguages.ko:
			_selectedLang.text = "KOREAN";
			break;
		case eLanguages.de:
			_selectedLang.text = "GERMAN";
			break;
		case eLanguages.es:
			_selectedLang.text = "SPANISH";
			break;
		case eLanguages.fr:
			_selectedLang.text = "FRENCH";
			break;
		case eLanguages.it:
			_selectedLang.text = "ITALIANO";
			break;
		case eLanguages.ja:
			_selectedLang.text = "JAPANESE";
			break;
		case eLanguages.nl:
			_selectedLang.text = "DUTCH";
			break;
		case eLanguages.pt:
			_selectedLang.text = "PORTUGESE";
			break;
		case eLanguages.ru:
			_selectedLang.text = "RUSSIAN";
			break;
		case eLanguages.zhCHT:
			_selectedLang.text = "CHINESE";
			break;
		case eLanguages.ar:
			_selectedLang.text = "ARABIC";
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 currentScale = _Container.localScale;
		// Closes a share of the remaining gap each frame. At 60 fps that is 10/60 ≈ 0.17, so the
		// scale nears 1 or 0 without ever reaching it exactly.
		currentScale.y = Mathf.Lerp(currentScale.y, isOpen ? 1 : 0, Time.deltaTime * 10f);
		_Container.localScale = currentScale;
	}

	public void OnLangSelect(string _btnName)
	{
		// Button presses are ignored outside the main menu, so the list neither toggles nor
		// changes language.
		if(StaticVariables.mMenuState != e_MENU_STATE.MAIN_MENU)
			return;

		// Any name not handled below does nothing and leaves the list as it was.
		if(_btnName == "LangSelect")
		{
			isOpen = !isOpen;
		}
		else
		{
			if(_btnName == "EN")
			{
				isOpen = false;
				_selectedLang.text = "ENGLISH";
				SetLang(eLanguages.en);
			}
			else if(_btnName == "KO")
			{
				isOpen = false;
				_selectedLang.text = "KOREAN";
				SetLang(eLanguages.ko);
			}
			else if(_btnName == "DE")
			{
				isOpen = false;
				_selectedLang.text = "GERMAN";
				SetLang(eLanguages.de);
			}
			else if(_btnName == "ES")
			{
				isOpen = false;
				_selectedLang.text = "SPANISH";
				SetLang(eLanguages.es);
			}
			else if(_btnName == "FR")
			{
				isOpen = false;
				_selectedLang.text = "FRENCH";
				SetLang(eLanguages.fr);
			}
			else if(_btnName == "IT")
			{
				isOpen = false;
				_selectedLang.text = "ITALIANO";
				SetLang(eLanguages.it);
			}
			else if(_btnName == "JA")
			{
				isOpen = false;
				_selectedLang.text = "JAPANESE";
				SetLang(eLanguages.ja);
			}
			else if(_btnName == "NL")
			{
				isOpen = false;
				_selectedLang.text = "DUTCH";
				SetLang(eLanguages.nl);
			}
			else if(_btnName == "PT")
			{
				isOpen = false;
				_selectedLang.text = "PORTUGESE";
				SetLang(eLanguages.pt);
			}
			else if(_btnName == "RU")
			{
				isOpen = false;
				_selectedLang.text = "RUSSIAN";
				SetLang(eLanguages.ru);
			}
			else if(_btnName == "ZHCHT")
			{
				isOpen = false;
				_selectedLang.text = "CHINESE";
				SetLang(eLanguages.zhCHT);
			}
			else if(_btnName == "AR")
			{
				isOpen = false;
				_selectedLang.text = "ARABIC";
				SetLang(eLanguages.ar);
			}
		}
	}
	
	public void CloseLangPopUP()
	{
		isOpen = false;
	}

	private void SetLang(eLanguages mLan)
	{
		// Without a MenuHandler instance, the label still changes but the language is never
		// applied.
		if(MenuHandler.Instance)
		{
			MenuHandler.Instance.ChangeLang(mLan);
		}
	}
}
