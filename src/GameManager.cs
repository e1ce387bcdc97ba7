/*
 * Tracks target progress within a level and picks a camera effect number for each hit. OnEnable
 * publishes this instance through the static _manager and OnDisable clears it. Start resets the
 * level totals and loads the arrow count from PlayerPrefs. SetFinishedLevelTarget updates the
 * counters on each hit, and two seconds later FinishedLevelTargetAfterDelay either completes the
 * level, brings up the next target set or shows the no-arrow popup.
 */
using UnityEngine;
public class GameManager : MonoBehaviour 
{
		public static GameManager _manager;
		public ThidPersonExampleController characterControl;
        public eGAMESTATE _GameState;
        public int currentCamEffectNo;
		public bool forMobile;
        public bool slideBarTouch;
		public bool acclometer;
	
		void OnEnable()
		{
				_manager = this;
				forMobile = true;
		}

		void OnDisable()
		{
				_manager = null;
		}

        void Start()
        {
            _GameState = eGAMESTATE.PlayArea;
            StaticVariables._iTotalTargetsHitInLevel = 0;
            StaticVariables._iTotalScoreInLevel = 0;
            StaticVariables._iTotalArrowsInLevel = PlayerPrefs.GetInt(StaticVariables._sTotalArrows);
            // The integer Random.Range excludes its maximum, so this yields 1 to 5. A result of 5
            // is folded into 3, and world 3 is capped at 3, so world 3 only ever sees effects 1 to
            // 3.
            currentCamEffectNo = Random.Range(1, 6);
            if (currentCamEffectNo == 5)
                currentCamEffectNo = 3;
            if (StaticVariables._iSelectedWorld == 3 && currentCamEffectNo >= 4)
                currentCamEffectNo = 3;
            if (UIHandler.Instance)
            {
                UIHandler.Instance.SetDataOnStart();
            }

        }

		void Update()
		{

		}

    public void SetFinishedLevelTarget()
		{
        StaticVariables._iTotalTargetsHitInLevel++;
        StaticVariables._iCurrentSetOfTargets--;
        StaticVariables._iTotalScoreInLevel += StaticVariables._iScoreToBeAdded;
        // Effect 6 is used once the hit count reaches one less than the total. With 5 targets, the
        // 4th and 5th hits get 6, except in world 3, where the cap below turns it into 3.
        if (StaticVariables._iTotalTargetsHitInLevel < StaticVariables._iTotalTargetsInLevel - 1)
        {
            currentCamEffectNo = Random.Range(1, 6);
        }
        else
        {
            currentCamEffectNo = 6;
        }
        if (currentCamEffectNo == 5)
            currentCamEffectNo = 3;
        if (StaticVariables._iSelectedWorld == 3 && currentCamEffectNo >= 4)
            currentCamEffectNo = 3;

        if (UIHandler.Instance)
        {
            UIHandler.Instance.OnTargetHitChangeValues();
        }

        // Invoke finds the method by its name string, so renaming FinishedLevelTargetAfterDelay
        // would make this call do nothing, with no compile error.
        Invoke("FinishedLevelTargetAfterDelay", 2);
    }

    public void FinishedLevelTargetAfterDelay()
    {
        // Skips every check if a popup opened or the UI left gameplay during the two-second delay.
        if (_GameState == eGAMESTATE.PopUp || StaticVariables.mGameState != e_GAME_UI_STATE.gameplay)
            return;
        if (StaticVariables._iTotalTargetsInLevel == StaticVariables._iTotalTargetsHitInLevel)
        {
            UIHandler.Instance.OnshowLevelCompleteUI();
        }
        else if (StaticVariables._iCurrentSetOfTargets <= 0)
        {
            characterControl.OnAimButton();
            InGameLevelsManager.Instance.enableNextSetOfTargets();
        }

        // The no-arrow popup needs three things: no arrows left, the free-arrow-time preference at
        // 0, and targets still remaining. The last test keeps it from showing after the
        // level-complete branch.
        if (StaticVariables._iTotalArrowsInLevel <= 0)
        {
            if (PlayerPrefs.GetInt(StaticVariables._ArrowFreeTimeAva) == 0)
                if (StaticVariables._iTotalTargetsInLevel > StaticVariables._iTotalTargetsHitInLevel)
                {
                    UIHandler.Instance.ShowNoArrowPopup ();
                }
        }
    }
}
