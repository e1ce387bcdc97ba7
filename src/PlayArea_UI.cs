/*
 * Runs the gameplay HUD. It shows the mission button only in world 2, tweens the pause and mission
 * buttons and the top bar in on Start, and tweens them out with PlayArea_Out. PlayArea_In also
 * restores normal time and sets the gameplay state. On the first play of world 1 level 1, it shows
 * a one-time instruction instead of running the HUD animation.
 */
using UnityEngine;

public class PlayArea_UI : MonoBehaviour
{
    public static PlayArea_UI myScript;
    public GameObject Btn_Pause;
    public GameObject Btn_Mission;
	public GameObject Panel_Arrow ,Panel_Targets , Panel_Time , Panel_Coins;
    public GameObject _TopBase;

    void Awake()
    {
        myScript = this;
        // Mission button visibility is set here by world; in world 3, EnableFreezePowerUpButton
        // can toggle it later.
        if(StaticVariables._iSelectedWorld == 2 )
        {
            Btn_Mission.SetActive(true);
        }
        else
        {
            Btn_Mission.SetActive(false);
        }
    }

    // Use this for initialization
    void Start ()
    {
        PlayArea_In();
    }
	// Update is called once per frame
	void Update ()
    {
	}

    public void EnableFreezePowerUpButton(bool isEnable)
    {
           // Acts only in world 3 from level 3 on; elsewhere the call has no effect.
           if(StaticVariables._iSelectedWorld == 3 && StaticVariables._iCurrentLevelNo >=3)
            {
                Btn_Mission.SetActive(isEnable);
            }
        
    }
   public void PlayArea_In()
    {

        // Sets normal speed so the tweens and gameplay run at real time whatever Time.timeScale
        // was before.
        Time.timeScale = 1;
       
        int iFirstInstructionShown = PlayerPrefs.GetInt("ShowInstructions_1");
      
        StaticVariables.mGameState = e_GAME_UI_STATE.e_GAME_UI_GAMEPLAY_SCREEN;
        // The pref is stored as 1 before the instruction shows, so instruction 1 appears only
        // once. The early return leaves the HUD buttons and top bar unanimated on that play.
        if(iFirstInstructionShown == 0 && StaticVariables._iCurrentLevelNo == 1 && StaticVariables._iSelectedWorld == 1)
        {
            StaticVariables._isInstructionAvalaible = true;
            PlayerPrefs.SetInt("ShowInstructions_1", 1);
            InstructionHandler.Instance.ShowInstruction(1);
            return;
        }
        else
        {
            StaticVariables._isInstructionAvalaible = false;
            // Instruction 100 is requested whenever the first-play case does not apply.
            InstructionHandler.Instance.ShowInstruction(100);
        }

        iTween.ScaleTo(Btn_Pause, iTween.Hash("x", 1.0f, "y", 1.0f, "time", 1.0f, "delay", 0.0f, "islocal", true));
        iTween.ScaleTo(Btn_Mission, iTween.Hash("x", 1.0f, "y", 1.0f, "time", 1.0f, "delay", 0.0f, "islocal", true));

        // Top bar eases to local y = 10 after 0.5 s; PlayArea_Out sends it back to y = 150.
        iTween.MoveTo(_TopBase, iTween.Hash("y", 10, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
    }

   public void PlayArea_Out()
    {
        iTween.ScaleTo(Btn_Pause, iTween.Hash("x", 0.0f, "y", 0.0f, "time", 1.0f, "delay", 0.0f, "islocal", true));
        iTween.ScaleTo(Btn_Mission, iTween.Hash("x", 0.0f, "y", 0.0f, "time", 1.0f, "delay", 0.0f, "islocal", true));
        iTween.MoveTo(_TopBase, iTween.Hash("y",150, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
    }

}
