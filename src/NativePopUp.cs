/*
 * Holds inspector-set texts for the unlock, rate and share popups and forwards them to
 * MNUseExample.myScript, which shows the dialogs. The rate caption is taken from
 * GameConfigs2015.Rate_text, with a built-in fallback. The reward-share click credits 5000 coins
 * in PlayerPrefs, starts a share through FBLoginButton, and refreshes LevelSelection when one
 * exists.
 */
using UnityEngine;
using ParseExample;

public class NativePopUp : MonoBehaviour {
	public static NativePopUp myScript;

	public string GameName;
	public string MarketLink;
	
	public string UnlockLevelsTitle;
	public string UnlockLevelsContent;
	
	public string UnlockBowsTitle;
	public string UnlockBowsContent;

	public string UnlockArrowTitle;
	public string UnlockArrowContent;

	public string InAppUALevels;
	public string InAppUABows;
	public string InAppUAArrows;

	
	public string Text_RateCaption1;

	public string Text_Rate1;
	public string Text_Rate2;
	public string Text_Rate3;

	// Use this for initialization
	void Start () {
		// Set in Start, so any call through myScript before this component starts sees null.
		myScript = this;
		Text_RateCaption1 = "" + GameConfigs2015.Rate_text;
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void UnLockAllLevels(){
        
		MNUseExample.myScript.ShowUnLockLevelsPopUp(UnlockLevelsTitle, UnlockLevelsContent);
	}

	public void UnLockAllBows(){
	
		MNUseExample.myScript.ShowUnLockBowsPopUp(UnlockBowsTitle, UnlockBowsContent);
	}

	public void UnLockAllArrows(){
		
		MNUseExample.myScript.ShowUnLockArrowsPopUp(UnlockArrowTitle, UnlockArrowContent);
	}

	public void Show_Rate1() {
		Text_RateCaption1 = "" + GameConfigs2015.Rate_text;
		// Fallback for an empty Rate_text; with GameName "X" the caption becomes "Love X ?"
		// followed by the rating request.
		if (Text_RateCaption1 == "") { Text_RateCaption1 = "Love " + GameName + " ?\nPlease Rate Us!, It will help us a lot!"; }
		Debug.Log ("SHOW ___ RATE ___ :" + Text_RateCaption1);
		MNUseExample.myScript.ShowRatePopUp1 ("" + GameName, Text_RateCaption1);
	}

	public void Show_Share() {
		string Text_Share;
		Text_Share = "";
		if (Text_Share == "") { Text_Share = "Love " + GameName + " ?\nPlease Share with your friends..!"; }
		Debug.Log ("SHOW ___ SHARE ___ :" + Text_Share);
		MNUseExample.myScript.ShowShare ("" + GameName, Text_Share);
	}
    public void Show_FBRewardShare()
    {
        string Text_Share;
        Text_Share = "";
        if (Text_Share == "") { Text_Share = "Share " + GameName + " and get 5000 Coins for Free."; }
        MNUseExample.myScript.ShowFBRewardShare("" + GameName, Text_Share);
    }
    public void Share_Click()
    {
            FBLoginButton.Obj.extClick("shareOnly");
    }
    public void FBRewardShare_Click()
    {
        // Coins are added before the share starts, whatever the share's outcome;
        // PlayerPrefs.GetInt returns 0 for a missing key.
        PlayerPrefs.SetInt(StaticVariables._sTotalCoins, PlayerPrefs.GetInt(StaticVariables._sTotalCoins) + 5000);
        FBLoginButton.Obj.extClick("shareOnly");
        // Unity's object bool check is false when no instance exists or it has been destroyed.
        if (LevelSelection.Instance)
            LevelSelection.Instance.UpdateCoinAndArrowCount();
    }

    public void Yes_Show_Rate1() {
		Application.OpenURL ("" + MarketLink);
        // Records the rated flag as 1 right after opening the market link.
        PlayerPrefs.SetInt(StaticVariables.b_IsRated, 1);
    }

	public void Show_Rate2() {
	}
	public void Show_Rate3() {
	}



}
