/*
 * Refreshes a set of UI texts by writing each one's localized string for its paired key, used
 * after a change of language.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class LanguageConvertHandler : MonoBehaviour {

	public LocalisationStringWithKey[] _textToConvertWithKey;


	public void ChangeLanguageText()
	{
		for(int i=0; i<_textToConvertWithKey.Length; i++)
		{
			_textToConvertWithKey[i]._textToLocalise.text = "" + LanguageHandler.Instance.getStringForKey(_textToConvertWithKey[i]._KeyForText);
		}
	}
}

[System.Serializable]
public class LocalisationStringWithKey
{
	public Text _textToLocalise;
	public eLanguageKeys _KeyForText;
}
