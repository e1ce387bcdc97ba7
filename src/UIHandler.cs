/*
 * Drives the in-game UI for a level: it swaps the gameplay HUD, pause, level-failed and
 * level-complete screens and opens popups for exit, skip level, extra time, arrows, shop, missions
 * and sharing. StaticVariables.mGameState is the shared switch. Popup openers set it to None and
 * pass their own state to the PopUpEffects entry animation, and OnButtonClick picks its action
 * from the current value, so a tag only works in the state that expects it. Update runs the
 * per-second level countdown and the freeze power-up timer, but only after SetDataOnStart has set
 * isDataSet. Coins, arrows, unlocks and stars are read from and written to PlayerPrefs, and many
 * steps are chained through Invoke by method name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/** \file UIHandler.cs
  * This Script holds the functionality of all the In-game UIs and the respective actions and animations 
  * File consits of all the UI connections with their action functionalities
  * All the UI's are dealt and handled here     
  * UI's can be Popups or Screens 
  */

/**
 * \class UIHandler
 * Unity UI Handler is a class which is a instance based to hold the Score ,Coins ,Timer and etc..
 * UI components are referenced , Initialized ,UI events are call backed
 * Components are loaded based on the action
 * UI Events are handled here
 */

/*!
 * <b>Classes Inherited</b>
 * 
 * UnityEngine_Monobehaviour
 */

public class UIHandler : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so the last Awake to run wins; other scripts reach the handler through
	/// this field.
	/// </summary>
	public static UIHandler Instance;
	/// <summary>
	/// Screen and popup roots wired in the Inspector. DeactivateAllCanvas touches only the in-game,
	/// pause, failed and complete screens; the popups are shown and hidden through their
	/// PopUpEffects animations.
	/// </summary>
	public GameObject _InGameUI,_LevelFailedUI,_LevelCompleteUI,_PauseUI,_ExitLevel,_ExitGame,_RateIt,_ShareIt,_Shop,_ArrowPurchase,_SkipLevel,_ExtraTimePopUp,_NoArrowsPopUp,_MissionsPopUp,_AnimalIndicatorPopUp,_ShareContent;    
	/// <summary>
	/// Scene objects found by the names "Canvas" and "_TCKCanvas"; either can be null, so every use
	/// checks it before SetActive.
	/// </summary>
	GameObject _CharacterSliderCanvas, _CharacterTPSMovementController;
	/// <summary>
	/// Looked up lazily the first time the shop closes back to the arrow purchase popup, then
	/// reused.
	/// </summary>
	ArrowPurchaseHandler _arrowPurchaseHandlerScript;

	/// <summary>
	/// Stays false until SetDataOnStart runs; until then Update handles only the Escape key.
	/// </summary>
	private bool isDataSet;
	/// <summary>
	/// When true, OnNextLevelClick shows the share-content popup instead of loading the next level;
	/// it is cleared on level complete and when that popup opens.
	/// </summary>
	private bool isShowContentShare;
	private int shareCount;

	enum e_UI_STATE 
	{
		None = 0,
		InGame ,
		LevelComplete,
		LevelFailed,
		Pause,
	}
	
	#region GameInGameTextAttributes 
	[Space(10.0f)]
	[Header("Game Text Attributes")]
	public Text _TimerText;
	[Tooltip("Number of Target")]
	public Text _TargetCount;
	public Text _ScoreText;
	[Tooltip("Number of Arrows Avaliable")]
	public Text _ArrowText;

	private int _iTargetsHit;

	public Text _MissionText;

	[Header("Free arrow Timer")]
	public GameObject TimerForFreeArrows;

	#endregion

	#region LevelFailedVariables 
	[Header("Level Failed Variables")]
	public Text _LfTextDisplay;

	private bool isSaveData;

	/// <summary>
	/// Accumulates frame time; each time it passes 1.0 one second is taken off the level timer.
	/// </summary>
	private float _fTimerCalculationRef;
	public GameObject _gWatchVideoForTime;
	/// <summary>
	/// Set when the player declines the time video, which lets CheckForLevelFailedSkipLevel offer
	/// the extra-time popup instead of the failed screen.
	/// </summary>
	private bool isFromTimerZero;

	[HideInInspector]
	public e_GAME_UI_STATE _previousState;
	public Text _SkipCoinCount, _ExtraTimeCoinCount;
	/// <summary>
	/// Text OnShowLevelFailedUI puts on the failed screen; callers set it just before scheduling
	/// that method.
	/// </summary>
	private string _LFText="Target Not Completed.";
	public string [] _facts = new string[]{"",""};
	/// <summary>
	/// Its Length sets how many steps the pause hint rotation has before it wraps to index 0.
	/// </summary>
	public string[] _Hints = new string[]{"",""};
	/// <summary>
	/// Makes the animal indicator after the world 2, level 12 mission popup appear only once for
	/// this handler.
	/// </summary>
	private bool isAnimalIndicatorShowed;

	#endregion

	#region LevelCompleteVariables 
	[Header("Level Complete Variables")]
	public Text _TimerBonus;
	public Text _TargetBonus,_totalRewardsBonus,_arrowsGainedBonus;
	#endregion 

	#region AnimalAttackEffect 
	[Header("Animal Attack Effect")]
	public Text _aniText;
	private Color _textColor;
	#endregion

	#region PauseVariables
	[Header("Pause Region:")]
	public Text _FactTitle;
	public Text _FactText;
	public Text _HintText;
	public Image _Health;
	/// <summary>
	/// Captured from _Health before the fade so IncreaseRedFadness changes only the alpha.
	/// </summary>
	private Color _HealthColor;
	#endregion

	#region FreezePowerUPEnabling 
	[Header("Freeze PowerUP :")]
	public GameObject _FreezeButton;

	[HideInInspector]
	public float _fFreeTimer;
	#endregion

	/**
     * @brief 
     *		-		Monobehavior Awake Method - applies the selected language and sets the instance
     */

    void Awake()
    {
		// The stored "LanguageSelected" string must be an eLanguages name, since Enum.Parse throws
		// on an empty or unknown string before any language is applied.
		eLanguages _selectedLanguageValue = eLanguages.en;
		_selectedLanguageValue = (eLanguages)System.Enum.Parse (typeof(eLanguages), 
		                                                PlayerPrefs.GetString ("LanguageSelected"));
		LanguageHandler.Instance.ChangeLanguage (_selectedLanguageValue);
		GetComponent <LanguageConvertHandler> ().ChangeLanguageText ();
		Instance = this;
	}
	

    /**
	 * @brief 
	 *        -Start Method of a Monobehavior Class
	 *        -Resets the control mode and updates the free arrow timer indicator
	 */

	void Start () 
	{
		// Starts in third-person control, so OnShowGamePlayUI shows the TPS controller rather than
		// the slider canvas.
		StaticVariables.b_IsFPSControl = false;
		updateArrowFreeTime ();
	}

	/// <summary>
	/// Common return path to play from every popup: it restores time scale, sets both state flags
	/// to playing, shows only the HUD, slides the play area in and shows the control canvas that
	/// matches the control mode.
	/// </summary>
	public void OnShowGamePlayUI()
	{
		Time.timeScale = 1.0f;
		GameManager._manager._GameState = eGAMESTATE.PlayArea;
		DeactivateAllCanvas ();
		StaticVariables.mGameState = e_GAME_UI_STATE.InGame;
		_InGameUI.SetActive (true);
		PlayArea_UI.myScript.PlayArea_In ();
		updateArrowFreeTime ();
		// Only one control canvas is shown, chosen by b_IsFPSControl, and each reference is
		// null-checked because the Find calls may fail.
		if (_CharacterSliderCanvas && StaticVariables.b_IsFPSControl) {
			_CharacterSliderCanvas.SetActive (true);
		}
		if (_CharacterTPSMovementController && !StaticVariables.b_IsFPSControl) {
			_CharacterTPSMovementController.SetActive (true);
		}
	}

	/// <summary>
	/// Clears both references and finds them again by name; the null checks always pass because of
	/// the clears above.
	/// </summary>
	void FindSliderCanvas()
	{
		_CharacterSliderCanvas = null;
		_CharacterTPSMovementController = null;
		if (_CharacterSliderCanvas == null) {
			_CharacterSliderCanvas = GameObject.Find ("Canvas");
		}
		if (_CharacterTPSMovementController == null) {
			_CharacterTPSMovementController = GameObject.Find ("_TCKCanvas");
		}
	}

	/////////////// Hide or Show UI to work with PopUps //////////
	public void HidePlayAreaUI()
	{
		// Sets the popup game state and hides the play area and both control canvases, but leaves
		// mGameState to the caller. It is also invoked by name, so renaming breaks those delayed
		// calls.
		GameManager._manager._GameState = eGAMESTATE.PopUp;
		PlayArea_UI.myScript.PlayArea_Out ();
		if(_CharacterSliderCanvas)
		{
			_CharacterSliderCanvas.SetActive(false);
		}
		if(_CharacterTPSMovementController)
		{
			_CharacterTPSMovementController.SetActive(false);
		}
	}
	/////////////// End Hide or Show UI to work with PopUps //////////


	public void updateArrowFreeTime()
	{
		// A missing key reads as 0, so the free-arrow timer stays hidden until the key is set to a
		// nonzero value.
		if (PlayerPrefs.GetInt (StaticVariables._ArrowFreeTimeAva) == 0) {
			TimerForFreeArrows.SetActive(false);
		}
		else
		{
			TimerForFreeArrows.SetActive(true);
		}
	}

	void BuyMorePopUp()
	{

	}

	/// <summary>
	/// Shows the failed screen with the current _LFText, schedules ads through
	/// ConditionCheckInLevelFail and hides the HUD and controls.
	/// </summary>
	public void OnShowLevelFailedUI()
	{
		if (_LfTextDisplay) 
		{
			_LfTextDisplay.text = _LFText;
		}
		// Once this count is nonzero, CheckForLevelFailedSkipLevel no longer offers extra time on
		// a timeout.
		StaticVariables._iTimeOutLFCount++;
		ConditionCheckInLevelFail ();
		StaticVariables.mGameState = e_GAME_UI_STATE.None;
		GameManager._manager._GameState = eGAMESTATE.PopUp;
		DeactivateAllCanvas ();
		HidePlayAreaUI ();
		_LevelFailedUI.SetActive (true);
	}

	/// <summary>
	/// Ignored while the freeze power-up is active. Otherwise it saves the next-level unlock, hides
	/// the HUD and opens the complete screen, and the rewards are filled in 0.05 seconds later by
	/// setValuesAfterLevelComplete.
	/// </summary>
	public void OnshowLevelCompleteUI()
	{
		if(StaticVariables._isFreezePowerUp){return;}
		StaticVariables._isInstructionAvalaible = false;
		StaticVariables.mGameState = e_GAME_UI_STATE.None;
		GameManager._manager._GameState = eGAMESTATE.PopUp;
		DeactivateAllCanvas ();
		string _sUnlockedLevels = StaticVariables._sLevelsUnlockedInWorld + StaticVariables._iSelectedWorld;
		// Unlocks only forward, and never past the last level. Example: in world 2, finishing
		// level 5 of 20 while the stored unlock is 5 writes 6 under the world 2 key; replaying
		// level 3 writes nothing.
		if(StaticVariables._iCurrentLevelNo < StaticVariables._iTotalLevels && PlayerPrefs.GetInt(_sUnlockedLevels) < (StaticVariables._iCurrentLevelNo+1)) {
			PlayerPrefs.SetInt(_sUnlockedLevels, StaticVariables._iCurrentLevelNo+1);
			isSaveData = true;
		}
		HidePlayAreaUI ();
		ConditionCheckInLevelComplete ();
		_LevelCompleteUI.SetActive (true);
		Invoke ("setValuesAfterLevelComplete", 0.05f);
	}

	/// <summary>
	/// Picks the world to go to after the last level of a world; OnNextLevelClick calls it only
	/// when the current level is not below the total.
	/// </summary>
	void OnUnlockCheck()
	{
		StaticVariables.b_IsShowWorldSelectionInStart = true;
		// Moves to the next world and level 1 only if worlds remain and the stored unlocked-world
		// count is still below the next world number.
		if (StaticVariables._iCurrentLevelNo == StaticVariables._iTotalLevels && StaticVariables._iSelectedWorld < StaticVariables._iTotalWorlds && PlayerPrefs.GetInt (StaticVariables._sUnlockedWorldCount) < (StaticVariables._iSelectedWorld + 1)) {
			Debug.Log ("Unlock check - TRUE");
			StaticVariables.b_IsShowWorldSelectionInStart = true;
			StaticVariables._iSelectedWorld++;
			StaticVariables._iCurrentLevelNo = 1;
		} else if (StaticVariables._iSelectedWorld == StaticVariables._iTotalWorlds) {
			StaticVariables._iSelectedWorld = 1;
		} else {
			StaticVariables._iSelectedWorld++;
		}
	}


	/// <summary>
	/// Opens the pause popup with a fresh fact and hint; the HUD is hidden by the caller in
	/// OnButtonClick first.
	/// </summary>
	public void OnShowPauseUI()
	{
		GameManager._manager._GameState = eGAMESTATE.PopUp;
		StaticVariables.mGameState = e_GAME_UI_STATE.None;
		_PauseUI.SetActive (true);
		EnterFactTextOnPause ();
		StartCoroutine (_PauseUI.GetComponent<PopUpEffects> ().OnEntryAnimation (e_GAME_UI_STATE.Pause));
	}

	public void OnClosePause()
	{
		// Time scale is restored before the exit animation starts, so the game runs again while
		// the popup animates out.
		Time.timeScale = 1.0f;
		StartCoroutine(_PauseUI.GetComponent<PopUpEffects>().OnExitAnimation());
	}

	/// <summary>
	/// Coroutine that sets the time scale after a delay; WaitForSeconds uses scaled time, so it
	/// never finishes while the time scale is 0.
	/// </summary>
	public IEnumerator SetTimeScaleValue (float TimeValue, float WaitTime)
	{
		yield return new WaitForSeconds (WaitTime);
		Time.timeScale = TimeValue;
	}


	/// <summary>
	/// Hides only the four main screens; popups keep whatever state they have.
	/// </summary>
	private void DeactivateAllCanvas()
	{
		_InGameUI.SetActive (false);
		_PauseUI.SetActive (false);
		_LevelFailedUI.SetActive (false);
		_LevelCompleteUI.SetActive (false);
	}


	public void OnTargetHitChangeValues()
	{
		// Shows hits over total, for example 3 hit of 10 as "3/10", plus the score and the arrows
		// left.
		_TargetCount.text = string.Empty + StaticVariables._iTotalTargetsHitInLevel + "/" + StaticVariables._iTotalTargetsInLevel;
		_ScoreText.text = string.Empty + StaticVariables._iTotalScoreInLevel;
		_ArrowText.text = string.Empty + StaticVariables._iTotalArrowsInLevel;
       
	}

	void setMissionDatas()
	{
		// Cleared first so the label stays empty when there is no InGameLevelsManager.
		_MissionText.text = string.Empty;
		if (InGameLevelsManager.Instance) 
		{
			_MissionText.text = string.Empty + InGameLevelsManager.Instance._MissionString;
		}
	}

	public void WatchVideoforTime()
	{
		_gWatchVideoForTime.SetActive (false);
		// Sets the remaining time to 30 seconds rather than adding to it; since the value is above
		// zero again, Update resumes the countdown.
		StaticVariables._iTotalTimeForLevelsinsec = 30;
	}

	/// <summary>
	/// Declining the time video goes to the failure check by the timeout path.
	/// </summary>
	public void VideoNotWatched()
	{
		_gWatchVideoForTime.SetActive (false);
		isFromTimerZero = true;
		CheckForLevelFailedSkipLevel ();
	}

	public void WatchVideoforArrow()
	{
		// Replaces the arrow count with 5, whatever it was, then refreshes the HUD and returns to
		// play.
		StaticVariables._iTotalArrowsInLevel = 5;
		_NoArrowsPopUp.SetActive (false);
		StaticVariables.mGameState = e_GAME_UI_STATE.InGame;
		PlayArea_UI.myScript.PlayArea_In ();
		OnTargetHitChangeValues ();
		OnShowGamePlayUI ();
	}



	void Update () {
		// Escape acts as the back button through OnButtonClick, and it is handled before the
		// isDataSet check, so it works even before data is set.
		if (Input.GetKeyDown (KeyCode.Escape))
			OnButtonClick (StaticVariables._backButtonString);
		if(!isDataSet || StaticVariables._bIsCameraEffects){return;}

		// A level time of 100000 means the level is untimed, so the countdown never runs for it;
		// it also stops at zero, and while instructions show or the freeze power-up is active.
		if(StaticVariables.mGameState == e_GAME_UI_STATE.InGame && StaticVariables._iTotalTimeForLevelsinsec != 100000 && StaticVariables._iTotalTimeForLevelsinsec > 0 && !StaticVariables._isInstructionAvalaible && !StaticVariables._isFreezePowerUp)
		{
			// Example: a 90-second level ticks down once per accumulated second. When it reaches 0
			// the watch-video prompt appears, and the greater-than-zero test stops any further
			// ticks.
			_fTimerCalculationRef += Time.deltaTime;
			if(_fTimerCalculationRef > 1.0f)
			{
				// The accumulator resets to 0 instead of subtracting 1, so the fraction past one
				// second is dropped and each tick runs slightly longer than a second.
				_fTimerCalculationRef = 0.0f;
				StaticVariables._iTotalTimeForLevelsinsec--;
				ChangeTimerOnUpdate();
				if(StaticVariables._iTotalTimeForLevelsinsec <= 0)
				{
					_gWatchVideoForTime.SetActive(true);
				}
			}
		}

		// The freeze timer runs only while playing, so pausing or opening a popup holds the
		// remaining freeze time.
		if (StaticVariables.mGameState == e_GAME_UI_STATE.InGame && StaticVariables._isFreezePowerUp) {
			_fFreeTimer -= Time.deltaTime;
			if(_fFreeTimer <= 0.0f)
			{
				DisableFreePowerUp();
			}
		}
	}

	/// <summary>
	/// Decides what a failure leads to: the skip-level offer, the extra-time offer or the plain
	/// failed screen.
	/// </summary>
	public void CheckForLevelFailedSkipLevel()
	{
		// The skip counter is per level; a failure on a different level restarts it at 0 before
		// this failure is counted.
		if(StaticVariables._iSkipLevelNo != StaticVariables._iCurrentLevelNo)
		{
			StaticVariables._iSkipLevelVal = 0;
		}
		StaticVariables._iSkipLevelNo = StaticVariables._iCurrentLevelNo;
		StaticVariables._iSkipLevelVal +=1;
		_LFText = "Target Not Completed.";
		// Every fourth failure on the same level offers a skip. Example: failures 1 to 3 go on to
		// the later checks, failure 4 shows the skip popup, failure 8 shows it again.
		if(StaticVariables._iSkipLevelVal % 4 == 0)
		{
			ShowSkipLevel();
		}
		else if(isFromTimerZero && StaticVariables._iTimeOutLFCount == 0 && StaticVariables._iCurrentLevelNo > 2)
		{
			// Extra time is offered once: only on a timeout, only above level 2 and only while the
			// failed-screen count is still 0, which this line then sets.
			StaticVariables._iTimeOutLFCount = 1;
			_LFText = "Time Out.";
			ShowExtraTimePopUp();
		}
		else
		{
			OnShowLevelFailedUI();
		}
	}

	/// <summary>
	/// Per-level setup called from outside this class: it requests a full-screen ad, finds the
	/// control canvases, fills the HUD and opens the world's intro popups.
	/// </summary>
	public void SetDataOnStart()
	{
		if (StaticVariables._iCurrentLevelNo > 2)
		{
			// Counts entries to the bow selection page only above level 2.
			StaticVariables._BowSelectionPageEnterCount++;
		}
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.ShowFullScreenAds, string.Empty, null ,  eACHIEVEMENTS_STATE.None ,eADS_STATE.GamePlay);

		_CharacterSliderCanvas = GameObject.Find ("Canvas");
		_CharacterTPSMovementController = GameObject.Find ("_TCKCanvas");
		StaticVariables._bISCharacterInFPS = false;
		StaticVariables.mCurrentScene = e_SCENE_STATE.GamePlayArea;
		isDataSet = true;
		_iTargetsHit = 0;
		OnTargetHitChangeValues ();
		ChangeTimerOnUpdate ();
		//Versioning Start
		setMissionDatas ();
		// World 2 always opens the mission popup; world 3 opens the animal indicator on levels 1
		// and 3 only, and hides the play area 0.25 seconds later.
		if (StaticVariables._iSelectedWorld == 2) {
			ShowMissionPopUp ();
		} else if (StaticVariables._iSelectedWorld == 3) {
			if (StaticVariables._iCurrentLevelNo == 1 || StaticVariables._iCurrentLevelNo == 3) {
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				Invoke ("HidePlayAreaUI", 0.25f);
				ShowAnimalIndicatorPopUp ();
			}
		}
		//Version End

	}

	public void ChangeTimerOnUpdate()
	{
		int _minute, _sec;
		// Example: 125 seconds gives 2 minutes and 5 seconds, shown as "02 : 05".
		_minute = StaticVariables._iTotalTimeForLevelsinsec/60;
		_sec = StaticVariables._iTotalTimeForLevelsinsec%60;
		_TimerText.text = string.Empty + _minute.ToString("00") + " : " + _sec.ToString("00");
	}


    /**
     * @brief 
     *	-		This Button call back handles all the UI button actions
     *      -		The action depends on the current UI state
     */

	public void OnButtonClick(string tag)
	{
		// While instructions, camera effects or the freeze power-up are active, taps are dropped
		// unless the state is LevelComplete.
		if(StaticVariables._isInstructionAvalaible || StaticVariables._bIsCameraEffects || StaticVariables._isFreezePowerUp)
		{
			if(StaticVariables.mGameState != e_GAME_UI_STATE.LevelComplete) {return;}
		}

		// "MoreGames" is handled the same way in every state, before the state switch.
		if(tag == "MoreGames") {
			SoundManager.Instance.PlayBtnEffects ();
			OnMoreGames ();
			return;
		}

		// The state is set to None before each delayed action but the complete screen's Share, so
		// a second tap during the 0.35 second delay matches no case and is ignored.
		switch(StaticVariables.mGameState)
		{
		case e_GAME_UI_STATE.InGame:
			if(tag == "Pause") {
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				HidePlayAreaUI ();
				OnShowPauseUI ();
			}
			else if(tag == "Mission") {
				SoundManager.Instance.PlayBtnEffects ();
				// In world 2 the mission button reopens the mission popup; in other worlds the
				// same tag turns on the freeze power-up.
				if(StaticVariables._iSelectedWorld == 2)
				{
					StaticVariables.mGameState = e_GAME_UI_STATE.None;
					ShowMissionPopUp();
				}
				else
				{
					EnableFreePowerUp();
				}
			}
			else if(tag == StaticVariables._backButtonString) {
				// Back during play opens the exit-level popup rather than leaving the level at
				// once.
				GameManager._manager._GameState = eGAMESTATE.PopUp;
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				HidePlayAreaUI ();
				ShowExitLevelPopup ();
			}
			break;
		case e_GAME_UI_STATE.LevelComplete:
			// Share leaves the state at LevelComplete, so other buttons on that screen still work
			// during its delay.
			if(tag == "Share") {
				SoundManager.Instance.PlayBtnEffects ();
				Invoke ("OnShareClick", 0.35f);
			}
			else if(tag == "Next") {
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				Invoke ("OnNextLevelClick", 0.35f);
			}
			else if( tag == "Retry") {
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				Invoke ("OnRetryClick", 0.35f);
			}
			else if( tag == "Home") {
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				Invoke ("OnHomeClick", 0.35f);
			}
			else if( tag == StaticVariables._backButtonString) {
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				// The scene to load is stored first and then the loading scene is opened.
				StaticVariables._SceneToLoad = "LevelSelection";
				Application.LoadLevel ("LoadingScene");
			}
			else if( tag == "Like") {
				// Like goes straight to the external call, with no sound and no state change.
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FBLike ,string.Empty ,  null ,  eACHIEVEMENTS_STATE.None ,eADS_STATE.None);
			}
			break;
		case e_GAME_UI_STATE.LevelFailed:
			if(tag == "Retry") {
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				Invoke ("OnRetryClick", 0.35f);
			}
			else if( tag == "Home") {
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				Invoke ("OnHomeClick", 0.35f);
			}
			else if( tag == StaticVariables._backButtonString) {
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				StaticVariables._SceneToLoad = "LevelSelection";
				Application.LoadLevel ("LoadingScene");
			}
			break;
		case e_GAME_UI_STATE.Pause:
			if(tag == "Home") {
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				Invoke ("OnHomeClick", 0.35f);
			}
			else if(tag == "Resume" || tag == StaticVariables._backButtonString) {
				// The pause popup starts closing at 0.35 seconds and the HUD returns at 0.75
				// seconds.
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				Invoke ("OnClosePause", 0.35f);
				Invoke ("OnShowGamePlayUI", 0.75f);
			}
			else if(tag == "Sound") {
				SoundManager.Instance.PlayBtnEffects ();
				SoundManager.Instance.OnSoundButtonClick ();
			}
			else if(tag == "Retry") {
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				Invoke ("OnRetryClick", 0.35f);
			}
			break;
		case e_GAME_UI_STATE.ExitLevel:
			if(tag == "Yes") {
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				Invoke ("OnExitLevelYes", 0.35f);
			}
			else if(tag == "No" || tag == StaticVariables._backButtonString ) {
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				Invoke ("OnExitLevelNo", 0.35f);
			}
			else if(tag == "FeedBack") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FeedBack ,string.Empty ,  null ,  eACHIEVEMENTS_STATE.None ,eADS_STATE.None);
			}
			else if(tag == "AdsOnExit") {
			}
			break;
		case e_GAME_UI_STATE.ArrowPurchase:
			// Closing the arrow purchase popup counts as a failure and opens the failed screen
			// with the default message.
			if(tag == "Close" || tag == StaticVariables._backButtonString) 
			{
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				Invoke ("CloseArrowPurchasePopUp", 0.35f);
				_LFText = "Target Not Completed.";
				Invoke ("OnShowLevelFailedUI", 0.35f);
			}
			else if(tag == "Play")
			{
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				Invoke ("CloseArrowPurchasePopUp", 0.35f);
				Invoke ("OnShowGamePlayUI", 0.35f);
				// Play reloads the level's arrow count from the stored total and refreshes the HUD
				// at once, while the popup closes on a delay.
				StaticVariables._iTotalArrowsInLevel = PlayerPrefs.GetInt (StaticVariables._sTotalArrows);
				OnTargetHitChangeValues ();
			}
			else if(tag == "CoinBuy")
			{
				SoundManager.Instance.PlayBtnEffects ();
				// Remembers ArrowPurchase so that closing the shop refreshes that popup's coin and
				// arrow counts and returns to it.
				_previousState = StaticVariables.mGameState;
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				Invoke ("ShowShopPopup", 0.35f);
			}
			break;
		case e_GAME_UI_STATE.No_Arrows:
			if(tag == "Yes") 
			{
				// Yes moves from the no-arrows popup to the arrow purchase popup; No goes to the
				// failed screen 0.75 seconds later.
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				Invoke ("CloseNoArrowPopUp", 0.35f);
				Invoke ("ShowArrowPurchasePopup", 0.35f);
			}
			else if(tag == "No" || tag == StaticVariables._backButtonString) 
			{
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				Invoke ("CloseNoArrowPopUp", 0.35f);
				_LFText = "Target Not Completed.";
				Invoke ("OnShowLevelFailedUI", 0.75f);
			}
			break;
		case e_GAME_UI_STATE.Shop:
			if(tag == "Close" || tag == StaticVariables._backButtonString) 
			{
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				Invoke ("CloseShopPopUp", 0.35f);
				updateCoinsCount ();
				// Closing the shop refreshes the coin labels first, then updates whichever screen
				// opened it, and finally restores the previous state so that screen's buttons work
				// again.
				if(_previousState == e_GAME_UI_STATE.ArrowPurchase)
				{
					if(_arrowPurchaseHandlerScript == null){
						_arrowPurchaseHandlerScript = FindObjectOfType<ArrowPurchaseHandler>().GetComponent<ArrowPurchaseHandler>();
					}
					_arrowPurchaseHandlerScript.updateCoinAndArrowCountInGame();
				}
				else if(_previousState == e_GAME_UI_STATE.InGame)
				{
					OnShowGamePlayUI();
				}
				StaticVariables.mGameState = _previousState;
			}
			break;
		case e_GAME_UI_STATE.MissionPopUp:
			if(tag == "Close" || tag == StaticVariables._backButtonString) 
			{
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				Invoke ("CloseMissionPopUp", 0.35f);
			}
			break;
		case e_GAME_UI_STATE.AnimalIndicatorPopUp:
			if(tag == "Close") 
			{
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				Invoke ("CloseAnimalIndicatorPopUp", 0.35f);
			}
			break;
		case e_GAME_UI_STATE.SkipLevel:
			if(tag == "Yes") 
			{
				// Skip and extra-time answers run at once, without a delay or a state change; the
				// handlers decide what follows.
				SoundManager.Instance.PlayBtnEffects ();
				OnSkipLevelYesClick();
			}
			else if(tag == "No" || tag == StaticVariables._backButtonString) 
			{
				SoundManager.Instance.PlayBtnEffects ();
				OnSkipLevelNoClick();
			}
			break;
		case e_GAME_UI_STATE.ExtraTime:
			if(tag == "Yes") 
			{
				SoundManager.Instance.PlayBtnEffects ();
				OnExtraTimeYesClick();
			}
			else if(tag == "No" || tag == StaticVariables._backButtonString) 
			{
				SoundManager.Instance.PlayBtnEffects ();
				OnExtraTimeNoClick();
			}
			break;
		case e_GAME_UI_STATE.ExitGame:
			if(tag == "Yes") 
			{
				SoundManager.Instance.PlayBtnEffects ();
				// Quits the application with no delay.
				Application.Quit();
			}
			else if(tag == "No" || tag == StaticVariables._backButtonString) 
			{
				SoundManager.Instance.PlayBtnEffects ();
				// Going back to the previous state before the exit animation lets the screen under
				// the popup take taps again.
				StaticVariables.mGameState = _previousState;
				CloseExitGame();
			}
			break;
		case e_GAME_UI_STATE.ShareContent:
			if(tag == "Share") 
			{
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				OnShareContentYesClick();
			}
			else if(tag == "Close" || tag == StaticVariables._backButtonString) 
			{
				SoundManager.Instance.PlayBtnEffects ();
				StaticVariables.mGameState = e_GAME_UI_STATE.None;
				CloseShareContentPopUp();
			}
			break;

		}
	}

	void updateCoinsCount()
	{
		// Both the skip and the extra-time popups show the same stored total coin count.
		_ExtraTimeCoinCount.text= string.Empty + PlayerPrefs.GetInt (StaticVariables._sTotalCoins);
		_SkipCoinCount.text = string.Empty + PlayerPrefs.GetInt (StaticVariables._sTotalCoins);
	}


	private void OnNextLevelClick()
	{
		// A pending share-content prompt takes the place of advancing; ShowShareContentPopup
		// clears the flag, so the next call advances.
		if(isShowContentShare)
		{
			ShowShareContentPopup();
		}
		else
		{
			// Below the last level it goes to the next level in the same world; after the last
			// level OnUnlockCheck chooses the world and the level becomes 1. Example: level 20 of
			// 20 in world 1 leads to world 2, level 1.
			if (StaticVariables._iCurrentLevelNo < StaticVariables._iTotalLevels) {
				StaticVariables._iCurrentLevelNo++;
			} else {
				OnUnlockCheck ();
				StaticVariables._iCurrentLevelNo = 1;
			}
			StaticVariables._SceneToLoad = "LevelSelection";
			Application.LoadLevel ("LoadingScene");
		}

	}

	private void OnHomeClick()
	{
		Time.timeScale = 1.0f;
		StaticVariables._SceneToLoad = "MenuScene";
		Application.LoadLevel ("LoadingScene");
	}
	
	private void OnMoreGames()
	{
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames ,string.Empty ,  null ,  eACHIEVEMENTS_STATE.None ,eADS_STATE.None);
	}

	private void OnShareClick()
	{
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FBShare ,string.Empty ,  null ,  eACHIEVEMENTS_STATE.None ,eADS_STATE.None);
	}

	private void OnRetryClick()
	{
		// Reloads the current scene through the loading scene; the time scale is reset because the
		// pause state may have changed it.
		Time.timeScale = 1.0f;
		StaticVariables._SceneToLoad = Application.loadedLevelName;
		Application.LoadLevel ("LoadingScene");
	}

	private void OnLevelExit()
	{
		Time.timeScale = 1.0f;
		StaticVariables._SceneToLoad = "LevelSelection";
		Application.LoadLevel ("LoadingScene");
	}

	void ConditionCheckInLevelComplete()
	{
		isShowContentShare = false;
		// The full-screen ad is requested at 0.25 seconds and the rate and share dialogs at 1.75
		// seconds, with the level number passed in.
		Invoke ("OnShowAdsLC", 0.25f);
		Invoke ("CheckRateShare",1.75f);
	}

	void OnShowAdsLC()
	{
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.ShowFullScreenAds ,string.Empty ,  null , eACHIEVEMENTS_STATE.None ,eADS_STATE.LevelComplete);
	}

	void CheckRateShare()
	{
		AdsManager.Instance.ShowRateDialog (StaticVariables._iCurrentLevelNo);
		AdsManager.Instance.ShowShareDialog (StaticVariables._iCurrentLevelNo);
	}

	void ShowRateNative()
	{
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.Rate_Native ,string.Empty ,  null , eACHIEVEMENTS_STATE.None ,eADS_STATE.None);
	}

	void ShowShareNative()
	{
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.Share_Native ,string.Empty ,  null , eACHIEVEMENTS_STATE.None ,eADS_STATE.None);
	}
	
	void ConditionCheckInLevelFail()
	{
		// This count runs across all levels, unlike the per-level skip count. Example: the twelfth
		// failure is divisible by both 4 and 6, so the levels offer wins if it is still unbought.
		StaticVariables._LevelFailedCount ++;
		// Every fourth failure adds the unlock-levels offer after the ad while that unlock is
		// unbought; failing that, every sixth failure adds the unlock-arrows offer while that
		// unlock is unbought and the level is not the world's last. Other failures show only the ad.
		if(StaticVariables._LevelFailedCount % 4 == 0 && PlayerPrefs.GetInt(StaticVariables.b_IsAllLevelsUnlocked) == 0)
		{
			Invoke ("ShowAdsAfterLF" ,0.25f);
			Invoke("ShowUnlockLevelsNative" ,1.5f);
		}
		else if(StaticVariables._LevelFailedCount % 6 == 0 && PlayerPrefs.GetInt(StaticVariables.b_IsAllArrowsUnlocked) == 0 && StaticVariables._iCurrentLevelNo != StaticVariables._iTotalLevels)
		{
			Invoke ("ShowAdsAfterLF" ,0.25f);
			Invoke("ShowUnlockArrowsNative" ,1.5f);
		}
		else
		{
			Invoke ("ShowAdsAfterLF" ,0.25f);
		}
	}

	void ShowUnlockLevelsNative()
	{
		// OnInappSuccessCallBack is passed as the callback, so a purchase made from this prompt
		// unlocks content here.
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.UnlockLevels_Native ,string.Empty ,  OnInappSuccessCallBack , eACHIEVEMENTS_STATE.None ,eADS_STATE.None);
	}

	void ShowUnlockBowsNative()
	{
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.UnlockBows_Native ,string.Empty ,  OnInappSuccessCallBack , eACHIEVEMENTS_STATE.None ,eADS_STATE.None);
	}

	void ShowUnlockArrowsNative()
	{
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.UnlockArrows_Native ,string.Empty ,  OnInappSuccessCallBack , eACHIEVEMENTS_STATE.None ,eADS_STATE.None);
	}

	public void OnInappSuccessCallBack(eBUTTON_CALL_STATE mBtnState , string status)
	{
		// The status string is not read; state values other than the three listed cases do
		// nothing.
		switch(mBtnState)
		{
		case eBUTTON_CALL_STATE.UnlockAllLevels :
			UnlockAllLevels();
			break;
		case eBUTTON_CALL_STATE.UnlockAllBows:
			UnlockAllArrows();
			break;
		case eBUTTON_CALL_STATE.UnlockAllArrows:
			UnlockAllArrows();
			break;
		}
	}

	void UnlockAllLevels()
	{
		// Every world's unlocked-level key is set to the level total and the unlocked-world count
		// to the world total. Example: with 3 worlds and 20 levels, three keys get 20 and the
		// count gets 3.
		for(int i = 1; i <= StaticVariables._iTotalWorlds; i++)
		{
			string _sUnlockedLevels = StaticVariables._sLevelsUnlockedInWorld + i;
			PlayerPrefs.SetInt(_sUnlockedLevels, StaticVariables._iTotalLevels);
		}
		PlayerPrefs.SetInt (StaticVariables._sUnlockedWorldCount, StaticVariables._iTotalWorlds);
	}

	/// <summary>
	/// The bows and the arrows unlock purchases both write this one value to the arrow unlock key
	/// of each world.
	/// </summary>
	void UnlockAllArrows()
	{
		for(int i = 1; i <= StaticVariables._iTotalWorlds; i++)
		{
			string _sTempUnlockArrows = StaticVariables._sTotalUnlockedArrowPerWorld + i;
			PlayerPrefs.SetInt(_sTempUnlockArrows, 1111);
		}
	}

	void ShowAdsAfterLF()
	{
		// Same ad call as at level start and complete, but with the LevelFailed placement.
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.ShowFullScreenAds ,string.Empty ,  null ,  eACHIEVEMENTS_STATE.None ,eADS_STATE.LevelFailed);
	}


	private void OnSoundClick()
	{

	}

	//Exit Level Pop Up Handling
	private void ShowExitLevelPopup()
	{
		// The popup is activated before its entry animation coroutine starts.
		_ExitLevel.SetActive (true);
		StartCoroutine (_ExitLevel.GetComponent<PopUpEffects> ().OnEntryAnimation (e_GAME_UI_STATE.ExitLevel));
	}

	private void CloseExitLevel()
	{
		StartCoroutine (_ExitLevel.GetComponent<PopUpEffects> ().OnExitAnimation ());
	}

	private void OnExitLevelYes()
	{
		// Saying yes to exit counts as a failure: the failed screen opens 0.15 seconds after the
		// exit popup starts closing.
		CloseExitLevel ();
		_LFText = "Target Not Completed.";
		Invoke ("OnShowLevelFailedUI", 0.15f);
	}

	private void OnExitLevelNo()
	{
		// Play resumes 0.5 seconds after the exit popup starts closing.
		CloseExitLevel ();
		Invoke ("OnShowGamePlayUI", 0.5f);
	}

	//Exit Game Handling
	void ShowExitGame()
	{
		_ExitGame.SetActive (true);
		StartCoroutine (_ExitGame.GetComponent<PopUpEffects> ().OnEntryAnimation (e_GAME_UI_STATE.ExitGame));
	}

	private void CloseExitGame()
	{
		StartCoroutine (_ExitGame.GetComponent<PopUpEffects> ().OnExitAnimation ());
	}

	private void OnExitGameYesClick()
	{
	}

	private void OnExitGameNoClick()
	{
		
	}

	//Skip Level 
	void ShowSkipLevel()
	{
		// Refreshes the coin label and hides every main screen and the HUD before the skip popup
		// animates in.
		updateCoinsCount ();
		StaticVariables.mGameState = e_GAME_UI_STATE.None;
		GameManager._manager._GameState = eGAMESTATE.PopUp;
		DeactivateAllCanvas ();
		HidePlayAreaUI ();
		_SkipLevel.SetActive (true);
		StartCoroutine (_SkipLevel.GetComponent<PopUpEffects> ().OnEntryAnimation (e_GAME_UI_STATE.SkipLevel));
	}
	
	private void CloseSkipLevel()
	{
		StartCoroutine (_SkipLevel.GetComponent<PopUpEffects> ().OnExitAnimation ());
	}

	private void OnSkipLevelYesClick()
	{
		// The coin check reads the stored total. Example: with 100 coins and a skip cost of 50, 50
		// are written back and the skip goes ahead; with 40 coins the shop opens instead.
		int _iTCountVal = PlayerPrefs.GetInt (StaticVariables._sTotalCoins);
		if (StaticVariables._iCoinsRequiredForSkip <= _iTCountVal)
		{
			_iTCountVal -= StaticVariables._iCoinsRequiredForSkip;
			PlayerPrefs.SetInt(StaticVariables._sTotalCoins, _iTCountVal);
			CloseSkipLevel();
			string _sUnlockedLevels = StaticVariables._sLevelsUnlockedInWorld + StaticVariables._iSelectedWorld;
			// Same forward-only unlock as on level complete, so the skipped level's next level
			// becomes playable.
			if(StaticVariables._iCurrentLevelNo < StaticVariables._iTotalLevels && PlayerPrefs.GetInt(_sUnlockedLevels) < (StaticVariables._iCurrentLevelNo+1)) {
				PlayerPrefs.SetInt(_sUnlockedLevels, StaticVariables._iCurrentLevelNo+1);
			}
			// OnNextLevelClick does the advance to the next level, 0.35 seconds later.
			Invoke ("OnNextLevelClick",0.35f);
			updateCoinsCount ();
		} 
		else
		{
			// This is the tap that arrived in the SkipLevel state, so closing the shop returns to
			// the skip popup.
			_previousState = StaticVariables.mGameState;
			StaticVariables.mGameState = e_GAME_UI_STATE.None;
			Invoke ("ShowShopPopup", 0.35f);
		}
	}

	private void OnSkipLevelNoClick ()
	{
		Invoke ("OnShowLevelFailedUI", 0.35f);
		CloseSkipLevel();
	}

	//Extra Time 
	void ShowExtraTimePopUp()
	{
		updateCoinsCount ();
		StaticVariables.mGameState = e_GAME_UI_STATE.None;
		GameManager._manager._GameState = eGAMESTATE.PopUp;
		DeactivateAllCanvas ();
		HidePlayAreaUI ();
		_ExtraTimePopUp.SetActive (true);
		StartCoroutine (_ExtraTimePopUp.GetComponent<PopUpEffects> ().OnEntryAnimation (e_GAME_UI_STATE.ExtraTime));
	}

	void CloseExtraTimePopUp()
	{
		StartCoroutine (_ExtraTimePopUp.GetComponent<PopUpEffects> ().OnExitAnimation ());
	}
	
	private void OnExtraTimeNoClick ()
	{
		// Declining extra time goes to the failed screen with the timeout message.
		_LFText = "Time Out";
		Invoke ("OnShowLevelFailedUI", 0.35f);
		CloseExtraTimePopUp();
	}
	
	private void OnExtraTimeYesClick ()
	{
		int _iTCountVal = PlayerPrefs.GetInt (StaticVariables._sTotalCoins);
		// Paid from stored coins, like the skip. Without enough coins the shop opens and its close
		// returns to this popup.
		if (StaticVariables._iCoinsRequiredForExtraTime <= _iTCountVal)
		{
			_iTCountVal -= StaticVariables._iCoinsRequiredForExtraTime;
			PlayerPrefs.SetInt(StaticVariables._sTotalCoins, _iTCountVal);
			CloseExtraTimePopUp();
			// Adds 60 seconds to what remains. Example: a timer at 0 goes to 60, so Update starts
			// counting down again.
			StaticVariables._iTotalTimeForLevelsinsec = StaticVariables._iTotalTimeForLevelsinsec+(60);
			StaticVariables.mGameState = e_GAME_UI_STATE.None;
			GameManager._manager._GameState = eGAMESTATE.PopUp;
			OnShowGamePlayUI();
			updateCoinsCount ();
			// Once play is back, GameManager is asked to check the level's targets after a delay.
			GameManager._manager.FinishedLevelTargetAfterDelay ();
		} 
		else
		{
			_previousState = StaticVariables.mGameState;
			StaticVariables.mGameState = e_GAME_UI_STATE.None;
			Invoke ("ShowShopPopup", 0.35f);
		}
	}

	//Rate Share Pop Up and Complete State
	private void ShowRatePopUp()
	{
		_RateIt.SetActive (true);
		StartCoroutine (_RateIt.GetComponent<PopUpEffects> ().OnEntryAnimation (e_GAME_UI_STATE.Rate  ));
	}

	private void CloseRatePopUp()
	{
		StartCoroutine (_RateIt.GetComponent<PopUpEffects> ().OnExitAnimation ());
	}

	private void OnRateYesClick()
	{
	}

	private void OnRateNoClick()
	{

	}

	private void ShowSharePopup()
	{
		_ShareIt.SetActive (true);
		StartCoroutine (_ShareIt.GetComponent<PopUpEffects> ().OnEntryAnimation (e_GAME_UI_STATE.Share));
	}

	private void CloseSharePopUp()
	{
		StartCoroutine (_ShareIt.GetComponent<PopUpEffects> ().OnExitAnimation ());
	}

	private void OnShareYesClick()
	{
	}

	private void OnShareNoClick()
	{

	}

	private void ShowShareContentPopup()
	{
		// Cleared before showing, so that leaving this popup through OnNextLevelClick loads the
		// level instead of reopening it.
		isShowContentShare = false;
		_ShareContent.SetActive (true);
		StartCoroutine (_ShareContent.GetComponent<ShareContentScript> ().OnEntryAnimation (e_GAME_UI_STATE.ShareContent));
	}

	void CloseShareContentPopUp()
	{
		// Closing the share-content popup moves on to the next level at once; sharing first waits
		// 0.5 seconds after the external share call.
		OnNextLevelClick ();
	}

	void OnShareContentYesClick()
	{
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FBContentRewardShare, string.Empty ,null , eACHIEVEMENTS_STATE.None ,eADS_STATE.None);
		Invoke("OnNextLevelClick" , 0.5f);
	}

	void OnShareContentNoClick()
	{
		OnNextLevelClick ();
	}

	//Shop Pop Up and Complete State

	private void ShowShopPopup()
	{
		_Shop.SetActive (true);
		StartCoroutine (_Shop.GetComponent<PopUpEffects> ().OnEntryAnimation (e_GAME_UI_STATE.Shop));
	}

	private void CloseShopPopUp()
	{
		StartCoroutine (_Shop.GetComponent<PopUpEffects> ().OnExitAnimation ());
	}

	private void ShowArrowPurchasePopup()
	{
		_ArrowPurchase.SetActive (true);
		StartCoroutine (_ArrowPurchase.GetComponent<PopUpEffects> ().OnEntryAnimation (e_GAME_UI_STATE.ArrowPurchase));
	}

	private void CloseArrowPurchasePopUp()
	{
		StartCoroutine (_ArrowPurchase.GetComponent<PopUpEffects> ().OnExitAnimation ());
	}

	public void ShowNoArrowPopup()
	{
		// An active freeze ends first, which also triggers GameManager's delayed target check.
		if(StaticVariables._isFreezePowerUp)
		{
			DisableFreePowerUp();
		}
		// Ignored while another popup or a result screen is up, so the no-arrows popup is never
		// stacked over one or shown twice.
		if(StaticVariables.mGameState == e_GAME_UI_STATE.None || StaticVariables.mGameState == e_GAME_UI_STATE.No_Arrows || StaticVariables.mGameState == e_GAME_UI_STATE.LevelComplete || StaticVariables.mGameState == e_GAME_UI_STATE.LevelFailed ) {return;}
		HidePlayAreaUI ();
		StaticVariables.mGameState = e_GAME_UI_STATE.None;
		_NoArrowsPopUp.SetActive (true);
		StartCoroutine (_NoArrowsPopUp.GetComponent<PopUpEffects> ().OnEntryAnimation (e_GAME_UI_STATE.No_Arrows));
	}

	private void CloseNoArrowPopUp()
	{
		StartCoroutine (_NoArrowsPopUp.GetComponent<PopUpEffects> ().OnExitAnimation ());
	}

	public void ShowMissionPopUp()
	{
		// The mission string is rebuilt before setMissionDatas copies it into the label.
		if(InGameLevelsManager.Instance){
			InGameLevelsManager.Instance.setMissionStringBasedOnData ();
		}
		StaticVariables.mGameState = e_GAME_UI_STATE.None;
		_MissionsPopUp.SetActive (true);
		setMissionDatas ();
		// The play area is hidden 0.25 seconds after the popup starts animating in.
		Invoke ("HidePlayAreaUI", 0.25f);
		StartCoroutine (_MissionsPopUp.GetComponent<PopUpEffects> ().OnEntryAnimation (e_GAME_UI_STATE.MissionPopUp));
	}

	private void CloseMissionPopUp()
	{
		StartCoroutine (_MissionsPopUp.GetComponent<PopUpEffects> ().OnExitAnimation ());
		// Only world 2, level 12 follows the mission popup with the animal indicator, and only
		// once; every other close returns to play.
		if (StaticVariables._iSelectedWorld == 2 && StaticVariables._iCurrentLevelNo == 12 && !isAnimalIndicatorShowed) {
			ShowAnimalIndicatorPopUp();
		} else {
			OnShowGamePlayUI ();
			GameManager._manager.FinishedLevelTargetAfterDelay ();
		}
	}

	public void ShowAnimalIndicatorPopUp()
	{		
		// Marks the indicator as shown so CloseMissionPopUp will not show it again.
		isAnimalIndicatorShowed = true;
			
		StaticVariables.mGameState = e_GAME_UI_STATE.None;
		_AnimalIndicatorPopUp.SetActive (true);
		StartCoroutine (_AnimalIndicatorPopUp.GetComponent<PopUpEffects> ().OnEntryAnimation (e_GAME_UI_STATE.AnimalIndicatorPopUp));
	}
	
	private void CloseAnimalIndicatorPopUp()
	{
		// Closing returns straight to play and asks GameManager for its delayed target check.
		StartCoroutine (_AnimalIndicatorPopUp.GetComponent<PopUpEffects> ().OnExitAnimation ());
		OnShowGamePlayUI ();
		GameManager._manager.FinishedLevelTargetAfterDelay ();
	}



	public void CheckForArrowCountAfterTimer()
	{
		// Zero or negative arrows open the no-arrows popup, which applies its own state checks.
		if (StaticVariables._iTotalArrowsInLevel <= 0)
		{
			ShowNoArrowPopup();
		}
	}
	
	void setValuesAfterLevelComplete()
	{
		int _iTotalTargets;
		_iTotalTargets = StaticVariables._iTotalTargetsInLevel;
		// Timer bonus is two coins per second left on the clock, so 40 seconds remaining pays 80
		// coins; an untimed level (100000) pays none.
		int _iTimerBonus = StaticVariables._iTotalTimeForLevelsinsec == 100000 ? 0 : StaticVariables._iTotalTimeForLevelsinsec * 2;//multipling the generated time with 2
		// Each target pays 25 coins. Example: 8 targets give 200, and with the timer bonus from 40
		// seconds left (80) the total is 280. World 2 uses the level manager's fixed forest reward
		// instead.
		int _iTargetBonus = _iTotalTargets * 25;
		//forest
		if (StaticVariables._iSelectedWorld == 2) {
			_iTargetBonus = InGameLevelsManager.Instance.rewardForForestTheme;
		}
		int _cTotal = _iTargetBonus + _iTimerBonus;
		//Updating Current Coins
		int tempCoin = PlayerPrefs.GetInt (StaticVariables._sTotalCoins) + (_cTotal);
		PlayerPrefs.SetInt (StaticVariables._sTotalCoins, tempCoin);
		//end

		//Updating Arrow Count
		int tempArrow = PlayerPrefs.GetInt (StaticVariables._sTotalArrows) + _iTotalTargets;
		// Arrows equal to the target count are added only while the free-arrow time key is 0; the
		// counting animation below follows the same rule.
		if (PlayerPrefs.GetInt (StaticVariables._ArrowFreeTimeAva) == 0) 
		{
			PlayerPrefs.SetInt(StaticVariables._sTotalArrows, tempArrow);
		}

		// Stars come from arrows used against targets. Example with 10 targets: 10 arrows give 3
		// stars, 11 to 15 give 2 and 16 or more give 1; fewer than 10 also gives 2, since only
		// equality gives 3.
		int star = 1;
		if (StaticVariables._iArrowUsedInLevel == _iTotalTargets) {
			star = 3;
		}
		else if (StaticVariables._iArrowUsedInLevel <= _iTotalTargets * 1.5f) {
			star = 2;
		}

		string _sStarText = StaticVariables._sStarsForLevels + StaticVariables._iSelectedWorld + "_" + StaticVariables._iCurrentLevelNo;
		// Only a better result is saved, so replaying a level never lowers its stars.
		int _iPrevStarCount = PlayerPrefs.GetInt(_sStarText);
		if(star > _iPrevStarCount) {
			PlayerPrefs.SetInt(_sStarText , star);
		}

		// The labels count up from 0 one after another, starting at 0.8, 1.0, 1.2 and 1.35
		// seconds; iTween calls the named increment methods with the current value.
		iTween.ValueTo (this.gameObject, iTween.Hash (
			"from", 0, "to",_iTimerBonus, "onupdate", "incrementTimerBonus", "onupdatetarget", this.gameObject , "time", 0.25f, "delay",0.8));
		iTween.ValueTo (this.gameObject, iTween.Hash (
			"from", 0, "to", _iTargetBonus , "onupdate", "incrementTargetBonus", "onupdatetarget", this.gameObject , "time", 0.25f, "delay",1.0f));
		iTween.ValueTo (this.gameObject, iTween.Hash (
			"from", 0, "to", _cTotal , "onupdate", "incrementTotalBonus", "onupdatetarget", this.gameObject , "time", 0.25f, "delay",1.2f));
		if (PlayerPrefs.GetInt (StaticVariables._ArrowFreeTimeAva) == 0) 
		{
			iTween.ValueTo (this.gameObject, iTween.Hash (
				"from", 0, "to", _iTotalTargets, "onupdate", "incrementArrowCount", "onupdatetarget", this.gameObject , "time", 0.25f, "delay",1.35f));
		}

		UpdateTotalStarsCount ();
	}

	void UpdateTotalStarsCount()
	{
		// Adds the saved stars of every level in every world, with unplayed levels reading 0, and
		// stores the sum.
		int _iTotalStarCount = 0;
		string _sTempStarValue = string.Empty;
		for (int i = 1; i <= StaticVariables._iTotalWorlds; i++) {
			for(int j = 1; j <= StaticVariables._iTotalLevels; j++) {
				_sTempStarValue = StaticVariables._sStarsForLevels + i + "_" + j;
				_iTotalStarCount += PlayerPrefs.GetInt(_sTempStarValue);
			}
		}
		PlayerPrefs.SetInt (StaticVariables._sTotalStarsInGame, _iTotalStarCount);

		// The leaderboard score is 500 per star. Example: 40 stars submit 20000.
		int _scoreVal = _iTotalStarCount * 500;
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.SubmitScore ,string.Empty + _scoreVal ,  null , eACHIEVEMENTS_STATE.None ,eADS_STATE.None);
		AchievementsHandler.Instance.CheckForAchievement (eACHIEVEMENTS_STATE.Stars3_75Levels);
		AchievementsHandler.Instance.CheckForAchievement (eACHIEVEMENTS_STATE.Get_200Stars);
		AchievementsHandler.Instance.CheckForAchievement (eACHIEVEMENTS_STATE.World1_AllLevels_3Stars);
		AchievementsHandler.Instance.CheckForAchievement (eACHIEVEMENTS_STATE.World2_AllLevels_3Stars);
		AchievementsHandler.Instance.CheckForAchievement (eACHIEVEMENTS_STATE.World3_AllLevels_3Stars);
		// Saved-game data is written 0.5 seconds after the achievement checks.
		Invoke ("updateDataForSavedGame",0.5f);
	}

	void updateDataForSavedGame()
	{
		AchievementsHandler.Instance.SaveMyDataSavedGames ();
	}

	
	
	/// <summary>
	/// iTween onupdate target called by name, so renaming any of these four methods stops its label
	/// from counting.
	/// </summary>
	public void incrementArrowCount(int count)
	{
		_arrowsGainedBonus.text = string.Empty + count;
	}
	
	public void incrementTimerBonus(int count)
	{
		_TimerBonus.text = string.Empty + count;
	}
	public void incrementTargetBonus(int count)
	{
		_TargetBonus.text = string.Empty + count;
	}
	public void incrementTotalBonus(int count)
	{
		_totalRewardsBonus.text = string.Empty + count;
	}

	//Animal attack effect
	public void onAnimalHit(Vector3 objPos, string _hitArea)
	{
		// "Head Shot" and "Body Shot" are replaced with localized text; any other label is shown
		// unchanged.
		_aniText.gameObject.SetActive (true);
		if(_hitArea == "Head Shot"){
			_hitArea = string.Empty + LanguageHandler.Instance.getStringForKey (eLanguageKeys.headshot);
		}else if(_hitArea == "Body Shot"){
			_hitArea = string.Empty + LanguageHandler.Instance.getStringForKey (eLanguageKeys.bodyshot);
		}
		_aniText.text = _hitArea;
		// Each hit restarts the text at local (75, -100) and moves it to y 100 over one second.
		_aniText.gameObject.transform.localPosition = new Vector3 (75.0f,-100.0f,0.0f);
		iTween.MoveTo(_aniText.gameObject , iTween.Hash("y", 100 ,"time",1.0f , "easetype" , iTween.EaseType.linear , "islocal" , true ,"name" , "MovePos"));
		Invoke ("DisableEffectAfterDelay",1.1f);
	}
	
	public void OnFadeForAnimalHit(float val)
	{
		_aniText.color = new Color(_textColor.r , _textColor.g , _textColor.b , val);
	}

	void DisableEffectAfterDelay()
	{
		// Removes every iTween on the text, from last to first, so a new hit starts without
		// leftover tweens before the text is hidden.
		iTween[] tweens = _aniText.gameObject.GetComponents<iTween>();
		for (int i = tweens.Length - 1; i >= 0; i--) {
			Destroy (tweens [i]);
		}
		_aniText.gameObject.SetActive (false);
		
	}
	//end

	//Pause Part
	private void EnterFactTextOnPause()
	{
		// The fact index rotates through 0 to 4 and is stored in PlayerPrefs. Example: a missing
		// key reads 0, so the first pause shows index 1; a stored 4 becomes 5 and wraps to 0.
		int _iShownIndex = PlayerPrefs.GetInt("Pause_ArcheryStats") + 1;
		if(_iShownIndex >= 5) {
			_iShownIndex = 0;
		}
		PlayerPrefs.SetInt("Pause_ArcheryStats" , _iShownIndex);
		_FactText.text = _facts [_iShownIndex];

		//Versioning Start
		switch(_iShownIndex) {
		case 0:
			_FactText.text = string.Empty + LanguageHandler.Instance.getStringForKey (eLanguageKeys.fact1);
			break;
		case 1:
			_FactText.text = string.Empty + LanguageHandler.Instance.getStringForKey (eLanguageKeys.fact2);
			break;
		case 2:
			_FactText.text = string.Empty + LanguageHandler.Instance.getStringForKey (eLanguageKeys.fact3);
			break;
		case 3:
			_FactText.text = string.Empty + LanguageHandler.Instance.getStringForKey (eLanguageKeys.fact4);
			break;
		case 4:
			_FactText.text = string.Empty + LanguageHandler.Instance.getStringForKey (eLanguageKeys.fact5);
			break;
		}
		_FactTitle.text = string.Empty + LanguageHandler.Instance.getStringForKey (eLanguageKeys.fact) +" : ";

		//Hint
		_iShownIndex = PlayerPrefs.GetInt("Pause_ArcheryHintStats") + 1;
		// Hints wrap at the length of _Hints. Indices 0 to 2 have localized text; any higher index
		// leaves the hint after the label empty.
		if(_iShownIndex >= _Hints.Length) {
			_iShownIndex = 0;
		}
		PlayerPrefs.SetInt("Pause_ArcheryHintStats" , _iShownIndex);
		string _sHint = string.Empty;
		if (_iShownIndex == 0) {
			_sHint = string.Empty + LanguageHandler.Instance.getStringForKey (eLanguageKeys.hint1);
		} else if (_iShownIndex == 1) {
			_sHint = string.Empty + LanguageHandler.Instance.getStringForKey (eLanguageKeys.hint2);
		} else if (_iShownIndex == 2) {
			_sHint = string.Empty + LanguageHandler.Instance.getStringForKey (eLanguageKeys.hint3);
		}
		_HintText.text = string.Empty + LanguageHandler.Instance.getStringForKey (eLanguageKeys.hint) + " : " + _sHint;
		//Versioning End
	}
	//End of Pause
	
	//Level Failed by Animal hit
	public void decreaseHealthOnAnimalHit()
	{
		// An animal hit ends play and fades the red overlay while the failure check runs.
		Debug.Log ("Level failed--- ");
		StaticVariables.mGameState = e_GAME_UI_STATE.None;
		GameManager._manager._GameState = eGAMESTATE.PopUp;
		_HealthColor = _Health.color;
		_Health.color = new Color(_HealthColor.r , _HealthColor.g , _HealthColor.b , 0);
		_Health.enabled = true;
		// The overlay alpha goes from 0 to 0.75 over half a second through IncreaseRedFadness.
		iTween.ValueTo (this.gameObject, iTween.Hash ( "from", 0, "to",0.75f , "time", 0.5f, "easetype", iTween.EaseType.linear , "onupdate", "IncreaseRedFadness" , "onupdatetarget", this.gameObject));
		// 0.35 seconds later the normal failure path runs, so animal deaths also count toward the
		// skip-level offer.
		Invoke("CheckForLevelFailedSkipLevel" , 0.35f);
	}
	
	public void IncreaseRedFadness(float alpha)
	{
		_Health.color = new Color(_HealthColor.r , _HealthColor.g , _HealthColor.b , alpha);
	}
	//End

	//Freeze PowerUP Procedure
	void EnableFreePowerUp()
	{
		// A stored freeze charge is spent first. Example: with no charges, 120 coins and a price
		// of 100, 20 coins remain; below the price the shop opens instead.
		int _iTempPowerUpCount = PlayerPrefs.GetInt(StaticVariables._sZombieFreezePowerUp);
		int _iCoinsInGame = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
		if(_iTempPowerUpCount > 0)
		{
			_iTempPowerUpCount--;
			PlayerPrefs.SetInt(StaticVariables._sZombieFreezePowerUp , _iTempPowerUpCount);
		}
		else if (_iCoinsInGame >= StaticVariables._iZombieFreezePowerUPCoin) 
		{
			_iCoinsInGame -= StaticVariables._iZombieFreezePowerUPCoin;
			PlayerPrefs.SetInt(StaticVariables._sTotalCoins , _iCoinsInGame);
			updateCoinsCount ();
		} 
		else {
			// The shop path returns before the freeze is enabled, and the previous state lets the
			// shop close back into play.
			_previousState = StaticVariables.mGameState;
			HidePlayAreaUI();
			ShowShopPopup();
			return;
		}
		// The button shows its active look, and the timer is set for Update to count down.
		_FreezeButton.GetComponent<FreezePowerUpButtonScript> ().OnEnableFreeze ();
		_fFreeTimer = StaticVariables._fFreezePowerUpTime;
		StaticVariables._isFreezePowerUp = true;
	}
	
	void DisableFreePowerUp()
	{
		// Ending the freeze clears the flag Update and OnButtonClick check, then asks GameManager
		// for its delayed target check.
		_FreezeButton.GetComponent<FreezePowerUpButtonScript> ().OnDisableFreeze ();
		StaticVariables._isFreezePowerUp = false;
		GameManager._manager.FinishedLevelTargetAfterDelay ();
	}
	//End
}
