/*
 * Shows numbered tutorial steps as a localized text over a dimming image, with animated hand
 * pointers for some steps. The instance sets itself as the static Instance when enabled and clears
 * it, along with the shared instruction flag, when disabled. Steps 4 and 5 hide themselves after
 * five seconds and then call PlayArea_In, while step 100 hides the whole layer at once.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class InstructionHandler : MonoBehaviour {

	public static InstructionHandler Instance;
	public Text _InsText;
	public Image _HandImg;
	public Image _HandImg1;
	public Image _AlphaImg;

	void OnEnable()
	{
		Instance = this;
	}

	void OnDisable()
	{
		StaticVariables._isInstructionAvalaible = false;
		Instance = null;
	}

	/// <summary>
	/// Numbers without a case leave the images as they are and only clear the text.
	/// </summary>
	public void ShowInstruction(int insNo)
	{
		string insts = string.Empty;


		switch(insNo)
		{
		case 1:
			_HandImg.enabled = true;
			_HandImg1.enabled = false;
			iTween.MoveTo(_HandImg.gameObject,iTween.Hash("x",_HandImg.gameObject.transform.localPosition.x + 200f, "time",1f,"islocal",true,"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.easeInOutQuart));
			insts = "" + LanguageHandler.Instance.getStringForKey(eLanguageKeys.ins1);
			_AlphaImg.enabled = true;
			break;

		 case 2 :
			_HandImg.enabled = false;
			_HandImg1.enabled = false;
			insts = "" + LanguageHandler.Instance.getStringForKey(eLanguageKeys.ins2);
			_AlphaImg.enabled = true;
			break;

		case 3:
			_HandImg.enabled = false;
			_HandImg1.enabled = true;
			// Any earlier looping tween on the hand is removed first so tweens do not stack on the
			// same object.
			if(_HandImg1.GetComponent <iTween>())
				DestroyImmediate(_HandImg1.GetComponent <iTween>());
			iTween.MoveTo(_HandImg1.gameObject,iTween.Hash("y",_HandImg1.gameObject.transform.localPosition.y - 150f, "time",1f,"islocal",true,"looptype",iTween.LoopType.loop,"easetype",iTween.EaseType.easeInOutQuart));
			insts = "" + LanguageHandler.Instance.getStringForKey(eLanguageKeys.ins3);
			_AlphaImg.enabled = true;
			break;

		case 4:
			_HandImg.enabled = true;
			_HandImg1.enabled = false;
			if(_HandImg.GetComponent <iTween>())
				DestroyImmediate(_HandImg.GetComponent <iTween>());
			iTween.MoveTo(_HandImg.gameObject,iTween.Hash("x",_HandImg.gameObject.transform.localPosition.x + 200f, "time",1f,"islocal",true,"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.easeInOutQuart));
			insts = "" + LanguageHandler.Instance.getStringForKey(eLanguageKeys.ins4);
			_AlphaImg.enabled = true;
			// Invoke calls the method by name, so renaming DisableToucheAfterDelay breaks the
			// auto-hide.
			Invoke("DisableToucheAfterDelay",5);
			break;

		case 5:
			// The hand images keep whatever state the previous step left them in.
			insts = "" + LanguageHandler.Instance.getStringForKey(eLanguageKeys.ins5);
			_AlphaImg.enabled = true;
			Invoke("DisableToucheAfterDelay",5);
			break;

		case 6:
			_HandImg.enabled = false;
			_HandImg1.enabled = false;
			if(_HandImg1.GetComponent <iTween>())
				DestroyImmediate(_HandImg1.GetComponent <iTween>());
			insts = "" + LanguageHandler.Instance.getStringForKey(eLanguageKeys.ins6);
			StaticVariables._isInstructionAvalaible = false;
			_AlphaImg.enabled = true;
			break;

		case 100 : // hide layer
			insts = "";
			StaticVariables._isInstructionAvalaible = false;
			_AlphaImg.enabled = false;
			_HandImg.enabled = false;
			_HandImg1.enabled = false;
			break;
		}
		_InsText.text = insts;
	}

	/// <summary>
	/// Hides the tutorial layer and hands control back to the play area.
	/// </summary>
	void DisableToucheAfterDelay()
	{
		ShowInstruction(100);
		StaticVariables._isInstructionAvalaible = false;
		PlayArea_UI.myScript.PlayArea_In();
	}
}
