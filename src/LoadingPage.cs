/*
 * Runs a loading screen with localized text and a progress bar. Awake applies the saved language
 * to the texts; Start sets the scene state, sends a HideGPlus call and schedules LoadNextScene
 * after two seconds, which picks the target scene and starts the async load whose progress Update
 * shows.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingPage : MonoBehaviour
{
	
	private AsyncOperation _async;
	public Image _progressBar;
	public Text _LoadingText;
	public Text _Instruction;
	private bool isChangeScene;
	private float timerVal;

	void Awake ()
	{
		eLanguages mLang = eLanguages.en;

		// With no language saved yet the en default above applies; Enum.Parse throws if the saved
		// string is not an eLanguages name.
		if (PlayerPrefs.HasKey ("LanguageSelected"))
			mLang = (eLanguages)System.Enum.Parse (typeof(eLanguages), PlayerPrefs.GetString ("LanguageSelected"));
	
		LanguageHandler.Instance.ChangeLanguage (mLang);
		_loading = string.Empty + LanguageHandler.Instance.getStringForKey (eLanguageKeys.loading);
		_LoadingText.text = _loading + " " + 0 + "%";
		if (_Instruction) {
			_Instruction.text = string.Empty + LanguageHandler.Instance.getStringForKey (eLanguageKeys.note);
		}

	}

	void Start ()
	{
		StaticVariables.mCurrentScene = e_SCENE_STATE.Scene_Loading;

		GameObject _temp = new GameObject ();

		iTween.MoveTo (_temp, iTween.Hash ("x", 10, "time", 1.0f));
		isChangeScene = false;
		timerVal = 0;

		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.HideGPlus, string.Empty, null, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
		Invoke ("LoadNextScene", 2.0f);
		_progressBar.fillAmount = 0;
	}

	void LoadNextScene ()
	{

		// With no arrows left, a Theme scene as target and _ArrowFreeTimeAva at 0, the player is
		// sent to LevelSelection instead.
		if (PlayerPrefs.GetInt (StaticVariables._sTotalArrows) <= 0 &&
			StaticVariables._SceneToLoad.Contains ("Theme") && 
			PlayerPrefs.GetInt (StaticVariables._ArrowFreeTimeAva) == 0) {
			StaticVariables._SceneToLoad = "LevelSelection";
		}

		StartCoroutine (loadLEvelTest ());
	}

	string getInstruction ()
	{
		string returnVal = string.Empty;
		// Integer Random.Range excludes 7, so values 0 to 6 come out and the tip shared by 5 and 6
		// appears twice as often as each other tip.
		int _ri = Random.Range (0, 7);
		if (_ri == 0) {
			returnVal = "Each track has alternative routes.Some are ideal for performaing tricks, others are good for speed.";
		} else if (_ri == 1) {
			returnVal = "Perform more stunts and earn coins.";
		} else if (_ri == 2) {
			returnVal = "Upgrade your character and have more chances to earn coins.";
		} else if (_ri == 3) {
			returnVal = "Come back daily to get suprise gifts from daily bonus.";
		} else if (_ri == 4) {
			returnVal = "10xp = 1 coins, So earn more points through stunts and earn more coins.";
		} else if (_ri == 5 || _ri == 6) {
			returnVal = "Perform combo stunts and get more XP points.";
		}
		return returnVal;
	}

	IEnumerator loadLEvelTest ()
	{

		// An empty target loads nothing, leaving _async null so Update never moves the bar from 0.
		if (StaticVariables._SceneToLoad == string.Empty) {	
			yield break;
		}

		_async = Application.LoadLevelAsync (StaticVariables._SceneToLoad);
		_async.allowSceneActivation = true;
		
		yield return _async;
	}

	private string _loading;

	void Update ()
	{
		if (!isChangeScene && _async != null) {
			// Unity reports about 0.9 once loading is done and only activation remains, so
			// dividing by 0.9 maps that to a full bar; progress 0.45 gives fill 0.5 and 50%.
			_progressBar.fillAmount = (_async.progress / (float)0.9);
			_LoadingText.text = _loading + " " + Mathf.FloorToInt (_async.progress / (float)0.9 * 100) + "%";
		}
	}

}
