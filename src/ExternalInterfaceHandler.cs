/*
 * Routes button requests from the game UI to ads, sign-in, leaderboard, achievements, sharing and
 * in-app purchases through one component that is created on first use and kept across scene loads.
 * A caller passes a button state, an optional data string and an optional callback to
 * OnExternalCallFromGame. That method stores all three and then dispatches on the state, mostly by
 * delegating to AdsManager, PlayGameServicesHandler, FacebookHandler or InAppPurchaseManager.
 * OnReturn is public and passes the stored button state back to the stored callback. Because each
 * new request overwrites the stored callback and state, only the latest request can be answered.
 */
using UnityEngine;

public class ExternalInterfaceHandler : MonoBehaviour {
	/// <summary>
	/// The first argument is mButtonState at the moment OnReturn runs, which for the native unlock
	/// requests is the remapped UnlockAll state rather than the state passed in.
	/// </summary>
	public delegate void ExternalInterfaceCallBack(eBUTTON_CALL_STATE _btnState, string _status);
	/// <summary>
	/// Holds only the callback of the most recent request, and is overwritten on every call, with
	/// null when none is given, so a later request replaces an earlier pending one.
	/// </summary>
	public ExternalInterfaceCallBack OnInterfaceCallback = null;
	/// <summary>
	/// Copy of the last _dataToPass; OnReturn reports its own parameter, not this field.
	/// </summary>
	string _status = string.Empty;
	string[] _AchievementIDs = new string[]{};
	string[] _inAppCost = {"Rz 123", "Rs 254", "Rs 100.00", "Rs 200.00", "Rs 300.00", "Rs 1,234.00", "Rs 6,543.21", "Rs 199.33", "Rs 599.33", "Rs 5990.33"};
	static ExternalInterfaceHandler mInstance = null;
	eBUTTON_CALL_STATE mButtonState = eBUTTON_CALL_STATE.None;
	/// <summary>
	/// The getter is the only place mInstance is assigned, so it returns the GameObject it built
	/// itself, never a copy placed in a scene by hand.
	/// </summary>
	public static ExternalInterfaceHandler Instance
	{
		get
		{
			if(mInstance == null)
			{
				GameObject go = new GameObject();
				go.name = "ExternalInterfaceHandler";
				DontDestroyOnLoad(go);
				go.AddComponent<ExternalInterfaceHandler>();
				mInstance = go.GetComponent<ExternalInterfaceHandler>();
			}
			return mInstance;
		}
	}
	/// <summary>
	/// When true, platform calls in the gated cases are skipped, and OnInAppClick answers through
	/// OnReturn at once instead of buying; the Menu ad, SignIn, rate, share and promo paths ignore
	/// it.
	/// </summary>
	bool isTesting = false;
	/// <summary>
	/// Level number captured from StaticVariables._iCurrentLevelNo on each full-screen ad request
	/// and passed to the gameplay, level-complete and level-fail ad calls; menu and other-page ads
	/// pass 0 instead.
	/// </summary>
	int AdLevelNo =0;
	/// <summary>
	/// The callback, data and state are saved before the switch, so that any OnReturn fired during
	/// a case (the Facebook connect path, or a test-mode purchase) reports this request. States
	/// whose case is empty, or which have no case at all, change nothing beyond these saves and the
	/// share resets.
	/// </summary>
	public void OnExternalCallFromGame(eBUTTON_CALL_STATE _touchState, string _dataToPass = "",
	                                   ExternalInterfaceCallBack onCallBack = null, 
	                                   eACHIEVEMENTS_STATE _achievementId = eACHIEVEMENTS_STATE.None,
	                                   eADS_STATE mAdsState = eADS_STATE.None)
	{
		OnInterfaceCallback = onCallBack;
		this._status = _dataToPass;
		mButtonState = _touchState;
		// Both share markers are cleared on every request, whatever button was pressed, so a share
		// flag set earlier does not carry into an unrelated action.
		StaticVariables.b_IsMenuPageShare = false;
		PlayerPrefs.SetInt("ShareForCoins_Archery", 0);
		switch (_touchState) {
		case eBUTTON_CALL_STATE.None:
			print ("Test call");
			break;
		case eBUTTON_CALL_STATE.FirstTimeSignIn:
			print ("Sign in");
			if(!isTesting)
			{
				GP_Authentication();
			}
			break;
		case eBUTTON_CALL_STATE.SignIn:
			print ("Sign in");
			GP_SignIn();
			break;
		case eBUTTON_CALL_STATE.SignOut:
			print ("Sign out");
			break;
		case eBUTTON_CALL_STATE.Rateit:
			AdsManager.Instance.RateGame();
			break;
		case eBUTTON_CALL_STATE.ShowAchievement:
			if(!isTesting)
			{
				ShowAchievements();
			}
			break;
		case eBUTTON_CALL_STATE.ShowLeaderboard:
			if(!isTesting)
			{
				ShowLeaderboard();
			}
			break;
		case eBUTTON_CALL_STATE.ShareIt:
			CaltaVoLibHandler.Instance.NativeShare(Application.productName, "Best Archery Shooting Experience");
			break;
		case eBUTTON_CALL_STATE.FBConnect:
			FacebookHandler.Instance.Share();
			// Reports back right away only when the Facebook app package is installed; otherwise
			// no callback is raised from this path.
			if(AdsManager.Instance.isGameInstalled("com.facebook.katana"))
			{
				OnReturn();
			}
			
			break;
		case eBUTTON_CALL_STATE.FBShare:
			// Set before Share is called so the flag is already in place when the share runs;
			// FBContentRewardShare sets it and Share_Native also clears it.
			StaticVariables.isRewardContentShare = false;
			FacebookHandler.Instance.Share();
			break;
		case eBUTTON_CALL_STATE.FBContentRewardShare:
			StaticVariables.isRewardContentShare = true;	
			FacebookHandler.Instance.Share();
			break;
		case eBUTTON_CALL_STATE.MoreGames:
			AdsManager.Instance.ShowMoreGames();
			break;
		case eBUTTON_CALL_STATE.PromoCode:
			AdsManager.Instance.ShowPromoPopup("Enter Promo Code to get reward");
			break;
		case eBUTTON_CALL_STATE.FeedBack:
			break;
		case eBUTTON_CALL_STATE.FBLike:
			if(!isTesting)
			{
				Application.OpenURL ("https://www.facebook.com/caltavogames/");
			}
			break;
		case eBUTTON_CALL_STATE.ShowGPlus:
			break;
		case eBUTTON_CALL_STATE.HideGPlus:
			break;
		case eBUTTON_CALL_STATE.ShowFullScreenAds:
              // The level is captured before branching so that the LC_AD, LF_AD and InGame_Ad_INT
              // helpers all read the level current at request time.
              AdLevelNo = StaticVariables._iCurrentLevelNo;
              float adDelayTime = 10;
              if (adDelayTime <= 0)                  adDelayTime = 0;
              // Chooses the ad flow from mAdsState; None only logs, and Menu is the one branch
              // that runs even when isTesting is set.
              if (mAdsState == eADS_STATE.None)
                            {
                                   print("No Ads");
                            }
              else if (mAdsState == eADS_STATE.GamePlay)
                            {
                                   if (!isTesting)
                                   {
                                                  InGame_Ad_INT();
                                   }
                            }
              else if (mAdsState == eADS_STATE.LevelComplete)
                            {
                                   if (!isTesting)
                                   {
                                                  LC_AD();
                                   }
                            }
              else if (mAdsState == eADS_STATE.Menu)
                            {
                                   Menu_Ad_INT();
                            }
              else if (mAdsState == eADS_STATE.LevelFailed)
                            {
                                   if (!isTesting)
                                   {
                                                  LF_AD();
                                   }
                            }
              else if (mAdsState == eADS_STATE.StartAdLoading)
                            {
                                   if (!isTesting)
                                   {
                                                  LoadAd();
                                   }
                            }
			break;
		case eBUTTON_CALL_STATE.Exit:
			break;
		case eBUTTON_CALL_STATE.SubmitScore:
			// The log prints TryParse's success flag, not the score. With "150" it logs True and
			// submits 150; with "abc" or an empty string it logs False, and 0 is still pushed to
			// the leaderboard.
			int score = 0;
			print ("Score To Submit  : " +  int.TryParse (_dataToPass, out score));
			PlayGameServicesHandler.Instance.PushScoreToLeaderBoard (score, null);
			break;
		case eBUTTON_CALL_STATE.SubmitAchievement:
			submitAchievementCall(_achievementId);
			break;
		case eBUTTON_CALL_STATE.RemoveAds:
			break;
		case eBUTTON_CALL_STATE.UnlockAllLevels:
			// Purchase indices passed to BuyProductID: arrows 0, bows 1, levels 2, all three 3, coin
			// packs 4 to 9.
			OnInAppClick ("2");
			break;
		case eBUTTON_CALL_STATE.UnlockAllBows:
			OnInAppClick ("1");
			break;
		case eBUTTON_CALL_STATE.UnlockAllArrows:
			OnInAppClick ("0");
			break;
		case eBUTTON_CALL_STATE.UnlockAllLevels_Bows_Arrows:
				OnInAppClick ("3");
			break;
		case eBUTTON_CALL_STATE.CoinPack1:
			OnInAppClick ("4");
			break;
		case eBUTTON_CALL_STATE.CoinPack2:
			OnInAppClick ("5");
			break;
		case eBUTTON_CALL_STATE.CoinPack3:
			OnInAppClick ("6");
			break;
		case eBUTTON_CALL_STATE.CoinPack4:
			OnInAppClick ("7");
			break;
		case eBUTTON_CALL_STATE.CoinPack5:
			OnInAppClick ("8");
			break;
		case eBUTTON_CALL_STATE.CoinPack6:
			OnInAppClick ("9");
			break;
		case eBUTTON_CALL_STATE.UnlockArrows_Native:
			// The saved state is overwritten so that a later OnReturn reports UnlockAllArrows, the
			// same state the direct purchase path uses; the bow and level cases below do the same.
			mButtonState = eBUTTON_CALL_STATE.UnlockAllArrows;
			UnlockArrowsNative ();
			break;
		case eBUTTON_CALL_STATE.UnlockBows_Native:
			mButtonState = eBUTTON_CALL_STATE.UnlockAllBows;
			UnlockBowsNative ();
			break;
		case eBUTTON_CALL_STATE.UnlockLevels_Native:
			mButtonState = eBUTTON_CALL_STATE.UnlockAllLevels;
			UnlockLevelsNative ();
			break;
		case eBUTTON_CALL_STATE.Rate_Native:
			RateNative ();
			break;
		case eBUTTON_CALL_STATE.Share_Native:
			StaticVariables.isRewardContentShare  = false;
			ShareNative ();
			break;
		}
	}

	/// <summary>
	/// Maps each achievement state to its GSConfig identifier. States without a case, such as None,
	/// leave the id empty and nothing is sent.
	/// </summary>
	void submitAchievementCall(eACHIEVEMENTS_STATE _state)
	{
		string mAchievementId  = string.Empty;
		switch (_state) {
		case eACHIEVEMENTS_STATE.UnlockAllBows:
			mAchievementId = GSConfig.ACH_1;
			break;
		case eACHIEVEMENTS_STATE.UnlockAllArrows:
			mAchievementId = GSConfig.ACH_2;
			break;
		case eACHIEVEMENTS_STATE.UnlockWorld2:
			mAchievementId =  GSConfig.ACH_3;
			break;
		case eACHIEVEMENTS_STATE.UnlockWorld3:
			mAchievementId = GSConfig.ACH_4;
			break;
		case eACHIEVEMENTS_STATE.Collect5HourlyBonus:
			mAchievementId = GSConfig.ACH_5;
			break;
		case eACHIEVEMENTS_STATE.Stars3_25Levels:
			mAchievementId = GSConfig.ACH_6;
			break;
		case eACHIEVEMENTS_STATE.Stars3_50Levels:
			mAchievementId = GSConfig.ACH_7;
			break;
		case eACHIEVEMENTS_STATE.Stars3_75Levels:
			mAchievementId = GSConfig.ACH_8;
			break;
		case eACHIEVEMENTS_STATE.Get_200Stars:
			mAchievementId = GSConfig.ACH_9;
			break;
		case eACHIEVEMENTS_STATE.Pots_5:
			mAchievementId = GSConfig.ACH_10;
			break;
		case eACHIEVEMENTS_STATE.Pendulum_5:
			mAchievementId = GSConfig.ACH_11;
			break;
		case eACHIEVEMENTS_STATE.Windmill_10:
			mAchievementId = GSConfig.ACH_12;
			break;
		case eACHIEVEMENTS_STATE.Kites_10:
			mAchievementId = GSConfig.ACH_13;
			break;
		case eACHIEVEMENTS_STATE.World1_AllLevels_3Stars:
			mAchievementId = GSConfig.ACH_14;
			break;
		case eACHIEVEMENTS_STATE.Goats_10:
			mAchievementId = GSConfig.ACH_15;
			break;
		case eACHIEVEMENTS_STATE.PolarBear_10:
			mAchievementId = GSConfig.ACH_16;
			break;
		case eACHIEVEMENTS_STATE.Deer_HeadShot_10:
			mAchievementId = GSConfig.ACH_17;
			break;
		case eACHIEVEMENTS_STATE.HeadShot_20:
			mAchievementId = GSConfig.ACH_18;
			break;
		case eACHIEVEMENTS_STATE.Lions_10:
			mAchievementId = GSConfig.ACH_19;
			break;
		case eACHIEVEMENTS_STATE.World2_AllLevels_3Stars:
			mAchievementId = GSConfig.ACH_20;
			break;
		case eACHIEVEMENTS_STATE.Zombies_25:
			mAchievementId = GSConfig.ACH_21;
			break;
		case eACHIEVEMENTS_STATE.Zombies_50:
			mAchievementId = GSConfig.ACH_22;
			break;
		case eACHIEVEMENTS_STATE.Zombies_100:
			mAchievementId = GSConfig.ACH_23;
			break;
		case eACHIEVEMENTS_STATE.Zombies_250:
			mAchievementId = GSConfig.ACH_24;
			break;
		case eACHIEVEMENTS_STATE.World3_AllLevels_3Stars:
			mAchievementId = GSConfig.ACH_25;
			break;
		}
		if (mAchievementId != string.Empty) 
		{
			PlayGameServicesHandler.Instance.UnlockAchievement (mAchievementId);
		}
	}
	
	/// <summary>
	/// The index arrives as a string and is parsed back to int for BuyProductID; int.Parse throws
	/// on non-numeric text, but every caller in the switch passes a digit from 0 to 9.
	/// </summary>
	void OnInAppClick(string _InAppID)
		{
				if (isTesting)
						OnReturn ();
				else {
						InAppPurchaseManager.Instance.BuyProductID (int.Parse (_InAppID));
				}

		}


	/// <summary>
	/// Does nothing when the last request carried no callback.
	/// </summary>
	public void OnReturn(string _status = "")
	{
		if (OnInterfaceCallback != null) 
		{
			OnInterfaceCallback (mButtonState, _status);
		}
	}
	public void OnAuthenticationSuccess()
	{
	}
	public void OnUserSignOut()
	{
		CheckSignInTexture ("Out");
	}
	//Buttons handler
	public string getStringForBuyButtons(int buttonId)
	{
		// Returns the label stored in PlayerPrefs under the product's id, or "Buy" when nothing is
		// stored; buttonId must be a valid index into AdsManager.Instance.productIds.
		return PlayerPrefs.GetString (AdsManager.Instance.productIds [buttonId].id, "Buy");
	}
	void LC_AD()
	{
		Debug.Log ("AD LEVEL COMPLETE");
		// The ad status is set after AdsManager's levelCompleteAdDelay and is tagged with the
		// level captured in AdLevelNo; LF_AD does the same with levelFailAdDelay.
		AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelComplete,AdsManager.Instance.levelCompleteAdDelay,AdLevelNo);
	}
	void LF_AD()
	{
		AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay, AdLevelNo);
	}
	void LoadAd()
	{
	}

	public void InGame_Ad_INT()
	{
		AdsManager.Instance.SetStatus(ReachedPage.InGame,AdLevelNo);
	}
	public void Menu_Ad_INT()
	{
		AdsManager.Instance.SetStatus (ReachedPage.Menu, 0);
	}
	public void StartAdsFromLEvelSelection()
	{
		AdsManager.Instance.SetStatus (ReachedPage.Others, 0);
	}
	public void GP_SignIn()
	{
		Debug.Log ("*** SIGN IN BTN __");
		PlayGameServicesHandler.Instance.PlayGamesButtonClick();
	}
	/// <summary>
	/// Acts only while the scene named MenuScene is loaded, and calls ChangeToSignOut for any
	/// signInState value.
	/// </summary>
	public void CheckSignInTexture(string signInState = "null")
	{
		if(Application.loadedLevelName =="MenuScene")
		{
			MenuHandler.Instance.ChangeToSignOut ();
		}
	}
	public void GP_Authentication()
	{
	}
	void ShowAchievements()
	{
		PlayGameServicesHandler.Instance.ShowAcheivements();
	}
	void ShowLeaderboard()
	{
		PlayGameServicesHandler.Instance.ShowLeaderBoard(null);
	}
	void RateNative()
	{
		Debug.Log ("Native Rate :");
		// The native rate, share and unlock paths only open an AdsManager confirmation dialog; the
		// AlertType tells AdsManager which action the user's answer belongs to.
		AdsManager.Instance.ShowAlertDialog(	AdsManager.Instance.rateMessage,
		                                    	"Ok","Cancel",
		                                    	AlertType.Rate);
	}
	void ShareNative()
	{
		AdsManager.Instance.ShowAlertDialog(	AdsManager.Instance.shareMessage,
		                                    	"Ok","Cancel",
		                                    	AlertType.ShareNative);
	}
	public void FBRewardShare_Native()
	{
		// Uses AlertType.Share, while ShareNative uses AlertType.ShareNative, so the two dialogs
		// can be told apart by their alert type.
		AdsManager.Instance.ShowAlertDialog(	AdsManager.Instance.shareMessage,
		                                  	"Ok","Cancel",
		                                  	AlertType.Share);
	}
	void UnlockLevelsNative()
	{
		AdsManager.Instance.ShowAlertDialog("Do you want to Unlock All Levels ? ",
		                                    "Ok","Cancel",
		                                    AlertType.UnlockLevels);
	}
	void UnlockBowsNative()
	{
		// The bow-selection entry counter is reset to 0 before the unlock dialog opens.
		StaticVariables._BowSelectionPageEnterCount  = 0;
		AdsManager.Instance.ShowAlertDialog("Do you want to Unlock All Bows ? ",
		                                   	"Ok","Cancel",
		                                   	AlertType.UnlockBows);
	}
	void UnlockArrowsNative()
	{
		AdsManager.Instance.ShowAlertDialog("Do you want to Unlock All Arrows ? ",
		                                    "Ok","Cancel",
		                                    AlertType.UnlockArrows);
	}
	
}
