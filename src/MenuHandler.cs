/*
 * Runs the main menu scene: it seeds default save values, shows and hides menu pages, routes every
 * button press by the current menu state, applies purchase results and merges cloud-saved progress
 * into local PlayerPrefs. On-screen buttons and the Escape key all enter OnButtonClick, which
 * switches on StaticVariables.mMenuState. Handlers set that state to DONE, which has no case in
 * the switch, and then schedule page show and close methods with Invoke, so presses made during a
 * transition do nothing. Awake must run before Start so the language and default prefs exist when
 * Start fills the coin, price and visibility UI. Purchases return through InAppCallBack, which
 * rewrites prefs and rechecks which buy buttons stay visible.
 */
using System;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class MenuHandler : MonoBehaviour 
{
	/// <summary>
	/// Points at the enabled menu handler; it is set in OnEnable and cleared in OnDisable, so it is
	/// null while this component is disabled.
	/// </summary>
	public static MenuHandler Instance;
	public GameObject _SignInBtn;
	public Sprite[] _SignInSpr;
	public GameObject _DailyBonusBtn;
	public GameObject _PromoCodeButton;
	public GameObject _UnlockLevelsBtn;
	public GameObject _UnlockBowsBtn;
	public GameObject _UnlockArrowsBtn;
	public GameObject _UnlockLevelsBowsArrowsBtn;
    public Text _CoinInShop;
	public GameObject _MenuUI;
	public GameObject _StoreUI;
	public GameObject _SettingsUI;
	public GameObject _ShopUI;
	public GameObject _ExitUI;
	public GameObject _RateUI;
	public GameObject _FadeCanvas;
	public GameObject _DailyBonusUI;
	public GameObject _OneTimeBonusUI;
	public GameObject _CloudDataUI;
	public GameObject _OfferUI;
	[HideInInspector]
	public bool isShowCloudDataPopUp;
	public DropDownLangSelect LangSelectScript;
	void OnEnable()
		{
		Instance = this;
				// Subscribes CheckSignin so a sign-in change relabels the button; the matching
				// unsubscribe in OnDisable stops the static event from calling a disabled handler.
				PlayGameServicesHandler.PlayGamesSignInEvent+= CheckSignin;

		}
		void OnDisable()
		{
		Instance = null;
				PlayGameServicesHandler.PlayGamesSignInEvent-= CheckSignin;

		}

    /// <summary>
    /// Runs before Start. The stored language name is parsed back into eLanguages, with en used
    /// when no key is stored; Enum.Parse throws ArgumentException if the stored string is not a
    /// member name. Defaults are seeded here so that Start can read them.
    /// </summary>
    void Awake() 	
	{
		eLanguages mLang = eLanguages.en;
		if (PlayerPrefs.HasKey("LanguageSelected"))
		{
			mLang = (eLanguages)Enum.Parse(typeof(eLanguages), PlayerPrefs.GetString("LanguageSelected"));
		}
		ChangeLang(mLang);
		SetDataInStart ();
	}
	void Start()
	{
Debug.Log("DEvice LAng :"+Application.systemLanguage);
		StaticVariables.b_IsShowWorldSelectionInStart = true;
		// DONE makes OnButtonClick ignore state-bound buttons until a page hands a new state to
		// its entry animation; which page comes first is decided in FadeOutInStart.
		StaticVariables.mMenuState = e_MENU_STATE.DONE;
		StaticVariables.mCurrentScene = e_SCENE_STATE.Menu;

		// Seeds the freeze power-up count to 3 only when the key is missing, so an existing count
		// is never reset.
		if (!PlayerPrefs.HasKey (StaticVariables._sZombieFreezePowerUp)) 
		{
			PlayerPrefs.SetInt (StaticVariables._sZombieFreezePowerUp, 3);
		}
		// Requests a full-screen ad for the Menu placement every time the menu scene starts.
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.ShowFullScreenAds, string.Empty, null, eACHIEVEMENTS_STATE.None, eADS_STATE.Menu);
		FadeOutInStart ();
		UpdateCoinCount ();
		CheckForDailyBonusButton ();
		CheckForBuyButtonVisibilities ();
		SetButtonCostInStart ();

		// Reads the current sign-in status directly instead of waiting for the event to fire.
		CheckSignin (PlayGameServicesHandler.Instance.IsSignedIn ());
	}

	void CheckForPopmocodeButton()
	{
		if (AdsManager.Instance.isPromoEnabled) 
		{
			_PromoCodeButton.SetActive (false);
		}
	}
	public void ChangeToSignOut()
	{
		_SignInBtn.transform.GetChild(0).GetComponent<Text>().text=LanguageHandler.Instance.getStringForKey(eLanguageKeys.signin);

	}
	/// <summary>
	/// Labels the button with the action it would perform: the sign-out text when signed in,
	/// otherwise the sign-in text. The text is looked up in the current language, which is why
	/// SetDataBasedOnLang calls this again after a language change.
	/// </summary>
	public void CheckSignin(bool isSignedIn)
	{
		if (isSignedIn)
		{
			_SignInBtn.transform.GetChild(0).GetComponent<Text>().text=LanguageHandler.Instance.getStringForKey(eLanguageKeys.signout);

		}
		else
		{
			_SignInBtn.transform.GetChild(0).GetComponent<Text>().text=LanguageHandler.Instance.getStringForKey(eLanguageKeys.signin);

		}


	}
	/// <summary>
	/// Writes defaults only for keys that don't exist yet, so running it again leaves saved
	/// progress untouched. Per-world keys are the base name plus the world number, and per-level or
	/// per-slot keys add an underscore and the index; for world 2, level 5 the star key is
	/// _sStarsForLevels followed by "2_5".
	/// </summary>
	void SetDataInStart()
	{
		if(!PlayerPrefs.HasKey(StaticVariables._sUnlockedWorldCount))
		{
			PlayerPrefs.SetInt(StaticVariables._sUnlockedWorldCount,1);
		}
		if(!PlayerPrefs.HasKey(StaticVariables._sSelectedBow))
		{
			PlayerPrefs.SetInt(StaticVariables._sSelectedBow,1);
		}
		if(!PlayerPrefs.HasKey(StaticVariables._sSelectedArrow))
		{
			PlayerPrefs.SetInt(StaticVariables._sSelectedArrow,1);
		}
		for(int i = 1; i <= StaticVariables._iTotalWorlds; i++)
		{
			string sLevelUnlocked = StaticVariables._sLevelsUnlockedInWorld+i;
			if(!PlayerPrefs.HasKey(sLevelUnlocked))
			{
				PlayerPrefs.SetInt(sLevelUnlocked,1);
			}
			string sStarForLevels = StaticVariables._sStarsForLevels+i;
			for(int j = 1; j <= StaticVariables._iTotalLevels; j++)
			{
				sStarForLevels=StaticVariables._sStarsForLevels+i+"_"+j;
				if(!PlayerPrefs.HasKey(sStarForLevels))
				{
					PlayerPrefs.SetInt(sStarForLevels,0);
				}
			}
			// Each world has four bow upgrade slots seeded to 10000, and SetDataFromCloud reads
			// the same four slots.
			for(int j = 1; j <= 4; j++)
			{
				string sUpgradeState=StaticVariables._sUpgradedStateOfBow+i+"_"+j;
				if(!PlayerPrefs.HasKey(sUpgradeState))
				{
					PlayerPrefs.SetInt(sUpgradeState,10000);
				}
			}
			// Per-world bow and arrow unlock values start at 1000; UnlockAllBows and
			// UnlockAllArrows write 1111, the value CheckForBuyButtonVisibilities tests for.
			string sTotalUnlockedBowPerWorld=StaticVariables._sTotalUnlockedBowPerWorld+i;
			if(!PlayerPrefs.HasKey(sTotalUnlockedBowPerWorld))
			{
				PlayerPrefs.SetInt(sTotalUnlockedBowPerWorld,1000);
			}

			string sTotalUnlockedArrowPerWorld=StaticVariables._sTotalUnlockedArrowPerWorld+i;
			if(!PlayerPrefs.HasKey(sTotalUnlockedArrowPerWorld))
			{
				PlayerPrefs.SetInt(sTotalUnlockedArrowPerWorld,1000);
			}
		}
	}

	/// <summary>
	/// Fills the price labels from getStringForBuyButtons by index: 0 for arrows, 1 for bows, 2 for
	/// levels and 3 for the combined bundle.
	/// </summary>
	void SetButtonCostInStart()
	{
		_UnlockArrowsBtn.transform.GetChild(0).GetComponent<Text>().text=ExternalInterfaceHandler.Instance.getStringForBuyButtons(0);
		_UnlockBowsBtn.transform.GetChild(0).GetComponent<Text>().text=ExternalInterfaceHandler.Instance.getStringForBuyButtons(1);
		_UnlockLevelsBtn.transform.GetChild(0).GetComponent<Text>().text=ExternalInterfaceHandler.Instance.getStringForBuyButtons(2);
		_UnlockLevelsBowsArrowsBtn.transform.GetChild(0).GetComponent<Text>().text=ExternalInterfaceHandler.Instance.getStringForBuyButtons(3);
	}

	/// <summary>
	/// Counts the fully unlocked worlds in each category and hides a buy button only when every
	/// world counts. For example, with 3 worlds of which two hold 1111 for bows, totalBows is 2 and
	/// the bow button stays. It only deactivates buttons and sets the matching all-unlocked flag to
	/// 1; it never shows a button again.
	/// </summary>
	void CheckForBuyButtonVisibilities()
	{
		int totalLevels = 0;
		int totalArrows = 0;
		int totalBows = 0;
		for(int i = 1; i <= StaticVariables._iTotalWorlds; i++)
		{
			string sLevelUnlocked = StaticVariables._sLevelsUnlockedInWorld+i;
			// Uses exact equality, so a world counts only when its unlocked-level value equals
			// _iTotalLevels.
			if(PlayerPrefs.GetInt(sLevelUnlocked)==StaticVariables._iTotalLevels)
			{
				totalLevels++;
			}
			string sTotalUnlockedBowPerWorld=StaticVariables._sTotalUnlockedBowPerWorld+i;
			if(PlayerPrefs.GetInt(sTotalUnlockedBowPerWorld)==1111)
			{
				totalBows++;
			}
			string sTotalUnlockedArrowPerWorld=StaticVariables._sTotalUnlockedArrowPerWorld+i;
			if(PlayerPrefs.GetInt(sTotalUnlockedArrowPerWorld)==1111)
			{
				totalArrows++;
			}
		}
		if(totalArrows==StaticVariables._iTotalWorlds)
		{
			PlayerPrefs.SetInt(StaticVariables.b_IsAllArrowsUnlocked,1);
			_UnlockArrowsBtn.SetActive(false);
		}
		if(totalBows==StaticVariables._iTotalWorlds)
		{
			PlayerPrefs.SetInt(StaticVariables.b_IsAllBowsUnlocked,1);
			_UnlockBowsBtn.SetActive(false);
		}
		if(totalLevels==StaticVariables._iTotalWorlds)
		{
			PlayerPrefs.SetInt(StaticVariables.b_IsAllLevelsUnlocked,1);
			_UnlockLevelsBtn.SetActive(false);
		}
		// The bundle button hides only when all three categories are complete, whether they were
		// bought separately or through the bundle.
		if(totalArrows==StaticVariables._iTotalWorlds&&totalBows==StaticVariables._iTotalWorlds&&totalLevels==StaticVariables._iTotalWorlds)
		{
			PlayerPrefs.SetInt(StaticVariables.b_IsAllBowsArrowsevelsUnlocked,1);
			_UnlockLevelsBowsArrowsBtn.SetActive(false);
		}

	}
	
	/// <summary>
	/// Marks every world's levels and the world count as fully unlocked, then rechecks the buttons
	/// so the levels button hides at once.
	/// </summary>
	void UnlockAllLevels()
	{
		for(int i = 1; i <= StaticVariables._iTotalWorlds; i++)
		{
			string sLevelUnlocked = StaticVariables._sLevelsUnlockedInWorld+i;
			PlayerPrefs.SetInt(sLevelUnlocked,StaticVariables._iTotalLevels);
		}
		PlayerPrefs.SetInt(StaticVariables._sUnlockedWorldCount,StaticVariables._iTotalWorlds);
		CheckForBuyButtonVisibilities();
	}

	public void UnlockAllArrows()
	{
		for(int i = 1; i <= StaticVariables._iTotalWorlds; i++)
		{
			string sTotalUnlockedArrowPerWorld=StaticVariables._sTotalUnlockedArrowPerWorld+i;
			PlayerPrefs.SetInt(sTotalUnlockedArrowPerWorld,1111);
		}
		CheckForBuyButtonVisibilities();
	}
	
	public void UnlockAllBows()
	{
		for(int i = 1; i <= StaticVariables._iTotalWorlds; i++)
		{
			string sTotalUnlockedBowPerWorld=StaticVariables._sTotalUnlockedBowPerWorld+i;
			PlayerPrefs.SetInt(sTotalUnlockedBowPerWorld,1111);
		}
		CheckForBuyButtonVisibilities();

	}

	/// <summary>
	/// Hides the daily bonus button with no condition; the daily bonus page is opened from
	/// ShowMenuPage instead.
	/// </summary>
	public void CheckForDailyBonusButton()
	{
		_DailyBonusBtn.SetActive (false);
	}

	void Update()
	{
		// Escape, which Unity also raises for the Android back key, is sent as the back button
		// string, so it follows the same per-state rules as an on-screen Back. In the Menu state
		// it only plays a click.
		if (Input.GetKeyDown (KeyCode.Escape))
			OnButtonClick (StaticVariables._backButtonString);
	}

	public void UpdateCoinCount()
	{
		// Concatenating with string.Empty turns the int into text, and a missing coin key reads as
		// 0.
		_CoinInShop.text = string.Empty+PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
	}
	/// <summary>
	/// MoreGames and ExitAd are checked before the state switch, so they work in any state, DONE
	/// included. Every other name is matched only inside the case for the current mMenuState, and a
	/// name that case doesn't list is ignored.
	/// </summary>
	public void OnButtonClick(string _btnName)
	{
		if( _btnName == "MoreGames" )
		{

			if (StaticVariables.mMenuState ==e_MENU_STATE.Settings)
			{
				LangSelectScript.CloseLangPopUP ();
			}
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames, string.Empty, null, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
		}
		else if (_btnName=="ExitAd")
		{
		}
		else
		{
		switch (StaticVariables.mMenuState)
		{
		case e_MENU_STATE.Menu:
			if(_btnName == "Play")
			{
				SoundManager.Instance.PlayBtnEffects();
				StaticVariables._SceneToLoad="LevelSelection";
				// DONE is set before the one-second delay so that later presses are ignored.
				// _SceneToLoad is set before onPlayButtonClick starts the fade-in.
				StaticVariables.mMenuState=e_MENU_STATE.DONE;
				Invoke("onPlayButtonClick",1.0f);			
			}
			else if(_btnName == "Store")
			{
				SoundManager.Instance.PlayBtnEffects();
				StaticVariables.mMenuState=e_MENU_STATE.DONE;
				// The current page starts its exit at 0.35 s and the next page's entry at 1.0 s,
				// which gives the exit animation time to play first. Settings and the Back
				// transitions use the same timing.
				Invoke("CloseMenuPage",0.35f);
				Invoke("ShowStorePage",1.0f);
			}
			else if(_btnName == "Settings")
			{
				SoundManager.Instance.PlayBtnEffects();
				StaticVariables.mMenuState=e_MENU_STATE.DONE;
				Invoke("CloseMenuPage",0.35f);
				Invoke("ShowSettingsPage",1.0f);
			}
			else if(_btnName == StaticVariables._backButtonString)
			{
				SoundManager.Instance.PlayBtnEffects();
			}
			else if(_btnName == "DailyBonus")
			{
				SoundManager.Instance.PlayBtnEffects();
				StaticVariables.mMenuState=e_MENU_STATE.DONE;
				Invoke("ShowDailyBonusPage",0.35f);
			}
			else if (_btnName=="SignIn")
			{
				// Sign-in, achievements and leaderboard leave mMenuState at Menu, so menu buttons
				// keep working after these calls.
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.SignIn, string.Empty, null, eACHIEVEMENTS_STATE.None, eADS_STATE.None);

			}
			else if (_btnName=="Achievements")
			{
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.ShowAchievement, string.Empty, null, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
			}
			else if (_btnName=="Leaderboard")
			{
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.ShowLeaderboard, string.Empty, null, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
			}
			else if (_btnName=="CloudSave")
			{
				// Loads the cloud save at once, with no click sound and no state change.
				OncloudSaveButtonClick();
			}
			else if (_btnName=="Offer")
			{
				SoundManager.Instance.PlayBtnEffects();
				StaticVariables.mMenuState=e_MENU_STATE.DONE;
				Invoke("ShowOfferPage",0.35f);
			}
			break;

		case e_MENU_STATE.Store:
			if(_btnName == "Back" || _btnName == StaticVariables._backButtonString)
			{
				SoundManager.Instance.PlayBtnEffects();
				StaticVariables.mMenuState=e_MENU_STATE.DONE;
				Invoke("CloseStorePage",0.35f);
				Invoke("ShowMenuPage",1.0f);			
			}
			else if(_btnName == "CoinShop")
			{
				SoundManager.Instance.PlayBtnEffects();
				StaticVariables.mMenuState=e_MENU_STATE.DONE;
				Invoke("ShowShopPage",0.35f);
			}
			else if (_btnName=="AllArrows")
			{
				// Each purchase request passes InAppCallBack, which applies the unlock for the
				// eBUTTON_CALL_STATE it is given back.
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.UnlockAllArrows, string.Empty, new ExternalInterfaceHandler.ExternalInterfaceCallBack(InAppCallBack), eACHIEVEMENTS_STATE.None, eADS_STATE.None);
			}
			else if (_btnName=="AllBows")
			{
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.UnlockAllBows, string.Empty, new ExternalInterfaceHandler.ExternalInterfaceCallBack(InAppCallBack), eACHIEVEMENTS_STATE.None, eADS_STATE.None);
			}
			else if (_btnName=="AllLevels")
			{
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.UnlockAllLevels, string.Empty, new ExternalInterfaceHandler.ExternalInterfaceCallBack(InAppCallBack), eACHIEVEMENTS_STATE.None, eADS_STATE.None);
			}
			else if (_btnName=="UnlockAll")
			{
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.UnlockAllLevels_Bows_Arrows, string.Empty, new ExternalInterfaceHandler.ExternalInterfaceCallBack(InAppCallBack), eACHIEVEMENTS_STATE.None, eADS_STATE.None);
			}
			break;

		case e_MENU_STATE.Settings:
			if(_btnName == "Back" || _btnName == StaticVariables._backButtonString)
			{
				SoundManager.Instance.PlayBtnEffects();
				// Closes the language popup first so it isn't left open when Settings closes.
				LangSelectScript.CloseLangPopUP();
				StaticVariables.mMenuState=e_MENU_STATE.DONE;
				Invoke("CloseSettingsPage",0.35f);
				Invoke("ShowMenuPage",1.0f);			
			}
			else if(_btnName == "Sound")
			{
				LangSelectScript.CloseLangPopUP();
				SoundManager.Instance.PlayBtnEffects();
				SoundManager.Instance.OnSoundButtonClick();
			}
			else if (_btnName=="PromoCode")
			{
				LangSelectScript.CloseLangPopUP();
				SoundManager.Instance.PlayBtnEffects();
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.PromoCode, string.Empty, null, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
			}
			break;

		case e_MENU_STATE.Exit:
			// PlayOn or back closes the exit page, and CloseExitPage returns the state to Menu;
			// Exit quits the application after the 0.35 s delay.
			if(_btnName == "PlayOn" || _btnName == StaticVariables._backButtonString)
			{
				SoundManager.Instance.PlayBtnEffects();
				StaticVariables.mMenuState=e_MENU_STATE.DONE;
				Invoke("CloseExitPage",0.35f);
			}
			else if(_btnName == "Exit")
			{
				SoundManager.Instance.PlayBtnEffects();
				StaticVariables.mMenuState=e_MENU_STATE.DONE;
				Invoke("OnExitClick",0.35f);
			}
			else if(_btnName == "FeedBack")
			{
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FeedBack,string.Empty,null,eACHIEVEMENTS_STATE.None,eADS_STATE.None);			
			}
			else if(_btnName == "AdsOnExit")
			{
			}
			break;

		case e_MENU_STATE.ShopPage:
			if(_btnName == "Close" || _btnName == StaticVariables._backButtonString)
			{
				SoundManager.Instance.PlayBtnEffects();
				StaticVariables.mMenuState=e_MENU_STATE.DONE;
				Invoke("CloseShopPage",0.35f);
			}
			break;
		case e_MENU_STATE.DailyBonus:
			// Only the on-screen Back closes the daily bonus page. The back key isn't matched
			// here, so it does nothing while this page is open.
			if(_btnName == "Back")
			{
				SoundManager.Instance.PlayBtnEffects();
				StaticVariables.mMenuState=e_MENU_STATE.DONE;
				Invoke("CloseDailyBonusPage",0.35f);
			}
			break;

		case e_MENU_STATE.OneTimeBonus:
			if(_btnName == "Back" || _btnName == StaticVariables._backButtonString)
			{
				SoundManager.Instance.PlayBtnEffects();
				StaticVariables.mMenuState=e_MENU_STATE.DONE;
				Invoke("CloseOneTimeBonus",0.35f);
			}
			break;
		case e_MENU_STATE.AdOnFirstOpen:
			// Yes hides the cloud-data popup, which restores the Menu state, and loads the cloud
			// save half a second later; No or back only hides the popup.
			if(_btnName == "Yes")
			{
				CloseCloudData();
				Invoke("OncloudSaveButtonClick",0.5f);
			}
			else if(_btnName == "No" || _btnName == StaticVariables._backButtonString)
			{
				CloseCloudData();
			}
			break;
			
		case e_MENU_STATE.ShowOffer:
			if(_btnName == "Claim")
			{
				OnOfferClaim();
			}
			else if(_btnName == "Close")
			{
				CloseOfferPage();
			}
			break;
		}
	}
	}

	/// <summary>
	/// The bundle case runs arrows, then bows, then levels. Each unlock rechecks button visibility,
	/// and only the last recheck finds all three categories complete, so that is the call that
	/// hides the bundle button.
	/// </summary>
	public void InAppCallBack(eBUTTON_CALL_STATE _btnState, string _status)
	{
		switch (_btnState) {
		case eBUTTON_CALL_STATE.UnlockAllLevels:
			UnlockAllLevels ();
			break;
		case eBUTTON_CALL_STATE.UnlockAllArrows:
			UnlockAllArrows ();
			break;
		case eBUTTON_CALL_STATE.UnlockAllBows:
			UnlockAllBows ();
			break;
		case eBUTTON_CALL_STATE.UnlockAllLevels_Bows_Arrows:
			UnlockAllArrows ();
			UnlockAllBows ();
			UnlockAllLevels ();
			break;
		}
	}
	/// <summary>
	/// When the one-time bonus flag isn't 1 (a missing key reads as 0), the bonus page is shown
	/// instead of the menu, and CloseOneTimeBonus then brings up the menu.
	/// </summary>
	void FadeOutInStart()
	{
		StartCoroutine(_FadeCanvas.GetComponent<FadeScript>().FadeOut());
		if (PlayerPrefs.GetInt ("ARCHERY_OneTimeBonus") == 1)
			Invoke ("ShowMenuPage", 0.25f);
		else
			Invoke ("ShowOneTimeBonus", 0.25f);
	}


	/// <summary>
	/// Activates the menu before animating it. If the daily bonus flag is 0, or the key is missing,
	/// the daily bonus page is scheduled 1.5 s later; this check runs every time the menu is shown,
	/// including on return from Store or Settings.
	/// </summary>
	void ShowMenuPage()
	{
		_MenuUI.SetActive(true);
		StartCoroutine(_MenuUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.Menu));		
		if (PlayerPrefs.GetInt (DailyBonusScript._dailyBonusClaimed) == 0) 
		{
			Invoke ("ShowDailyBonusPage", 1.5f);
		}
			
	}
	void CloseMenuPage()
	{
		StartCoroutine(_MenuUI.GetComponent<MenuPopUpEffects>().OnExitAnimation());
	}

	void ShowStorePage()
	{
		UpdateCoinCount();
		StartCoroutine(_StoreUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.Store));
	}
	void CloseStorePage()
	{
		StartCoroutine(_StoreUI.GetComponent<MenuPopUpEffects>().OnExitAnimation());
	}

	void ShowShopPage()
	{
		StartCoroutine(_ShopUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.ShopPage));
	}
	/// <summary>
	/// The shop opens on top of the store without closing it, so closing the shop sets the state
	/// straight back to Store and re-reads the coin total into the store text.
	/// </summary>
	void CloseShopPage()
	{
		StartCoroutine(_ShopUI.GetComponent<MenuPopUpEffects>().OnExitAnimation());
		StaticVariables.mMenuState=e_MENU_STATE.Store;
		UpdateCoinCount();

	}

	void ShowSettingsPage()
	{
		StartCoroutine(_SettingsUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.Settings));
	}
	void CloseSettingsPage()
	{
		StartCoroutine(_SettingsUI.GetComponent<MenuPopUpEffects>().OnExitAnimation());
	}

	void ShowExitPage()
	{
		StaticVariables.mMenuState=e_MENU_STATE.Menu;
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.Exit,string.Empty,null,eACHIEVEMENTS_STATE.None,eADS_STATE.None);
	}
	void CloseExitPage()
	{
		StartCoroutine(_ExitUI.GetComponent<MenuPopUpEffects>().OnExitAnimation());
		StaticVariables.mMenuState=e_MENU_STATE.Menu;
	}
	void ShowRatePage()
	{
		StartCoroutine(_RateUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.Rate));
	}
	void CloseRatePage()
	{
		StartCoroutine(_RateUI.GetComponent<MenuPopUpEffects>().OnExitAnimation());
	}

	/// <summary>
	/// Activates the offer panel before animating it, as ShowMenuPage does; a claim is passed to
	/// InAppOffers on this same GameObject.
	/// </summary>
	void ShowOfferPage()
	{
		_OfferUI.SetActive(true);
		StartCoroutine(_OfferUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.ShowOffer));
	}
	/// <summary>
	/// The offer page opens over the menu without closing it, so closing it returns the state
	/// directly to Menu.
	/// </summary>
	void CloseOfferPage()
	{
		StartCoroutine(_OfferUI.GetComponent<MenuPopUpEffects>().OnExitAnimation());
		StaticVariables.mMenuState=e_MENU_STATE.Menu;
	}
	void OnOfferClaim()
	{
		Debug.Log ("claim Offer");
		gameObject.GetComponent<InAppOffers> ().ClaimOffer ();
	}

	public void OnOfferClose()
	{
		
		CloseOfferPage ();
	}

	/// <summary>
	/// Starts the entry animation, then has DailyBonusUIHandler fill in the page.
	/// </summary>
	void ShowDailyBonusPage()
	{
		StartCoroutine(_DailyBonusUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.DailyBonus));
		_DailyBonusUI.GetComponent<DailyBonusUIHandler>().setDataBasedOnSelected();
	}
	void CloseDailyBonusPage()
	{
		StartCoroutine(_DailyBonusUI.GetComponent<MenuPopUpEffects>().OnExitAnimation());
	}
	/// <summary>
	/// Show methods pass the page's state to OnEntryAnimation and don't set mMenuState to it
	/// themselves. Here AdOnFirstOpen is passed, the case that handles Yes and No, and DONE holds
	/// until then.
	/// </summary>
	public void ShowCloudData()
	{
		StaticVariables.mMenuState=e_MENU_STATE.DONE;
		StartCoroutine(_CloudDataUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.AdOnFirstOpen));
	}
	/// <summary>
	/// Hides the popup at once instead of playing an exit animation, and restores the Menu state.
	/// </summary>
	void CloseCloudData()
	{
		StaticVariables.mMenuState=e_MENU_STATE.Menu;
		_CloudDataUI.SetActive(false);
	}
	void ShowOneTimeBonus()
	{
		StartCoroutine (_OneTimeBonusUI.GetComponent<MenuPopUpEffects> ().OnEntryAnimation (e_MENU_STATE.OneTimeBonus));
	}

	/// <summary>
	/// Grants 50 arrows, so 20 becomes 70. It then sets the flag to 1 so later launches go straight
	/// to the menu, and shows the menu after 0.25 s.
	/// </summary>
	void CloseOneTimeBonus()
	{
		int i = PlayerPrefs.GetInt (StaticVariables._sTotalArrows);
		i += 50;
		PlayerPrefs.SetInt (StaticVariables._sTotalArrows, i);
		PlayerPrefs.SetInt ("ARCHERY_OneTimeBonus", 1);
		StartCoroutine (_OneTimeBonusUI.GetComponent<MenuPopUpEffects> ().OnExitAnimation ());	
		Invoke ("ShowMenuPage", 0.25f);

	}
	void OnExitClick()
	{
		Application.Quit ();
	}

	void onPlayButtonClick()
	{
		// Reactivates the fade canvas that FadeOutInStart faded out, then fades it back in.
		_FadeCanvas.SetActive(true);
		StartCoroutine(_FadeCanvas.GetComponent<FadeScript>().FadeIn());
	}



	//#####################################CLOUD SAVE CODE#############################

	void SetDataFromCloud(string _sDataFromCloud)
	{
		// Parses an underscore-separated save of at least 13 fields. Field 0 is the unlocked world
		// count, fields 1 to 9 hold three fields for each of worlds 1 to 3 (levels with stars,
		// bows with upgrade states, arrows), and fields 10 to 12 are coins, total stars and
		// arrows. Only worlds 1 to 3 are read, whatever _iTotalWorlds is. Too few fields throw
		// IndexOutOfRangeException and non-numeric text makes int.Parse throw FormatException;
		// values written before the throw stay written.
		string[] sData = _sDataFromCloud.Split('_');
		string s=string.Empty;
		int i = 0;
		int iUnlockedWorld = int.Parse (sData[0]);
		// Every merge keeps the larger of cloud and local, so restoring never lowers local
		// progress. The GetInt defaults match the values SetDataInStart seeds, except the bows' 1
		// (seeded 1000).
		if (iUnlockedWorld > PlayerPrefs.GetInt (StaticVariables._sUnlockedWorldCount, 1))
		{
			PlayerPrefs.SetInt (StaticVariables._sUnlockedWorldCount, iUnlockedWorld);
		}
		// A levels field such as "5(3/2/1/...)" splits at '(' into the unlocked count 5 and a
		// '/'-separated star list. Without a '(' the whole field is skipped, and the stars are
		// applied only when the list has at least _iTotalLevels entries.
		string[] sLevelsUnlockedAndStars=sData[1].Split('(');
		if (sLevelsUnlockedAndStars.Length > 1)
		{
			s = StaticVariables._sLevelsUnlockedInWorld + 1;
			i = int.Parse (sLevelsUnlockedAndStars [0]);
			if (i > PlayerPrefs.GetInt (s, 1))
			{
				PlayerPrefs.SetInt (s, i);
			}
			string[] sStarsForLevels=sLevelsUnlockedAndStars[1].Split('/');
			if(sStarsForLevels.Length>=StaticVariables._iTotalLevels){
				for(int j=1; j<=StaticVariables._iTotalLevels; j++)
				{
					s = StaticVariables._sStarsForLevels + 1+"_"+j;
					i = int.Parse (sStarsForLevels [j-1]);
					if (i > PlayerPrefs.GetInt (s, 0))
					{
						PlayerPrefs.SetInt (s, i);
					}
				}
		}
		}
		//------------------------------- BOWS FOR 1ST WORLD ---------------------------------
		string[] sBowsFor1stWorld=sData[2].Split('(');
		// Bows use the same layout: an unlock value before '(' and four '/'-separated upgrade
		// states after it, applied only when all four are present.
		if (sBowsFor1stWorld.Length > 1)
		{
			s = StaticVariables._sTotalUnlockedBowPerWorld + 1;
			i = int.Parse (sBowsFor1stWorld[0]);
			string[] sStateOfBows=sBowsFor1stWorld[1].Split('/');
			if (i > PlayerPrefs.GetInt (s, 1))
			{
				PlayerPrefs.SetInt (s, i);
			}
			if(sStateOfBows.Length>=4)
			{
			for(int j=1; j<=4; j++)
			{
				s = StaticVariables._sUpgradedStateOfBow + 1+"_"+j;
				i = int.Parse (sStateOfBows [j-1]);
				if (i > PlayerPrefs.GetInt (s, 10000))
				{
					PlayerPrefs.SetInt (s, i);
				}
			}
			}
		}
		//------------------------------------------------------- ARROWS ------------------------------------------------->
		s = StaticVariables._sTotalUnlockedArrowPerWorld + 1;
		// The arrows field is a plain number with no '(' part.
		i = int.Parse (sData[3]);
		if (i > PlayerPrefs.GetInt (s, 1000))
		{
			PlayerPrefs.SetInt (s, i);
		}
		//-------------------------Levels For 2nd World ----------------------->
		string[] sLevelsUnlockedAndStars1=sData[4].Split('(');
		// Worlds 2 and 3 repeat the world-1 parsing, with only the world number changed in each
		// key.
		if (sLevelsUnlockedAndStars1.Length > 1)
		{
			s = StaticVariables._sLevelsUnlockedInWorld + 2;
			i = int.Parse (sLevelsUnlockedAndStars1 [0]);
			if (i > PlayerPrefs.GetInt (s, 1))
			{
				PlayerPrefs.SetInt (s, i);
			}
			string[] sStarsForLevels=sLevelsUnlockedAndStars1[1].Split('/');
			if(sStarsForLevels.Length>=StaticVariables._iTotalLevels){
				for(int j=1; j<=StaticVariables._iTotalLevels; j++)
				{
					s = StaticVariables._sStarsForLevels + 2+"_"+j;
					i = int.Parse (sStarsForLevels [j-1]);
					if (i > PlayerPrefs.GetInt (s, 0))
					{
						PlayerPrefs.SetInt (s, i);
					}
				}
			}
		}
		//------------------------------- BOWS FOR 2ND WORLD ---------------------------------
		string[] sBowsFor2ndWorld=sData[5].Split('(');
		if (sBowsFor2ndWorld.Length > 1)
		{
			s = StaticVariables._sTotalUnlockedBowPerWorld + 2;
			i = int.Parse (sBowsFor2ndWorld[0]);
			if (i > PlayerPrefs.GetInt (s, 1))
			{
				PlayerPrefs.SetInt (s, i);
			}
			string[] sStateOfBows=sBowsFor2ndWorld[1].Split('/');
			if(sStateOfBows.Length>=4){
				for(int j=1; j<=4; j++)
				{
					s = StaticVariables._sUpgradedStateOfBow + 2+"_"+j;
					i = int.Parse (sStateOfBows [j-1]);
					if (i > PlayerPrefs.GetInt (s, 10000))
					{
						PlayerPrefs.SetInt (s, i);
					}
				}
			}
		}
		//------------------------------------------------------- ARROWS ------------------------------------------------->
		s = StaticVariables._sTotalUnlockedArrowPerWorld + 2;
		i = int.Parse (sData[6]);
		if (i > PlayerPrefs.GetInt (s, 1000))
		{
			PlayerPrefs.SetInt (s, i);
		}
		//-------------------------Levels For 3rd World ----------------------->
		string[] sLevelsUnlockedAndStars2=sData[7].Split('(');
		if (sLevelsUnlockedAndStars2.Length > 1)
		{
			s = StaticVariables._sLevelsUnlockedInWorld + 3;
			i = int.Parse (sLevelsUnlockedAndStars2 [0]);
			if (i > PlayerPrefs.GetInt (s, 1))
			{
				PlayerPrefs.SetInt (s, i);
			}
			string[] sStarsForLevels=sLevelsUnlockedAndStars2[1].Split('/');
			if(sStarsForLevels.Length>=StaticVariables._iTotalLevels){
				for(int j=1; j<=StaticVariables._iTotalLevels; j++)
				{
					s = StaticVariables._sStarsForLevels + 3+"_"+j;
					i = int.Parse (sStarsForLevels [j-1]);
					if (i > PlayerPrefs.GetInt (s, 0))
					{
						PlayerPrefs.SetInt (s, i);
					}
				}
			}
		}
		//------------------------------- BOWS FOR 3RD WORLD ---------------------------------
		string[] sBowsFor3rdWorld=sData[8].Split('(');
		if (sBowsFor3rdWorld.Length > 1)
		{
			s = StaticVariables._sTotalUnlockedBowPerWorld + 3;
			i = int.Parse (sBowsFor3rdWorld[0]);
			if (i > PlayerPrefs.GetInt (s, 1))
			{
				PlayerPrefs.SetInt (s, i);
			}
			string[] sStateOfBows=sBowsFor3rdWorld[1].Split('/');
			if(sStateOfBows.Length>=4){
				for(int j=1; j<=4; j++)
				{
					s = StaticVariables._sUpgradedStateOfBow + 3+"_"+j;
					i = int.Parse (sStateOfBows [j-1]);
					if (i > PlayerPrefs.GetInt (s, 10000))
					{
						PlayerPrefs.SetInt (s, i);
					}
				}
			}
		}
		//------------------------------------------------------- ARROWS ------------------------------------------------->
		s = StaticVariables._sTotalUnlockedArrowPerWorld + 3;
		i = int.Parse (sData[9]);
		if (i > PlayerPrefs.GetInt (s, 1000))
		{
			PlayerPrefs.SetInt (s, i);
		}
		// Coins, stars and arrows also keep the maximum, so a larger cloud total brings back coins
		// spent locally after the cloud save.
		i = int.Parse (sData[10]);
		if (i > PlayerPrefs.GetInt (StaticVariables._sTotalCoins, 0))
		{
			PlayerPrefs.SetInt (StaticVariables._sTotalCoins, i);
		}
		i = int.Parse (sData[11]);
		if (i > PlayerPrefs.GetInt (StaticVariables._sTotalStarsInGame, 0))
		{
			PlayerPrefs.SetInt (StaticVariables._sTotalStarsInGame, i);
		}
		i = int.Parse (sData[12]);
		if (i > PlayerPrefs.GetInt (StaticVariables._sTotalArrows, 0)) 
		{
			PlayerPrefs.SetInt (StaticVariables._sTotalArrows, i);
		}
	}
	//#####################################END CLOUD SAVE CODE#############################
	public void OncloudSaveButtonClick()
	{
		// Only a null result is skipped. Any other string, an empty one included, goes to
		// SetDataFromCloud, where an empty first field makes int.Parse throw FormatException.
		string _sSavedData = PlayGameServicesHandler.Instance.LoadGame (AchievementsHandler._savedGameName);
		if (_sSavedData != null)
			SetDataFromCloud (_sSavedData);
	}

	/// <summary>
	/// Refreshes everything that depends on the language: the sound state when a SoundManager
	/// exists, the scene's translated labels and the sign-in label.
	/// </summary>
	void SetDataBasedOnLang()
	{
		if (SoundManager.Instance) 
		{
			SoundManager.Instance.SetSoundsBasedOnState ();
		}
		GetComponent<LanguageConvertHandler> ().ChangeLanguageText ();
			CheckSignin( PlayGameServicesHandler.Instance.IsSignedIn());
	}

	public void ChangeLang(eLanguages _lan)
	{
		// LanguageHandler switches first, so the refresh that follows reads its strings in the new
		// language.
		LanguageHandler.Instance.ChangeLanguage (_lan);
		SetDataBasedOnLang ();
	}


}
