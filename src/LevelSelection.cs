/*
 * Runs the selection scene, which has three panels: world picking, level picking, and the bow and
 * arrow shop, plus pop-ups for the coin shop, world unlock and missing arrows. OnButtonClick
 * routes every named button by the shared StaticVariables.mMenuState. Each transition sets that
 * state to Null, then uses delayed Invoke calls to close the current panel and open the next,
 * whose entry animation is handed the next state. All progress is kept in PlayerPrefs and seeded
 * by SetDataInStart: unlocked worlds and levels, stars, coins, selected bow and arrow, ownership
 * and upgrades. Ownership and bow upgrades are packed as decimal digits of one int per world or
 * per bow. Selecting a bow or arrow rebuilds the 3D preview, stat bars and buy or equip buttons
 * from those digits.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
    /// <summary>
    /// Assigned in OnEnable and set back to null in OnDisable, so it is null while this component
    /// is disabled.
    /// </summary>
    public static LevelSelection Instance;
    public bool isReset;
    public GameObject _WorldSelectionUI;
    public GameObject _LevelSelectionUI;
    public GameObject _LevelSelectionSwipe;
    public GameObject _BowArrowSelectionUI;
    public GameObject _CoinShop;
    public GameObject _LevelSwipeController;


    public Button _LvlPlayButton;
    /// <summary>
    /// Menu state to return to when the coin shop closes. It is written by each path that opens the
    /// shop: the world page, the bow and arrow page, and a failed coin unlock.
    /// </summary>
    private e_MENU_STATE _OldState;

    public GameObject _FadeCanvas;

    //WORLD SELECTION
    [Header("WORLD SELECTION :")]
    public Image[] _WorldBGs;

    public Image[] _WorldSelectBtns;
    public Sprite[] _WorldSelectBtnsSPR;
    public Text _CoinCountWorld;
    public Text _StarCount;
    public GameObject _UnlockWorldPopUp;
    /// <summary>
    /// Star and coin cost of the locked world most recently selected or previewed. OnWorldSelect
    /// and OnWorldSelectAreaClick fill them, and they are passed to the unlock pop-up, including
    /// again by CloseShopPage after a shop visit.
    /// </summary>
    int starsUnlockCount;
    int coinsUnlockCount;

    int oldSelectedId = 0;

    //Level Selection Data
    [Header("LEVEL SELECTION :")]
    public Sprite[] World1_LevelSelectionImgs;
    public Sprite[] World2_LevelSelectionImgs;
    public Sprite[] World3_LevelSelectionImgs;
    public Sprite[] World4_LevelSelectionImgs;
    public Sprite[] World5_LevelSelectionImgs;

    //Bow Arrow Selection Data
    public BowUpgrade[] _BowUpgradeForWorlds;
    public Image _BowUpgrade1;
    public Image _BowUpgrade2;
    public Image _BowUpgrade3;
    public Image _BowUpgrade4;
    public GameObject _BowSection;
    public GameObject _ArrowSection;
    public GameObject _ArrowPackSection;

    public Image _BowSelect;
    public Image _ArrowSelect;
    public Image _ArrowPackSelect;
    public Sprite[] _BowArrowSelectImages;
    public GameObject[] _Bow3DModels;
    public GameObject[] _Arrow3DModels;
    public GameObject _BowArrowCamera;
    public GameObject _SelectionParticle;
    int BowArrowSelectedVal = 0;
    public GameObject _BowBuyButton;
    public Text _BowBuyCost;
    public GameObject _BowEquipButton;
    public Image _BowArrowPlayButton;
    //upgrade data
    float Zoom = 0f;
    float Speed = 0f;
    float Stability = 0f;
    float Accuracy = 0f;

    public Image ZoomProgressBar;
    public Image SpeedProgressBar;
    public Image StabilityProgressBar;
    public Image AccuracyProgressBar;

    /// <summary>
    /// Filled from the selected bow's BowUpgrade entry. bowUpgrade1Cost pairs with the _BowUpgrade1
    /// image and the thousands digit of the upgrade state (Zoom); bowUpgrade4Cost pairs with
    /// _BowUpgrade4 and the units digit (Accuracy).
    /// </summary>
    int bowUpgrade1Cost = 0;
    int bowUpgrade2Cost = 0;
    int bowUpgrade3Cost = 0;
    int bowUpgrade4Cost = 0;
    /// <summary>
    /// bowCost is refreshed per selected bow in SetBowUpgradeUIBasedOnSelectedBow and arrowCost in
    /// EnableSelectedArrow3DModel. The purchase methods compare the stored coin total against them.
    /// </summary>
    int bowCost = 0;
    int arrowCost = 0;

    public Text[] _bowUpgradeCostText;
    public Text _BowUpgradeButtonCostText;
    public Text _ArrowUpdateBtnCostText;
    public Image _BGForSelectionPage;
    public Sprite[] _BGImages;
    public GameObject _NextBowBtn;
    public GameObject _PrevBowBtn;
    public GameObject _FbConnect;
    public GameObject _WatchVideo;


    [Header("ARROW SECTION :")]
    public Image Normal;
    public Image Fire;
    public Image Lasor;
    public Image Fantasy;
    /// <summary>
    /// Bar fills of the selected arrow, copied from _ArrowUpgrades in EnableSelectedArrow3DModel.
    /// </summary>
    float fNormal = 0f;
    float fFire = 0f;
    float fLazer = 0f;
    float fFantansy = 0f;

    public GameObject _ArrowBuyButton;
    public Text _ArrowBuyCost;
    public GameObject _ArrowEquipButton;
    public ArrowUpgrade[] _ArrowUpgrades;
    public GameObject _NextArrowBtn;
    public GameObject _PrevArrowBtn;
    public GameObject _NoArrowsPopUP;
    [Header("UI TEXT SECTION :")]
    public Text _coinCount;
    public Text _ArrowCount;
    public Text _BowArrowSelectionIndicator;

    /// <summary>
    /// Records whether the 3D camera was on when the shop was opened from the bow and arrow page,
    /// so CloseShopPage turns it back on only in that case.
    /// </summary>
    bool isCameraVisible = true;
    [Header("BOW SECTION :")]
    [Space(20)]
    int previouslySeelctedBow = 1;
    [Header("BOW SECTION :")]
    [Space(20)]
    int previouslySelectedArrow = 1;
    #region Start,Awake,OnDisable
    /// <summary>
    /// The static Instance points at whichever LevelSelection was enabled most recently.
    /// </summary>
    void OnEnable()
    {
        Instance = this;
    }

    void OnDisable()
    {
        Instance = null;
    }

    void Awake()
    {
        eLanguages defaultLanguage = eLanguages.en;
        // The en preset is replaced at once by the stored name. Enum.Parse throws when that string
        // names no eLanguages member, so the language key must already be saved before this scene
        // loads.
        defaultLanguage = (eLanguages)System.Enum.Parse(typeof(eLanguages), PlayerPrefs.GetString("LanguageSelected"));
        LanguageHandler.Instance.ChangeLanguage(defaultLanguage);
        // change all languages
        LanguageConvertHandler _Convertor = GetComponent<LanguageConvertHandler>();
        _Convertor.ChangeLanguageText();
    }
    // Use this for initialization
    void Start()
    {
        // Defaults are seeded first so every PlayerPrefs read below, including the selected bow
        // and arrow, sees a valid value.
        SetDataInStart();
        StaticVariables._iTimeOutLFCount = 0;
        // Null has no case in OnButtonClick, so only "More" responds until an opening panel's
        // entry animation is started with a real state.
        StaticVariables.mMenuState = e_MENU_STATE.Null;
        StaticVariables.mCurrentScene = e_SCENE_STATE.SELECTIONSCENE;
        FadeInOnStart();
        // Cached picks; these are what Play writes back unless a newly confirmed owned bow or
        // arrow replaces them.
        previouslySeelctedBow = PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
        previouslySelectedArrow = PlayerPrefs.GetInt(StaticVariables._sSelectedArrow);
        // The achievement handler may be absent in this scene, so it is tested before use.
        if (AchievementsHandler.Instance)
        {
            AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.UnlockAllBows);
            AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.UnlockAllArrows);
        }
        // A negative arrow total is clamped back to zero.
        if (PlayerPrefs.GetInt(StaticVariables._sTotalArrows) < 0)
        {
            PlayerPrefs.SetInt(StaticVariables._sTotalArrows, 0);
        }
    }

    /// <summary>
    /// Writes only keys that are missing, so existing progress is kept. Per world it seeds one
    /// unlocked level, zero stars for every level, 10000 for each of the four bow upgrade states,
    /// and 1000 for bow and arrow ownership. The unlocked world count and the bow and arrow picks
    /// start at 1.
    /// </summary>
    void SetDataInStart()
    {
        if (!PlayerPrefs.HasKey(StaticVariables._sUnlockedWorldCount))
        {
            PlayerPrefs.SetInt(StaticVariables._sUnlockedWorldCount, 1);
        }
        if (!PlayerPrefs.HasKey(StaticVariables._sSelectedBow))
        {
            PlayerPrefs.SetInt(StaticVariables._sSelectedBow, 1);
        }
        if (!PlayerPrefs.HasKey(StaticVariables._sSelectedArrow))
        {
            PlayerPrefs.SetInt(StaticVariables._sSelectedArrow, 1);
        }

        // Worlds and levels are numbered from 1, matching the key suffixes read elsewhere.
        for (int i = 1; i <= StaticVariables._iTotalWorlds; i++)
        {
            string levelsKey = StaticVariables._sLevelsUnlockedInWorld + i;
            if (!PlayerPrefs.HasKey(levelsKey))
            {
                PlayerPrefs.SetInt(levelsKey, 1);
            }
            string levelstarsKey = StaticVariables._sStarsForLevels + i;
            for (int j = 1; j <= StaticVariables._iTotalLevels; j++)
            {
                // The star key for world i, level j is the prefix followed by "i_j"; for example,
                // world 2 level 7 uses prefix + "2_7". UpdateTotalStarsCount builds the same
                // format.
                levelstarsKey = StaticVariables._sStarsForLevels + i + "_" + j;
                if (!PlayerPrefs.HasKey(levelstarsKey))
                {
                    PlayerPrefs.SetInt(levelstarsKey, 0);
                }
            }
            for (int k = 1; k <= 4; k++)
            {
                string upgradedstateKey = StaticVariables._sUpgradedStateOfBow + i + "_" + k;
                if (!PlayerPrefs.HasKey(upgradedstateKey))
                {
                    // The leading 1 in 10000 keeps the digit loops in BowUpgradedUI,
                    // OnBowUpgradeClick and BowUpgradedItemsShowIn3D running over all four lower
                    // digits, which are 0 until upgrades are bought. The top digit itself matches
                    // no upgrade branch.
                    PlayerPrefs.SetInt(upgradedstateKey, 10000);
                }
            }
            string totalBowUnlockedKey = StaticVariables._sTotalUnlockedBowPerWorld + i;
            if (!PlayerPrefs.HasKey(totalBowUnlockedKey))
            {
                // Ownership digits map thousands to slot 1, hundreds to slot 2, tens to slot 3 and
                // units to slot 4. The default 1000 therefore owns only slot 1, and 1111 owns all
                // four.
                PlayerPrefs.SetInt(totalBowUnlockedKey, 1000);
            }
            string totalArrowUnlockedKey = StaticVariables._sTotalUnlockedArrowPerWorld + i;
            if (!PlayerPrefs.HasKey(totalArrowUnlockedKey))
            {
                PlayerPrefs.SetInt(totalArrowUnlockedKey, 1000);
            }
        }
    }

    /// <summary>
    /// Counts the worlds that are complete in each category and raises the matching global flags
    /// once every world qualifies. The flags are only ever set to 1 here, never cleared. For
    /// example, with 5 worlds all storing 1111 for bows, bowCount reaches 5 and b_IsAllBowsUnlocked
    /// becomes 1.
    /// </summary>
    void CheckForBuyButtonVisibilities()
    {
        int levelCount = 0;
        int arrowCount = 0;
        int bowCount = 0;
        for (int i = 1; i <= StaticVariables._iTotalWorlds; i++)
        {
            string levelsKey = StaticVariables._sLevelsUnlockedInWorld + i;
            // A world counts as complete only when its unlocked level count equals _iTotalLevels
            // exactly.
            if (PlayerPrefs.GetInt(levelsKey) == StaticVariables._iTotalLevels)
            {
                levelCount++;
            }

            string bowUnlockKey = StaticVariables._sTotalUnlockedBowPerWorld + i;
            if (PlayerPrefs.GetInt(bowUnlockKey) == 1111)
            {
                bowCount++;
            }

            string arrowUnlockKey = StaticVariables._sTotalUnlockedArrowPerWorld + i;
            if (PlayerPrefs.GetInt(arrowUnlockKey) == 1111)
            {
                arrowCount++;
            }
        }
        if (arrowCount == StaticVariables._iTotalWorlds)
        {
            PlayerPrefs.SetInt(StaticVariables.b_IsAllArrowsUnlocked, 1);
        }
        if (bowCount == StaticVariables._iTotalWorlds)
        {
            PlayerPrefs.SetInt(StaticVariables.b_IsAllBowsUnlocked, 1);
        }
        if (levelCount == StaticVariables._iTotalWorlds)
        {
            PlayerPrefs.SetInt(StaticVariables.b_IsAllLevelsUnlocked, 1);
        }
        if (arrowCount == StaticVariables._iTotalWorlds && bowCount == StaticVariables._iTotalWorlds && levelCount == StaticVariables._iTotalWorlds)
        {
            PlayerPrefs.SetInt(StaticVariables.b_IsAllBowsArrowsevelsUnlocked, 1);
        }
    }
    /// <summary>
    /// Sets every world's unlocked level count to the maximum. Unlike the two unlock methods below,
    /// it does not recompute the global flags.
    /// </summary>
    public void unlockAllLevels()
    {
        for (int i = 1; i <= StaticVariables._iTotalWorlds; i++)
        {
            string levelsKey = StaticVariables._sLevelsUnlockedInWorld + i;
            PlayerPrefs.SetInt(levelsKey, StaticVariables._iTotalLevels);
        }
    }

    /// <summary>
    /// Marks all four arrow slots owned in every world, then recomputes the flags.
    /// </summary>
    void UnlockAllArrows()
    {
        for (int i = 1; i <= StaticVariables._iTotalWorlds; i++)
        {
            string arrowUnlockKey = StaticVariables._sTotalUnlockedArrowPerWorld + i;
            PlayerPrefs.SetInt(arrowUnlockKey, 1111);
        }
        CheckForBuyButtonVisibilities();
    }

    /// <summary>
    /// Marks all four bow slots owned in every world, then recomputes the flags. It is reached from
    /// the native unlock callback.
    /// </summary>
    void UnlockAllBows()
    {
        for (int i = 1; i <= StaticVariables._iTotalWorlds; i++)
        {
            string bowUnlockKey = StaticVariables._sTotalUnlockedBowPerWorld + i;
            PlayerPrefs.SetInt(bowUnlockKey, 1111);
        }
        CheckForBuyButtonVisibilities();
    }
    #endregion
    // Update is called once per frame
    void Update()
    {
        // The Escape key is fed in as the back-button name, so it follows the same per-state back
        // handling as the on-screen button.
        if (Input.GetKeyDown(KeyCode.Escape))
            OnButtonClick(StaticVariables._backButtonString);
        if (StaticVariables.mMenuState == e_MENU_STATE.LEVEL_SELECTION)
        {
            // Polled every frame on the level page because the swiped level can change without any
            // button press.
            PlayButtonVisibility();
        }
    }

    /// <summary>
    /// Enables the level Play button while the swiped value is below the world's unlocked count,
    /// and dims it to half alpha otherwise. Each branch also checks the current interactable flag,
    /// so the button is written only when its state changes. Example: with 3 levels unlocked,
    /// currentValue 2 enables it and currentValue 3 disables it.
    /// </summary>
    void PlayButtonVisibility()
    {
        string levelsKey = StaticVariables._sLevelsUnlockedInWorld + StaticVariables._iSelectedWorld;
        int iCurrUnlockedLevel = PlayerPrefs.GetInt(levelsKey);

        if (_LevelSwipeController.GetComponent<SwipeControl>().currentValue < iCurrUnlockedLevel && !_LvlPlayButton.IsInteractable())
        {
            _LvlPlayButton.interactable = true;
            _LvlPlayButton.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
        else if (_LvlPlayButton.IsInteractable() && _LevelSwipeController.GetComponent<SwipeControl>().currentValue >= iCurrUnlockedLevel)
        {
            _LvlPlayButton.interactable = false;
            _LvlPlayButton.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
        }
    }

    void showWorldSelectionUI()
    {
        // The world page is refreshed for the current world before it becomes visible, and the
        // level page is hidden.
        OnWorldSelectAreaClick(StaticVariables._iSelectedWorld);
        _WorldSelectionUI.SetActive(true);
        _LevelSelectionUI.SetActive(false);
        StartCoroutine(_WorldSelectionUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.WORLD_PAGE));
    }
    void CloseWorldSelectionUI()
    {
        StartCoroutine(_WorldSelectionUI.GetComponent<MenuPopUpEffects>().OnExitAnimation());
    }

    /// <summary>
    /// Activates the level page at once. The entry animation runs only if the panel has a
    /// MenuPopUpEffects component.
    /// </summary>
    void ShowLevelSelectionUI()
    {
        _LevelSelectionUI.SetActive(true);
        Invoke("SwipeLevelEnable", 0.35f);
        if (_LevelSelectionUI.GetComponent<MenuPopUpEffects>())
        {
            StartCoroutine(_LevelSelectionUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.LEVEL_SELECTION));
        }
    }
    void SwipeLevelEnable()
    {
    }
    void SwipeLevelDisable()
    {
        _LevelSelectionSwipe.SetActive(false);
    }
    void CloseLevelSelectionUI()
    {
        // The swipe value is pushed far below any level index. The swipe object itself is switched
        // off 0.35 s later, while the exit animation runs.
        _LevelSwipeController.GetComponent<SwipeControl>().currentValue = -10;
        Invoke("SwipeLevelDisable", 0.35f);
        StartCoroutine(_LevelSelectionUI.GetComponent<MenuPopUpEffects>().OnExitAnimation());
    }


    /// <summary>
    /// Offers the native bow unlock when the current level is above 2, the entry counter is a
    /// non-zero multiple of 6, and not all bows are unlocked. With a counter of 12 at level 3 the
    /// offer is made; a counter of 0 is excluded. The counter is not changed here. After that,
    /// counts and the Play button are refreshed and the page animates in with BOW_ARROW_SELECTION.
    /// </summary>
    void ShowBowArrowSelection()
    {
        if (StaticVariables._iCurrentLevelNo > 2 && StaticVariables._BowSelectionPageEnterCount % 6 == 0 && StaticVariables._BowSelectionPageEnterCount != 0 && PlayerPrefs.GetInt(StaticVariables.b_IsAllBowsUnlocked) == 0)
        {
            ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockBows_Native, string.Empty, OnInappCallBack, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
        }
        _BowArrowSelectionUI.SetActive(true);
        UpdateCoinAndArrowCount();
        EnablePlayButton();
        StartCoroutine(_BowArrowSelectionUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.BOW_ARROW_SELECTION));

    }

    /// <summary>
    /// Unlocks every bow in every world whatever state or status is returned.
    /// </summary>
    void OnInappCallBack(eBUTTON_CALL_STATE mState, string status)
    {
        UnlockAllBows();
    }
    void CloseBowArrowSelection()
    {
        StartCoroutine(_BowArrowSelectionUI.GetComponent<MenuPopUpEffects>().OnExitAnimation());
    }

    void ShowShopPage()
    {
        // The 3D preview camera is turned off while the shop is shown. The state stays Null until
        // the shop's entry animation gets SHOP.
        StaticVariables.mMenuState = e_MENU_STATE.Null;
        _BowArrowCamera.SetActive(false);
        _CoinShop.SetActive(true);
        StartCoroutine(_CoinShop.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.SHOP));
    }
    void CloseShopPage()
    {
        StartCoroutine(_CoinShop.GetComponent<MenuPopUpEffects>().OnExitAnimation());
        // The remembered state comes back first. The camera returns only when going back to the
        // bow page and it was on before. Going back to the unlock alert re-sends the stored costs
        // to the pop-up.
        StaticVariables.mMenuState = _OldState;
        if (isCameraVisible && _OldState == e_MENU_STATE.BOW_ARROW_SELECTION)
        {
            _BowArrowCamera.SetActive(true);
        }
        if (_OldState == e_MENU_STATE.UNLOCK_WORLD_ALERT)
        {
            _UnlockWorldPopUp.GetComponent<UnlockWorldScript>().SetData(starsUnlockCount, coinsUnlockCount);
        }
    }
    /// <summary>
    /// "More" is handled before the state switch, so it works in every state. Any other name only
    /// acts in the matching state. Most branches set the state to Null first, so taps made during
    /// the delayed transition fall into no case. The usual timing closes the current panel after
    /// 0.35 s and opens the next after 0.5 s.
    /// </summary>
    public void OnButtonClick(string _btnName)
    {
        if (_btnName == "More")
        {
            ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, string.Empty, null, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
            return;
        }
        switch (StaticVariables.mMenuState)
        {
            case e_MENU_STATE.WORLD_PAGE:
                if (_btnName == "Back" || _btnName == StaticVariables._backButtonString)
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mMenuState = e_MENU_STATE.Null;
                    StaticVariables._SceneToLoad = "MenuScene";
                    // The fade starts after the button sound, and _SceneToLoad is already set for
                    // the fade to use.
                    Invoke("FadeOutAndChangeScene", 0.35f);
                }
                else if (_btnName == "1")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    OnWorldSelect(1);
                }
                else if (_btnName == "2")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    OnWorldSelect(2);
                }
                else if (_btnName == "3")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    OnWorldSelect(3);
                }
                else if (_btnName == "World1")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    OnWorldSelectAreaClick(1);
                }
                else if (_btnName == "World2")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    OnWorldSelectAreaClick(2);
                }
                else if (_btnName == "World3")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    OnWorldSelectAreaClick(3);
                }
                else if (_btnName == "World4")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    OnWorldSelectAreaClick(4);
                }
                else if (_btnName == "World5")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    OnWorldSelectAreaClick(5);
                }
                else if (_btnName == "CoinBuy")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    // The world page is recorded as the return state before the shop opens.
                    _OldState = e_MENU_STATE.WORLD_PAGE;
                    StaticVariables.mMenuState = e_MENU_STATE.Null;
                    Invoke("ShowShopPage", 0.35f);
                }
                break;
            case e_MENU_STATE.LEVEL_SELECTION:
                if (_btnName == "Back" || _btnName == StaticVariables._backButtonString)
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mMenuState = e_MENU_STATE.Null;
                    Invoke("CloseLevelSelectionUI", 0.35f);
                    Invoke("showWorldSelectionUI", 0.5f);
                }
                else if (_btnName == "Play")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mMenuState = e_MENU_STATE.Null;
                    Invoke("CloseLevelSelectionUI", 0.35f);
                    Invoke("ShowBowArrowSelection", 0.5f);
                    EnableSectionBasedOnSelected(1);
                    EnablePlayButton();
                    CheckForBowNextPrevButtonVisibility();
                    CheckForArrowNextPrevButtonVisibility();
                    SetSceneNameBasedOnLevelSelected();
                }
                else if (_btnName == "MoreGames")
                {
                    SoundManager.Instance.PlayBtnEffects();
                }
                break;
            case e_MENU_STATE.BOW_ARROW_SELECTION:
                if (_btnName == "Back" || _btnName == StaticVariables._backButtonString)
                {
                    SoundManager.Instance.PlayBtnEffects();
                    // The camera and all models are hidden before returning to the level page, so
                    // no preview stays visible behind it.
                    _BowArrowCamera.SetActive(false);
                    DisableAllBowsAndArrows();
                    StaticVariables.mMenuState = e_MENU_STATE.Null;
                    Invoke("CloseBowArrowSelection", 0.35f);
                    Invoke("ShowLevelSelectionUI", 0.5f);
                }
                else if (_btnName == "Play")
                {
                    // Commits the last owned bow and arrow, not necessarily those on screen, then
                    // fades out to the scene chosen by SetSceneNameBasedOnLevelSelected.
                    PlayerPrefs.SetInt(StaticVariables._sSelectedBow, previouslySeelctedBow);
                    PlayerPrefs.SetInt(StaticVariables._sSelectedArrow, previouslySelectedArrow);
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mMenuState = e_MENU_STATE.Null;
                    Invoke("FadeOutAndChangeScene", 0.35f);
                }
                else if (_btnName == "Equip")
                {
                    PlayerPrefs.SetInt(StaticVariables._sSelectedBow, previouslySeelctedBow);
                    PlayerPrefs.SetInt(StaticVariables._sSelectedArrow, previouslySelectedArrow);
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mMenuState = e_MENU_STATE.Null;
                    // With no arrows in stock and no free arrow available, the arrow-pack tab is
                    // shown and the no-arrow pop-up opens instead of starting the level. The state
                    // stays Null until that pop-up's entry animation sets it.
                    if (!CheckForArrowAvaliable())
                    {
                        EnableSectionBasedOnSelected(3);
                        OnButtonclickPlayInArrowOrBowSelection();
                    }
                    else
                    {
                        Invoke("FadeOutAndChangeScene", 0.35f);
                    }
                }
                else if (_btnName == "Bow")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    // The camera is turned on at once here, whereas
                    // EnableSectionBasedOnSelected(1) would delay it by 1.25 s.
                    if (!_BowArrowCamera.activeInHierarchy)
                    {
                        _BowArrowCamera.SetActive(true);
                    }
                    EnableSectionBasedOnSelected(1);
                    CheckForBowNextPrevButtonVisibility();
                }
                else if (_btnName == "Arrow")
                {
                    SoundManager.Instance.PlayBtnEffects();

                    if (!_BowArrowCamera.activeInHierarchy)
                    {
                        _BowArrowCamera.SetActive(true);
                    }
                    CheckForArrowNextPrevButtonVisibility();
                    EnableSectionBasedOnSelected(2);
                }
                else if (_btnName == "ArrowPack")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    EnableSectionBasedOnSelected(3);
                }
                else if (_btnName == "PurchaseBow")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    OnPurchaseBow();
                }
                else if (_btnName == "PurchaseArrow")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    OnPurchaseArrow();
                }
                else if (_btnName.Contains("Upgrade"))
                {
                    SoundManager.Instance.PlayBtnEffects();
                    if (_btnName == "BowUpgrade1")
                    {
                        OnBowUpgradeClick(4);
                    }
                    else if (_btnName == "BowUpgrade2")
                    {
                        OnBowUpgradeClick(3);
                    }
                    else if (_btnName == "BowUpgrade3")
                    {
                        OnBowUpgradeClick(2);
                    }
                    else if (_btnName == "BowUpgrade4")
                    {
                        OnBowUpgradeClick(1);
                    }
                }
                else if (_btnName == "Bow1" || _btnName == "Bow2" || _btnName == "Bow3" || _btnName == "Bow4")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    // "BowN" has its digit at index 3 and "ArrowN" at index 5. These names also
                    // arrive from BowNextPrevClick and ArrowNextPrevClick.
                    onBowSelected(int.Parse(_btnName.Substring(3, 1)));
                }
                else if (_btnName == "Arrow1" || _btnName == "Arrow2" || _btnName == "Arrow3" || _btnName == "Arrow4")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    OnArrowSelected(int.Parse(_btnName.Substring(5, 1)));
                }
                else if (_btnName == "CoinBuy")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    _OldState = e_MENU_STATE.BOW_ARROW_SELECTION;
                    // The camera's visibility is saved before the shop switches it off, so
                    // CloseShopPage can restore it.
                    isCameraVisible = _BowArrowCamera.activeInHierarchy;
                    StaticVariables.mMenuState = e_MENU_STATE.Null;
                    Invoke("ShowShopPage", 0.35f);
                }
                else if (_btnName == "DiamondBuy")
                {
                    SoundManager.Instance.PlayBtnEffects();
                }
                else if (_btnName == "FbConnect")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    // The login result arrives through OnFBLoginCallBack.
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FBConnect, string.Empty, OnFBLoginCallBack, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
                }
                else if (_btnName == "WatchVideo")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    OnWatch_5_VideoEnableBow();
                }
                break;
            case e_MENU_STATE.SHOP:
                if (_btnName == "Close" || _btnName == StaticVariables._backButtonString)
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mMenuState = e_MENU_STATE.Null;
                    Invoke("CloseShopPage", 0.35f);
                    // Counts are refreshed at once, since coins may have changed in the shop.
                    UpdateCoinAndArrowCount();
                }
                break;
            case e_MENU_STATE.UNLOCK_WORLD_ALERT:
                if (_btnName == "Close" || _btnName == StaticVariables._backButtonString)
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mMenuState = e_MENU_STATE.Null;
                    Invoke("CloseUnlockWorldPopUp", 0.35f);
                }
                else if (_btnName == "UnlockUsingStars")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    // The unlock runs 0.25 s later. The count refresh here runs before it, but the
                    // world page shown afterwards refreshes counts again through
                    // OnWorldSelectAreaClick.
                    Invoke("OnUnlockUsingStarClick", 0.25f);
                    UpdateCoinAndArrowCount();
                }
                else if (_btnName == "UnlockUsingCoins")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    Invoke("OnUnlockUsingCoinClick", 0.25f);
                    UpdateCoinAndArrowCount();
                }
                break;
            case e_MENU_STATE.NO_ARROW_POP_UP:
                if (_btnName == "Ok" || _btnName == StaticVariables._backButtonString)
                {
                    StaticVariables.mMenuState = e_MENU_STATE.Null;
                    Invoke("CloseNoArrowPopUp", 0.25f);
                    SoundManager.Instance.PlayBtnEffects();
                    // CloseNoArrowPopUp restores BOW_ARROW_SELECTION, leaving the arrow-pack tab
                    // open.
                    EnableSectionBasedOnSelected(3);
                }
                break;
        }
    }
    public void OnFBLoginCallBack(eBUTTON_CALL_STATE mState, string Stats)
    {
        // Unlocks the shown bow only when the callback reports the FBConnect call.
        if (mState == eBUTTON_CALL_STATE.FBConnect)
        {
            OnFBLoginEnableBow();
        }
    }
    /// <summary>
    /// Has the same effect as Play on the bow and arrow page: it commits the last owned picks and
    /// fades out. It is public so other UI can call it.
    /// </summary>
    public void OnPlayFromArrowPack()
    {
        PlayerPrefs.SetInt(StaticVariables._sSelectedBow, previouslySeelctedBow);
        PlayerPrefs.SetInt(StaticVariables._sSelectedArrow, previouslySelectedArrow);
        SoundManager.Instance.PlayBtnEffects();
        StaticVariables.mMenuState = e_MENU_STATE.Null;
        Invoke("FadeOutAndChangeScene", 0.35f);
    }

    //WORLD PAGE SECTION
    void OnWorldSelect(int selected)
    {
        // Moving to a different world resets the level to 1 and both picks to slot 1, because slot
        // numbers are per world, as the (world - 1) * 4 model offsets show.
        if (StaticVariables._iSelectedWorld != selected)
        {
            StaticVariables._iCurrentLevelNo = 1;
            PlayerPrefs.SetInt(StaticVariables._sSelectedBow, 1);
            PlayerPrefs.SetInt(StaticVariables._sSelectedArrow, 1);
        }
        StaticVariables._iSelectedWorld = selected;
        // A world above the unlocked count is locked. Its costs are loaded and the unlock pop-up
        // opens 0.75 s after the world page starts closing at 0.35 s. World 1 needs no cost
        // branch, since the unlocked count starts at 1.
        if (StaticVariables._iSelectedWorld > PlayerPrefs.GetInt(StaticVariables._sUnlockedWorldCount))
        {
            StaticVariables.mMenuState = e_MENU_STATE.Null;
            if (selected == 2)
            {
                starsUnlockCount = StaticVariables._iWorld2UnlockStarCount;
                coinsUnlockCount = StaticVariables._iWorld2UnlockCoinCount;
            }
            else if (selected == 3)
            {
                starsUnlockCount = StaticVariables._iWorld3UnlockStarCount;
                coinsUnlockCount = StaticVariables._iWorld3UnlockCoinCount;
            }
            else if (selected == 4)
            {
                starsUnlockCount = StaticVariables._iWorld4UnlockStarCount;
                coinsUnlockCount = StaticVariables._iWorld4UnlockCoinCount;
            }
            else if (selected == 5)
            {
                starsUnlockCount = StaticVariables._iWorld5UnlockStarCount;
                coinsUnlockCount = StaticVariables._iWorld5UnlockCoinCount;
            }
            Invoke("ShowUnlockWorld", 0.75f);
            Invoke("CloseWorldSelectionUI", 0.35f);
        }
        else
        {
            // The unlocked path goes straight on to the level page.
            SetBowSelectionImagesBasedOnWorld();
            StaticVariables.mMenuState = e_MENU_STATE.Null;
            Invoke("CloseWorldSelectionUI", 0.35f);
            Invoke("ShowLevelSelectionUI", 0.5f);
        }
    }
    /// <summary>
    /// Builds "World&lt;n&gt;_Theme" plus 1 for odd levels and 2 for even ones. Example: world 2,
    /// level 5 gives "World2_Theme1", and level 6 gives "World2_Theme2".
    /// </summary>
    void SetSceneNameBasedOnLevelSelected()
    {
        int levelVal = StaticVariables._iCurrentLevelNo;
        string sceneTolocad = "World" + StaticVariables._iSelectedWorld + "_Theme";
        if ((levelVal) % 2 != 0)
            sceneTolocad += "1";
        else
            sceneTolocad += "2";

        StaticVariables._SceneToLoad = sceneTolocad;
    }

    /// <summary>
    /// Level button entry point. It stores the level index and then follows the same sequence as
    /// the level page's Play button.
    /// </summary>
    public void LevelOpener(int Index)
    {
        StaticVariables._iCurrentLevelNo = Index;
        SoundManager.Instance.PlayBtnEffects();
        StaticVariables.mMenuState = e_MENU_STATE.Null;
        Invoke("CloseLevelSelectionUI", 0.35f);
        Invoke("ShowBowArrowSelection", 0.5f);
        EnableSectionBasedOnSelected(1);
        EnablePlayButton();
        CheckForBowNextPrevButtonVisibility();
        CheckForArrowNextPrevButtonVisibility();
        SetSceneNameBasedOnLevelSelected();
    }

    void FadeInOnStart()
    {
        // Runs the fade canvas's FadeOut coroutine. The flag is one-shot: it is cleared when used,
        // so the next load opens the level page by default.
        StartCoroutine(_FadeCanvas.GetComponent<FadeScript>().FadeOut());
        if (StaticVariables.b_IsShowWorldSelectionInStart)
        {
            StaticVariables.b_IsShowWorldSelectionInStart = false;
            Invoke("showWorldSelectionUI", 0.25f);
        }
        else if (!StaticVariables.b_IsShowWorldSelectionInStart)
        {
            Invoke("ShowLevelSelectionUI", 0.25f);
        }
    }
    void FadeOutAndChangeScene()
    {
        // The canvas is activated before FadeIn starts, since a coroutine cannot run on an
        // inactive object.
        _FadeCanvas.SetActive(true);
        StartCoroutine(_FadeCanvas.GetComponent<FadeScript>().FadeIn());
    }

    /// <summary>
    /// Hides and disables every world background, then shows only entry selectedID - 1, so
    /// selectedID must lie between 1 and _WorldBGs.Length. A locked world gets a grey tint and its
    /// unlock cost text, or "Coming Soon.." when it is beyond _iTotalWorlds. An unlocked world is
    /// drawn white with its label cleared, except world 1.
    /// </summary>
    void OnWorldSelectAreaClick(int selectedID)
    {
        UpdateCoinAndArrowCount();
        for (int i = 0; i < _WorldBGs.Length; i++)
        {
            _WorldBGs[i].GetComponent<Button>().interactable = false;
            _WorldBGs[i].gameObject.SetActive(false);
        }
        _WorldBGs[selectedID - 1].GetComponent<Button>().interactable = true;
        _WorldBGs[selectedID - 1].gameObject.SetActive(true);
        // Costs are loaded here too, so a shop visit or unlock pop-up opened afterwards uses the
        // previewed world's prices.
        if (selectedID > PlayerPrefs.GetInt(StaticVariables._sUnlockedWorldCount))
        {
            if (selectedID == 2)
            {
                starsUnlockCount = StaticVariables._iWorld2UnlockStarCount;
                coinsUnlockCount = StaticVariables._iWorld2UnlockCoinCount;
            }
            else if (selectedID == 3)
            {
                starsUnlockCount = StaticVariables._iWorld3UnlockStarCount;
                coinsUnlockCount = StaticVariables._iWorld3UnlockCoinCount;
            }
            else if (selectedID == 4)
            {
                starsUnlockCount = StaticVariables._iWorld4UnlockStarCount;
                coinsUnlockCount = StaticVariables._iWorld4UnlockCoinCount;
            }
            else if (selectedID == 5)
            {
                starsUnlockCount = StaticVariables._iWorld5UnlockStarCount;
                coinsUnlockCount = StaticVariables._iWorld5UnlockCoinCount;
            }
            _WorldBGs[selectedID - 1].GetComponent<Image>().color = new Color(0.75f, 0.75f, 0.75f, 0.75f);
            if (selectedID <= StaticVariables._iTotalWorlds)
            {
                _WorldBGs[selectedID - 1].transform.GetChild(0).GetComponent<Text>().text =
                                "Get " + starsUnlockCount + " Stars to Unlock" +
                                "\nor" +
                                "\nUnlock with " + coinsUnlockCount + " Coins";

            }
            else
            {
                _WorldBGs[selectedID - 1].transform.GetChild(0).GetComponent<Text>().text =
                    "Coming Soon..";
            }
        }
        else
        {
            if (selectedID != 1)
            {
                _WorldBGs[selectedID - 1].transform.GetChild(0).GetComponent<Text>().text =
               string.Empty;
            }
            _WorldBGs[selectedID - 1].GetComponent<Image>().color = Color.white;
        }
    }
    /// <summary>
    /// Activates the pop-up, fills it with the stored costs, and passes UNLOCK_WORLD_ALERT to its
    /// entry animation.
    /// </summary>
    void ShowUnlockWorld()
    {
        _UnlockWorldPopUp.SetActive(true);
        _UnlockWorldPopUp.GetComponent<UnlockWorldScript>().SetData(starsUnlockCount, coinsUnlockCount);
        StartCoroutine(_UnlockWorldPopUp.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.UNLOCK_WORLD_ALERT));
    }
    /// <summary>
    /// Returns to the world page 0.5 s after the pop-up starts closing. The page then redraws the
    /// selected world against the updated unlock count.
    /// </summary>
    void CloseUnlockWorldPopUp()
    {
        StaticVariables.mMenuState = e_MENU_STATE.Null;
        StartCoroutine(_UnlockWorldPopUp.GetComponent<MenuPopUpEffects>().OnExitAnimation());
        Invoke("showWorldSelectionUI", 0.5f);
    }

    /// <summary>
    /// Stores the selected world number as the unlocked count. Because the lock test is world &gt;
    /// count, setting 3 also opens world 2. Achievements exist only for worlds 2 and 3.
    /// </summary>
    void OnUnlockUsingStarClick()
    {
        if (StaticVariables._iSelectedWorld == 2)
        {
            AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.UnlockWorld2);
        }
        if (StaticVariables._iSelectedWorld == 3)
        {
            AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.UnlockWorld3);
        }

        StaticVariables.mMenuState = e_MENU_STATE.Null;
        PlayerPrefs.SetInt(StaticVariables._sUnlockedWorldCount, StaticVariables._iSelectedWorld);
        Invoke("CloseUnlockWorldPopUp", 0.35f);
    }
    /// <summary>
    /// Subtracts first, then checks. Example: 300 coins with a 500 cost gives -200, so the shop
    /// opens with UNLOCK_WORLD_ALERT as the return state and nothing is saved. Otherwise the new
    /// coin total and the unlock are both stored.
    /// </summary>
    void OnUnlockUsingCoinClick()
    {
        int coins = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
        coins -= coinsUnlockCount;
        if (coins < 0)
        {
            _OldState = e_MENU_STATE.UNLOCK_WORLD_ALERT;
            StaticVariables.mMenuState = e_MENU_STATE.Null;
            Invoke("ShowShopPage", 0.35f);
            return;
        }
        if (StaticVariables._iSelectedWorld == 2)
        {
            AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.UnlockWorld2);
        }
        if (StaticVariables._iSelectedWorld == 3)
        {
            AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.UnlockWorld3);
        }
        PlayerPrefs.SetInt(StaticVariables._sTotalCoins, coins);
        PlayerPrefs.SetInt(StaticVariables._sUnlockedWorldCount, StaticVariables._iSelectedWorld);
        StaticVariables.mMenuState = e_MENU_STATE.Null;
        Invoke("CloseUnlockWorldPopUp", 0.35f);
    }
    /// <summary>
    /// Level numbers start at 1 and wrap every 10 images; level 13 uses index 2. It returns null
    /// when the index is past the world's array or the world is outside 1 to 5.
    /// </summary>
    public Sprite getSpriteForLevel(int levelNo)
    {
        levelNo = (levelNo - 1) % 10;
        Sprite spr = null;
        if (StaticVariables._iSelectedWorld == 1 && levelNo < World1_LevelSelectionImgs.Length)
            spr = World1_LevelSelectionImgs[levelNo];
        else if (StaticVariables._iSelectedWorld == 2 && levelNo < World2_LevelSelectionImgs.Length)
            spr = World2_LevelSelectionImgs[levelNo];
        else if (StaticVariables._iSelectedWorld == 3 && levelNo < World3_LevelSelectionImgs.Length)
            spr = World3_LevelSelectionImgs[levelNo];
        else if (StaticVariables._iSelectedWorld == 4 && levelNo < World4_LevelSelectionImgs.Length)
            spr = World4_LevelSelectionImgs[levelNo];
        else if (StaticVariables._iSelectedWorld == 5 && levelNo < World5_LevelSelectionImgs.Length)
            spr = World5_LevelSelectionImgs[levelNo];

        return spr;
    }
    //BowArrow Selection Section
    void SetBowSelectionImagesBasedOnWorld()
    {
        int selectedBow = (StaticVariables._iSelectedWorld - 1) * 4;

        int selectedArrow = (StaticVariables._iSelectedWorld - 1) * 4;
    }

    /// <summary>
    /// Tab 1 is bows, 2 is arrows and 3 is arrow packs. Every tab first gets its unselected sprite
    /// (indices 0, 2, 4), then the chosen one gets the next odd index. The bow tab turns the camera
    /// on after 1.25 s and the arrow tab does so at once. The pack tab hides the camera and models
    /// and switches the background to _BGImages[1].
    /// </summary>
    void EnableSectionBasedOnSelected(int selectedID)
    {

        if (BowArrowSelectedVal == selectedID)
            return;

        _BowSection.SetActive(false);
        _ArrowSection.SetActive(false);
        _ArrowPackSection.SetActive(false);
        _BowSelect.sprite = _BowArrowSelectImages[0];
        _ArrowSelect.sprite = _BowArrowSelectImages[2];
        _ArrowPackSelect.sprite = _BowArrowSelectImages[4];
        if (selectedID == 1)
        {
            _BowSelect.sprite = _BowArrowSelectImages[1];
            _BowSection.SetActive(true);
            if (!_BowArrowCamera.activeInHierarchy)
            {
                StartCoroutine(EnableCameraAfterDelay(1.25f));
            }
            // Passing 0 leaves the stored bow unchanged and only rebuilds its preview and buttons.
            onBowSelected(0);
            _BGForSelectionPage.sprite = _BGImages[0];
        }
        else if (selectedID == 2)
        {
            _BGForSelectionPage.sprite = _BGImages[0];
            _ArrowSelect.sprite = _BowArrowSelectImages[3];
            _ArrowSection.SetActive(true);
            if (!_BowArrowCamera.activeInHierarchy)
            {
                _BowArrowCamera.SetActive(true);
            }
            OnArrowSelected(0);
        }
        else if (selectedID == 3)
        {
            _BGForSelectionPage.sprite = _BGImages[1];
            _ArrowPackSelect.sprite = _BowArrowSelectImages[5];
            _ArrowPackSection.SetActive(true);
            _BowArrowCamera.SetActive(false);
            DisableAllBowsAndArrows();
        }
    }
    /// <summary>
    /// Delayed camera enable used by the bow tab. It is not cancelled if another tab is chosen
    /// within the delay.
    /// </summary>
    IEnumerator EnableCameraAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        _BowArrowCamera.SetActive(true);
    }
    /// <summary>
    /// A value of 0 keeps the stored pick. The order matters: the 3D model is built first, then the
    /// upgrade UI, which sets each upgrade's bought marker, then CheckForBowBuyOrEquipButton, which
    /// reads those markers to decide which upgrade buttons stay clickable.
    /// </summary>
    void onBowSelected(int selectedVal)
    {
        if (selectedVal != 0)
            PlayerPrefs.SetInt(StaticVariables._sSelectedBow, selectedVal);

        EnableSelectedBow3DModel();
        selectedVal = PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
        string bowUnlockKey = StaticVariables._sTotalUnlockedBowPerWorld + StaticVariables._iSelectedWorld;
        int bowUnlockVal = PlayerPrefs.GetInt(bowUnlockKey);
        string bowUpgradeKey = StaticVariables._sUpgradedStateOfBow + StaticVariables._iSelectedWorld + "_" + selectedVal;
        int upgradeVal = PlayerPrefs.GetInt(bowUpgradeKey);
        SetBowUpgradeUIBasedOnSelectedBow();
        CheckForBowBuyOrEquipButton();
    }
    /// <summary>
    /// Upgrade sprites are indexed by bow and then world, as
    /// [bow-1]._upgradesForBow[world-1]._upgrades[0..3]. Costs and the bow price depend only on the
    /// bow slot. It ends with BowUpgradedUI, so stats follow the new costs.
    /// </summary>
    void SetBowUpgradeUIBasedOnSelectedBow()
    {
        int selectedBow = PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
        int currentWorld = StaticVariables._iSelectedWorld;
        int selectedBowPosition = selectedBow + ((currentWorld - 1) * 4);
        _BowUpgrade1.sprite = _BowUpgradeForWorlds[selectedBow - 1]._upgradesForBow[currentWorld - 1]._upgrades[0];
        _BowUpgrade2.sprite = _BowUpgradeForWorlds[selectedBow - 1]._upgradesForBow[currentWorld - 1]._upgrades[1];
        _BowUpgrade3.sprite = _BowUpgradeForWorlds[selectedBow - 1]._upgradesForBow[currentWorld - 1]._upgrades[2];
        _BowUpgrade4.sprite = _BowUpgradeForWorlds[selectedBow - 1]._upgradesForBow[currentWorld - 1]._upgrades[3];
        bowUpgrade1Cost = _BowUpgradeForWorlds[selectedBow - 1].icostofUpdate1;
        bowUpgrade2Cost = _BowUpgradeForWorlds[selectedBow - 1].icostofUpdate2;
        bowUpgrade3Cost = _BowUpgradeForWorlds[selectedBow - 1].icostofUpdate3;
        bowUpgrade4Cost = _BowUpgradeForWorlds[selectedBow - 1].icostofUpdate4;
        bowCost = _BowUpgradeForWorlds[selectedBow - 1].iCostOfBow;
        _bowUpgradeCostText[0].text = "" + bowUpgrade1Cost;
        _bowUpgradeCostText[1].text = "" + bowUpgrade2Cost;
        _bowUpgradeCostText[2].text = "" + bowUpgrade3Cost;
        _bowUpgradeCostText[3].text = "" + bowUpgrade4Cost;
        _BowUpgradeButtonCostText.text = "" + bowCost;
        BowUpgradedUI();
    }
    /// <summary>
    /// Resets all four upgrade images so child 0 is hidden and child 1 shown, then flips those for
    /// each bought upgrade. currentWorld is set to 1, so base stats come from entry selectedBow - 1
    /// in every world.
    /// </summary>
    void BowUpgradedUI()
    {
        string upgradeDataKey = StaticVariables._sUpgradedStateOfBow + StaticVariables._iSelectedWorld + "_" + PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
        int upgradeVal = PlayerPrefs.GetInt(upgradeDataKey);
        int val = 0;
        _BowUpgrade4.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        _BowUpgrade3.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        _BowUpgrade2.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        _BowUpgrade1.gameObject.transform.GetChild(0).gameObject.SetActive(false);

        _BowUpgrade4.gameObject.transform.GetChild(1).gameObject.SetActive(true);
        _BowUpgrade3.gameObject.transform.GetChild(1).gameObject.SetActive(true);
        _BowUpgrade2.gameObject.transform.GetChild(1).gameObject.SetActive(true);
        _BowUpgrade1.gameObject.transform.GetChild(1).gameObject.SetActive(true);

        int selectedBow = PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
        int currentWorld = StaticVariables._iSelectedWorld;
        currentWorld = 1;
        int selectedBowPosition = selectedBow + ((currentWorld - 1) * 4);
        Zoom = _BowUpgradeForWorlds[selectedBowPosition - 1].ini_Zoom;
        Speed = _BowUpgradeForWorlds[selectedBowPosition - 1].ini_Speed;
        Stability = _BowUpgradeForWorlds[selectedBowPosition - 1].ini_Stability;
        Accuracy = _BowUpgradeForWorlds[selectedBowPosition - 1].ini_Accuracy;
        // Reads digits from the units up. Example: 10110 gives units 0, then tens 1 for Stability
        // and _BowUpgrade3, then hundreds 1 for Speed and _BowUpgrade2, then thousands 0. The
        // final sentinel 1 matches no branch.
        while (upgradeVal > 0)
        {
            val++;
            int intVal = upgradeVal % 10;
            upgradeVal = upgradeVal / 10;
            if (val == 1 && intVal == 1)
            {
                Accuracy += _BowUpgradeForWorlds[selectedBowPosition - 1].Accuracy;
                _BowUpgrade4.raycastTarget = false;
                _BowUpgrade4.GetComponent<Button>().interactable = false;
                _BowUpgrade4.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                _BowUpgrade4.gameObject.transform.GetChild(1).gameObject.SetActive(false);
            }
            else if (val == 2 && intVal == 1)
            {
                Stability += _BowUpgradeForWorlds[selectedBowPosition - 1].Stability;
                _BowUpgrade3.raycastTarget = false;
                _BowUpgrade3.GetComponent<Button>().interactable = false;
                _BowUpgrade3.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                _BowUpgrade3.gameObject.transform.GetChild(1).gameObject.SetActive(false);
            }
            else if (val == 3 && intVal == 1)
            {
                Speed += _BowUpgradeForWorlds[selectedBowPosition - 1].Speed;
                _BowUpgrade2.raycastTarget = false;
                _BowUpgrade2.GetComponent<Button>().interactable = false;
                _BowUpgrade2.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                _BowUpgrade2.gameObject.transform.GetChild(1).gameObject.SetActive(false);
            }
            else if (val == 4 && intVal == 1)
            {
                Zoom += _BowUpgradeForWorlds[selectedBowPosition - 1].Zoom;
                _BowUpgrade1.raycastTarget = false;
                _BowUpgrade1.GetComponent<Button>().interactable = false;
                _BowUpgrade1.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                _BowUpgrade1.gameObject.transform.GetChild(1).gameObject.SetActive(false);
            }
        }
        // Bought upgrades add their increments on top of the ini_ base before the bars are filled.
        ZoomProgressBar.fillAmount = Zoom;
        SpeedProgressBar.fillAmount = Speed;
        StabilityProgressBar.fillAmount = Stability;
        AccuracyProgressBar.fillAmount = Accuracy;

        BowUpgradedItemsShowIn3D();
    }
    /// <summary>
    /// Picks the cost through the reversed mapping. A zero cost skips the coin check. Coins are
    /// charged, then the digit for upgradeNo is raised from 0 to 1. Example: state 10000 with
    /// upgradeNo 4 becomes 11000. The upgrade's button is made non-interactive once bought by
    /// BowUpgradedUI.
    /// </summary>
    void OnBowUpgradeClick(int upgradeNo)
    {
        int coinCount = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
        int upgradeCost = 0;
        if (upgradeNo == 4)
        {
            upgradeCost = bowUpgrade1Cost;
        }
        else if (upgradeNo == 3)
        {
            upgradeCost = bowUpgrade2Cost;
        }
        else if (upgradeNo == 2)
        {
            upgradeCost = bowUpgrade3Cost;
        }
        else if (upgradeNo == 1)
        {
            upgradeCost = bowUpgrade4Cost;
        }
        // When coins are short, this goes through the CoinBuy path, which saves
        // BOW_ARROW_SELECTION as the return state and opens the shop.
        if (upgradeCost != 0 && coinCount < upgradeCost)
        {
            OnButtonClick("CoinBuy");
            return;
        }
        coinCount -= upgradeCost;
        PlayerPrefs.SetInt(StaticVariables._sTotalCoins, coinCount);
        UpdateCoinAndArrowCount();
        string upgradeDataKey = StaticVariables._sUpgradedStateOfBow + StaticVariables._iSelectedWorld + "_" + PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
        int upgradeVal = PlayerPrefs.GetInt(upgradeDataKey);
        int val = 0;
        while (upgradeVal > 0)
        {
            val++;
            int intVal = upgradeVal % 10;
            upgradeVal = upgradeVal / 10;
            if (val == upgradeNo)
            {
                if (intVal != 1)
                {
                    // The stored value is re-read because upgradeVal has already been divided down
                    // inside the loop.
                    int valToStore= PlayerPrefs.GetInt(upgradeDataKey);
                    if (val == 1)
                    {
                        valToStore = valToStore + 1;
                    }
                    else if (val == 2)
                    {
                        valToStore = valToStore + 10;
                    }
                    else if (val == 3)
                    {
                        valToStore = valToStore + 100;
                    }
                    else if (val == 4)
                    {
                        valToStore = valToStore + 1000;
                    }
                    PlayerPrefs.SetInt(upgradeDataKey, valToStore);
                }
            }
        }
        BowUpgradedUI();
    }
    /// <summary>
    /// Shows the bow's model and, for each bought upgrade, one of its children: units digit uses
    /// child 5, tens child 4, hundreds child 3, thousands child 2. Children are only switched on
    /// here. DisableAllBowsAndArrows deactivates the whole model, not these children.
    /// </summary>
    void BowUpgradedItemsShowIn3D()
    {
        int selectedBow = PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
        int currentWorld = StaticVariables._iSelectedWorld;
        int selectedBowPosition = selectedBow + ((currentWorld - 1) * 4) - 1;
        _Bow3DModels[selectedBowPosition].SetActive(true);
        string upgradeDataKey = StaticVariables._sUpgradedStateOfBow + StaticVariables._iSelectedWorld + "_" + PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
        int upgradeVal = PlayerPrefs.GetInt(upgradeDataKey);
        int val = 0;
        while (upgradeVal > 0)
        {
            val++;
            int intVal = upgradeVal % 10;
            upgradeVal = upgradeVal / 10;
            if (intVal == 1 && val == 1)
            {
                _Bow3DModels[selectedBowPosition].transform.GetChild(5).gameObject.SetActive(true);
            }
            else if (intVal == 1 && val == 2)
            {
                _Bow3DModels[selectedBowPosition].transform.GetChild(4).gameObject.SetActive(true);
            }
            else if (intVal == 1 && val == 3)
            {
                _Bow3DModels[selectedBowPosition].transform.GetChild(3).gameObject.SetActive(true);
            }
            else if (intVal == 1 && val == 4)
            {
                _Bow3DModels[selectedBowPosition].transform.GetChild(2).gameObject.SetActive(true);
            }
        }
    }
    void EnableSelectedBow3DModel()
    {
        DisableAllBowsAndArrows();
        int selectedBow = PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
        int currentWorld = StaticVariables._iSelectedWorld;
        // Models are laid out four per world. Example: world 2, bow 3 gives 3 + 4 - 1 = index 6.
        int selectedBowPosition = selectedBow + ((currentWorld - 1) * 4) - 1;
        EnableParticle(true);
        _Bow3DModels[selectedBowPosition].SetActive(true);
        Vector3 v = _Bow3DModels[selectedBowPosition].transform.localScale;
        // The model is shrunk by 5 units on each axis, then iTween scales it back to its original
        // local scale over 0.25 s.
        _Bow3DModels[selectedBowPosition].transform.localScale = v - new Vector3(5f, 5f, 5f);
        iTween.ScaleTo(_Bow3DModels[selectedBowPosition],
            iTween.Hash("scale", v, "time", 0.25f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
    }
    void EnableSelectedArrow3DModel()
    {
        DisableAllBowsAndArrows();
        EnableParticle(true);
        int selectedArrow = PlayerPrefs.GetInt(StaticVariables._sSelectedArrow);
        int currentWorld = StaticVariables._iSelectedWorld;
        // The model index is world-offset like the bows, but the stats below use
        // _ArrowUpgrades[selectedArrow - 1], which is the same for every world.
        selectedArrow = selectedArrow + ((currentWorld - 1) * 4) - 1;
        Vector3 v = _Arrow3DModels[selectedArrow].transform.localScale;
        _Arrow3DModels[selectedArrow].transform.localScale = v - new Vector3(5f, 5f, 5f);
        _Arrow3DModels[selectedArrow].SetActive(true);
        iTween.ScaleTo(_Arrow3DModels[selectedArrow],
            iTween.Hash("scale", v, "time", 0.25f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));


        selectedArrow = PlayerPrefs.GetInt(StaticVariables._sSelectedArrow) - 1;
        fNormal = _ArrowUpgrades[selectedArrow].Normal;
        fFire = _ArrowUpgrades[selectedArrow].Fire;
        fLazer = _ArrowUpgrades[selectedArrow].Lazer;
        fFantansy = _ArrowUpgrades[selectedArrow].Fantasy;
        arrowCost = _ArrowUpgrades[selectedArrow].CostOfArrow;
        _ArrowUpdateBtnCostText.text = "" + arrowCost;
        Normal.fillAmount = fNormal;
        Fire.fillAmount = fFire;
        Lasor.fillAmount = fLazer;
        Fantasy.fillAmount = fFantansy;
    }
    /// <summary>
    /// Hides the particle and every bow and arrow model. Callers then enable only the one they
    /// need.
    /// </summary>
    void DisableAllBowsAndArrows()
    {
        EnableParticle(false);
        for (int i = 0; i < _Bow3DModels.Length; i++)
        {
            _Bow3DModels[i].SetActive(false);
        }
        for (int i = 0; i < _Arrow3DModels.Length; i++)
        {
            _Arrow3DModels[i].SetActive(false);
        }
    }
    void EnableParticle(bool isEnable)
    {
        // Skips SetActive when the particle is already in the requested state.
        if (_SelectionParticle.activeInHierarchy == isEnable)
            return;
        _SelectionParticle.SetActive(isEnable);
    }
    /// <summary>
    /// Charges bowCost, then walks the ownership digits from the units up while val counts down
    /// from 4. When val reaches the selected slot and its digit is not 1, it adds 1, 10 or 100 for
    /// slots 4, 3 or 2. Example: 1000 with bow 3 reads units 0 at val 4, then tens 0 at val 3 and
    /// stores 1010. Slot 1 has no branch; its digit is set by the default 1000.
    /// </summary>
    void OnPurchaseBow()
    {
        int coinCount = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
        if (coinCount < bowCost)
        {
            OnButtonClick("CoinBuy");
            return;
        }
        coinCount -= bowCost;
        PlayerPrefs.SetInt(StaticVariables._sTotalCoins, coinCount);
        UpdateCoinAndArrowCount();
        int selectedBow = PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
        int currentWorld = StaticVariables._iSelectedWorld;
        string bowUnlockKey = StaticVariables._sTotalUnlockedBowPerWorld + StaticVariables._iSelectedWorld;
        int bowUnlockVal = PlayerPrefs.GetInt(bowUnlockKey);
        int val = 5;
        bool isPurchased = false;
        while (val != selectedBow && val >= 0)
        {
            val--;
            int intVal = bowUnlockVal % 10;
            bowUnlockVal = bowUnlockVal / 10;
            if (intVal != 1 && val == selectedBow)
            {
                int v = PlayerPrefs.GetInt(bowUnlockKey);
                if (val == 4)
                {
                    v = v + 1;
                }
                else if (val == 3)
                {
                    v = v + 10;
                }
                else if (val == 2)
                {
                    v = v + 100;
                }
                PlayerPrefs.SetInt(bowUnlockKey, v);
            }
        }
        CheckForBowBuyOrEquipButton();
    }

    /// <summary>
    /// Applies the same digit unlock as OnPurchaseBow without charging coins. In world 1 the
    /// watch-video button appears for bow 3.
    /// </summary>
    public void OnWatch_5_VideoEnableBow()
    {
        int selectedBow = PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
        int currentWorld = StaticVariables._iSelectedWorld;
        string bowUnlockKey = StaticVariables._sTotalUnlockedBowPerWorld + StaticVariables._iSelectedWorld;
        int bowUnlockVal = PlayerPrefs.GetInt(bowUnlockKey);
        int val = 5;
        bool isPurchased = false;
        while (val != selectedBow && val >= 0)
        {
            val--;
            int intVal = bowUnlockVal % 10;
            bowUnlockVal = bowUnlockVal / 10;
            if (intVal != 1 && val == selectedBow)
            {
                int v = PlayerPrefs.GetInt(bowUnlockKey);
                if (val == 4)
                {
                    v = v + 1;
                }
                else if (val == 3)
                {
                    v = v + 10;
                }
                else if (val == 2)
                {
                    v = v + 100;
                }
                PlayerPrefs.SetInt(bowUnlockKey, v);
            }
        }
        CheckForBowBuyOrEquipButton();
    }

    /// <summary>
    /// Same digit unlock as OnPurchaseBow, free of charge, reached after a Facebook connect. In
    /// world 1 its button appears for bow 2.
    /// </summary>
    void OnFBLoginEnableBow()
    {
        int selectedBow = PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
        int currentWorld = StaticVariables._iSelectedWorld;
        string bowUnlockKey = StaticVariables._sTotalUnlockedBowPerWorld + StaticVariables._iSelectedWorld;
        int bowUnlockVal = PlayerPrefs.GetInt(bowUnlockKey);
        int val = 5;
        bool isPurchased = false;
        while (val != selectedBow && val >= 0)
        {
            val--;
            int intVal = bowUnlockVal % 10;
            bowUnlockVal = bowUnlockVal / 10;
            if (intVal != 1 && val == selectedBow)
            {
                int v = PlayerPrefs.GetInt(bowUnlockKey);
                if (val == 4)
                {
                    v = v + 1;
                }
                else if (val == 3)
                {
                    v = v + 10;
                }
                else if (val == 2)
                {
                    v = v + 100;
                }
                PlayerPrefs.SetInt(bowUnlockKey, v);
            }
        }
        CheckForBowBuyOrEquipButton();
    }
    /// <summary>
    /// Decodes ownership with slot = 5 - digit position; for example, 1010 means bows 1 and 3 are
    /// owned. An owned bow becomes the remembered pick, shows Equip, and enables the upgrades that
    /// are not yet bought, with child 2 hidden. Otherwise world 1 offers the Facebook connect for
    /// bow 2 and a video for bow 3; every other case shows Buy, and all upgrades are locked with
    /// child 2 shown.
    /// </summary>
    void CheckForBowBuyOrEquipButton()
    {
        int selectedBow = PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
        int currentWorld = StaticVariables._iSelectedWorld;
        string bowUnlockKey = StaticVariables._sTotalUnlockedBowPerWorld + StaticVariables._iSelectedWorld;
        int bowUnlockVal = PlayerPrefs.GetInt(bowUnlockKey);
        int val = 0;
        bool isPurchased = false;
        while (bowUnlockVal > 0)
        {
            val++;
            int intVal = bowUnlockVal % 10;
            bowUnlockVal = bowUnlockVal / 10;
            if (intVal == 1 && (5 - val) == selectedBow)
            {
                isPurchased = true;
            }
        }
        if (isPurchased)
        {
            previouslySeelctedBow = selectedBow;
            EnablePlayButton();
            _WatchVideo.SetActive(false);
            _FbConnect.SetActive(false);
            _BowBuyButton.SetActive(false);
            _BowEquipButton.SetActive(true);
            _BowUpgrade1.raycastTarget = true;
            _BowUpgrade2.raycastTarget = true;
            _BowUpgrade3.raycastTarget = true;
            _BowUpgrade4.raycastTarget = true;
            _BowUpgrade1.GetComponent<Button>().interactable = true;
            _BowUpgrade2.GetComponent<Button>().interactable = true;
            _BowUpgrade3.GetComponent<Button>().interactable = true;
            _BowUpgrade4.GetComponent<Button>().interactable = true;
            _BowUpgrade1.transform.GetChild(2).gameObject.SetActive(false);
            _BowUpgrade2.transform.GetChild(2).gameObject.SetActive(false);
            _BowUpgrade3.transform.GetChild(2).gameObject.SetActive(false);
            _BowUpgrade4.transform.GetChild(2).gameObject.SetActive(false);
            // Relies on BowUpgradedUI having already shown child 0 for bought upgrades, so those
            // stay locked.
            if (_BowUpgrade1.transform.GetChild(0).gameObject.activeInHierarchy)
            {
                _BowUpgrade1.raycastTarget = false;
                _BowUpgrade1.GetComponent<Button>().interactable = false;
            }
            if (_BowUpgrade2.transform.GetChild(0).gameObject.activeInHierarchy)
            {
                _BowUpgrade2.raycastTarget = false;
                _BowUpgrade2.GetComponent<Button>().interactable = false;
            }
            if (_BowUpgrade3.transform.GetChild(0).gameObject.activeInHierarchy)
            {
                _BowUpgrade3.raycastTarget = false;
                _BowUpgrade3.GetComponent<Button>().interactable = false;
            }
            if (_BowUpgrade4.transform.GetChild(0).gameObject.activeInHierarchy)
            {
                _BowUpgrade4.raycastTarget = false;
                _BowUpgrade4.GetComponent<Button>().interactable = false;
            }

        }
        else
        {
            EnablePlayButton();
            if (StaticVariables._iSelectedWorld == 1 && selectedBow == 2)
            {
                _BowBuyButton.SetActive(false);
                _FbConnect.SetActive(true);
                _WatchVideo.SetActive(false);
            }
            else if (StaticVariables._iSelectedWorld == 1 && selectedBow == 3)
            {
                _BowBuyButton.SetActive(false);
                _FbConnect.SetActive(false);
                _WatchVideo.SetActive(true);
            }
            else
            {
                _WatchVideo.SetActive(false);
                _BowBuyButton.SetActive(true);
            }
            _BowEquipButton.SetActive(false);
            _BowUpgrade1.raycastTarget = false;
            _BowUpgrade2.raycastTarget = false;
            _BowUpgrade3.raycastTarget = false;
            _BowUpgrade4.raycastTarget = false;
            _BowUpgrade1.GetComponent<Button>().interactable = false;
            _BowUpgrade2.GetComponent<Button>().interactable = false;
            _BowUpgrade3.GetComponent<Button>().interactable = false;
            _BowUpgrade4.GetComponent<Button>().interactable = false;
            _BowUpgrade1.transform.GetChild(2).gameObject.SetActive(true);
            _BowUpgrade2.transform.GetChild(2).gameObject.SetActive(true);
            _BowUpgrade3.transform.GetChild(2).gameObject.SetActive(true);
            _BowUpgrade4.transform.GetChild(2).gameObject.SetActive(true);
        }

    }
    /// <summary>
    /// A value of 0 keeps the stored arrow. Buttons are decided before the model is rebuilt and
    /// arrowCost is refreshed.
    /// </summary>
    void OnArrowSelected(int selectedVal)
    {
        if (selectedVal != 0)
            PlayerPrefs.SetInt(StaticVariables._sSelectedArrow, selectedVal);
        CheckForArrowEquipButton();
        EnableSelectedArrow3DModel();
    }

    /// <summary>
    /// Uses the arrow version of the OnPurchaseBow digit walk. Slots 4, 3 and 2 add 1, 10 or 100,
    /// and slot 1 starts owned by the default 1000.
    /// </summary>
    void OnPurchaseArrow()
    {
        int coinCount = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
        if (coinCount < arrowCost)
        {
            OnButtonClick("CoinBuy");
            return;
        }
        coinCount -= arrowCost;
        PlayerPrefs.SetInt(StaticVariables._sTotalCoins, coinCount);
        UpdateCoinAndArrowCount();
        int selectedArrow = PlayerPrefs.GetInt(StaticVariables._sSelectedArrow);
        int currentWorld = StaticVariables._iSelectedWorld;
        string arrowUnlockKey = StaticVariables._sTotalUnlockedArrowPerWorld + StaticVariables._iSelectedWorld;
        int arrowUnlockVal = PlayerPrefs.GetInt(arrowUnlockKey);
        int val = 5;
        bool isPurchased = false;
        while (val != selectedArrow && val >= 0)
        {
            val--;
            int intVal = arrowUnlockVal % 10;
            arrowUnlockVal = arrowUnlockVal / 10;
            if (intVal != 1 && val == selectedArrow)
            {
                int v = PlayerPrefs.GetInt(arrowUnlockKey);
                if (val == 4)
                {
                    v = v + 1;
                }
                else if (val == 3)
                {
                    v = v + 10;
                }
                else if (val == 2)
                {
                    v = v + 100;
                }
                PlayerPrefs.SetInt(arrowUnlockKey, v);
            }
        }
        CheckForArrowEquipButton();
    }
    /// <summary>
    /// Uses the same 5 - position decode as the bow check. An owned arrow becomes the remembered
    /// pick and shows Equip; otherwise Buy is shown.
    /// </summary>
    void CheckForArrowEquipButton()
    {
        int selectedArrow = PlayerPrefs.GetInt(StaticVariables._sSelectedArrow);
        int currentWorld = StaticVariables._iSelectedWorld;
        string arrowUnlockKey = StaticVariables._sTotalUnlockedArrowPerWorld + StaticVariables._iSelectedWorld;
        int arrowUnlockVal = PlayerPrefs.GetInt(arrowUnlockKey);
        int val = 0;
        bool isPurchased = false;
        while (arrowUnlockVal > 0)
        {
            val++;
            int intVal = arrowUnlockVal % 10;
            arrowUnlockVal = arrowUnlockVal / 10;
            if (intVal == 1 && (5 - val) == selectedArrow)
            {
                isPurchased = true;
            }
        }
        if (isPurchased)
        {
            previouslySelectedArrow = selectedArrow;
            EnablePlayButton();
            _ArrowBuyButton.SetActive(false);
            _ArrowEquipButton.SetActive(true);
        }
        else
        {
            EnablePlayButton();
            _ArrowBuyButton.SetActive(true);
            _ArrowEquipButton.SetActive(false);

        }
    }
    /// <summary>
    /// The no-arrow pop-up gets NO_ARROW_POP_UP from its entry animation, so its Ok button routes
    /// through that case.
    /// </summary>
    void OnButtonclickPlayInArrowOrBowSelection()
    {
        _NoArrowsPopUP.SetActive(true);
        StartCoroutine(_NoArrowsPopUP.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.NO_ARROW_POP_UP));
    }
    void CloseNoArrowPopUp()
    {
        // Hands control back to the bow and arrow page, whose state the Equip path had left Null.
        StartCoroutine(_NoArrowsPopUP.GetComponent<MenuPopUpEffects>().OnExitAnimation());
        StaticVariables.mMenuState = e_MENU_STATE.BOW_ARROW_SELECTION;
    }
    /// <summary>
    /// The same coin total feeds both the shop label and the world page label. The star total is
    /// recomputed on every call.
    /// </summary>
    public void UpdateCoinAndArrowCount()
    {
        int coinCount = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
        int arrowCount = PlayerPrefs.GetInt(StaticVariables._sTotalArrows);
        _coinCount.text = "" + coinCount;
        _ArrowCount.text = "" + arrowCount;
        _CoinCountWorld.text = "" + coinCount;
        UpdateTotalStarsCount();
    }
    /// <summary>
    /// Sums every level's stars across all worlds, _iTotalWorlds × _iTotalLevels reads, and saves
    /// the sum as the game-wide star total.
    /// </summary>
    void UpdateTotalStarsCount()
    {
        int stars = 0;
        string levelstarsKey = string.Empty;
        for (int i = 1; i <= StaticVariables._iTotalWorlds; i++)
        {
            for (int j = 1; j <= StaticVariables._iTotalLevels; j++)
            {
                levelstarsKey = StaticVariables._sStarsForLevels + i + "_" + j;
                stars += PlayerPrefs.GetInt(levelstarsKey);
            }
        }
        PlayerPrefs.SetInt(StaticVariables._sTotalStarsInGame, stars);
        _StarCount.text = "" + stars;
    }
    /// <summary>
    /// True when the stored arrow count is above zero, or when the free-arrow flag equals 1.
    /// </summary>
    bool CheckForArrowAvaliable()
    {
        int arrowCount = PlayerPrefs.GetInt(StaticVariables._sTotalArrows);
        if (arrowCount > 0)
            return true;

        int daliyArrowCount = PlayerPrefs.GetInt(StaticVariables._ArrowFreeTimeAva);
        if (daliyArrowCount == 1)
            return true;

        return false;
    }

    /// <summary>
    /// Read-only version of the arrow ownership decode in CheckForArrowEquipButton; it changes no
    /// UI.
    /// </summary>
    bool CheckForSelectedArrowPurchased()
    {
        int selectedArrow = PlayerPrefs.GetInt(StaticVariables._sSelectedArrow);
        int currentWorld = StaticVariables._iSelectedWorld;
        string arrowUnlockKey = StaticVariables._sTotalUnlockedArrowPerWorld + StaticVariables._iSelectedWorld;
        int arrowUnlockVal = PlayerPrefs.GetInt(arrowUnlockKey);
        int val = 0;
        bool isPurchased = false;
        while (arrowUnlockVal > 0)
        {
            val++;
            int intVal = arrowUnlockVal % 10;
            arrowUnlockVal = arrowUnlockVal / 10;
            if (intVal == 1 && (5 - val) == selectedArrow)
            {
                isPurchased = true;
            }
        }

        return isPurchased;
    }

    /// <summary>
    /// Read-only version of the bow ownership decode in CheckForBowBuyOrEquipButton.
    /// </summary>
    bool CheckForSelectedBowPurchased()
    {
        int selectedBow = PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
        int currentWorld = StaticVariables._iSelectedWorld;
        string bowUnlockKey = StaticVariables._sTotalUnlockedBowPerWorld + StaticVariables._iSelectedWorld;
        int bowUnlockVal = PlayerPrefs.GetInt(bowUnlockKey);
        int val = 0;
        bool isPurchased = false;
        while (bowUnlockVal > 0)
        {
            val++;
            int intVal = bowUnlockVal % 10;
            bowUnlockVal = bowUnlockVal / 10;
            if (intVal == 1 && (5 - val) == selectedBow)
            {
                isPurchased = true;
            }
        }

        return isPurchased;
    }


    /// <summary>
    /// Clears the indicator text. Without arrows the Play image stops taking raycasts and is dimmed
    /// to 0.65 alpha; otherwise it is fully opaque and clickable.
    /// </summary>
    public void EnablePlayButton()
    {
        _BowArrowSelectionIndicator.text = string.Empty;
        if (!CheckForArrowAvaliable())
        {
            _BowArrowPlayButton.raycastTarget = false;
            _BowArrowPlayButton.color = new Color(1f, 1f, 1f, 0.65f);
        }
        else
        {
            _BowArrowPlayButton.raycastTarget = true;
            _BowArrowPlayButton.color = Color.white;
        }
   
    }

    //nExt Prev Button
    public void ArrowNextPrevClick(string _btn)
    {
        // Next is taken only from slots 1 to 3 and Prev only from 2 to 4, so the pick stays
        // between 1 and 4. Example: stored 2 with "ArrowNext" sends "Arrow3" through
        // OnButtonClick, which acts only in BOW_ARROW_SELECTION.
        int iArrowData = PlayerPrefs.GetInt(StaticVariables._sSelectedArrow);
        string sdata = "Arrow";

        if (_btn == "ArrowNext" && iArrowData <= 3)
        {
            iArrowData++;
            sdata = sdata + "" + iArrowData;
            OnButtonClick(sdata);
        }
        else if (_btn == "ArrowPrev" && iArrowData > 1)
        {
            iArrowData--;
            sdata = sdata + "" + iArrowData;
            OnButtonClick(sdata);
        }
        CheckForArrowNextPrevButtonVisibility();
    }
    public void BowNextPrevClick(string _btn)
    {
        // Bow version of the arrow stepping above. Stored 4 with "BowNext" sends nothing and only
        // refreshes the buttons.
        int iBowData = PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
        string sdata = "Bow";

        if (_btn == "BowNext" && iBowData <= 3)
        {
            iBowData++;
            sdata = sdata + "" + iBowData;
            OnButtonClick(sdata);
        }
        else if (_btn == "BowPrev" && iBowData > 1)
        {
            iBowData--;
            sdata = sdata + "" + iBowData;
            OnButtonClick(sdata);
        }
        CheckForBowNextPrevButtonVisibility();
    }

    /// <summary>
    /// Hides Prev at slot 1 and Next at slot 4, and shows both in between.
    /// </summary>
    void CheckForBowNextPrevButtonVisibility()
    {
        int selectedBow = PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
        if (selectedBow == 1)
        {
            _PrevBowBtn.SetActive(false);
            _NextBowBtn.SetActive(true);
        }
        else if (selectedBow == 4)
        {
            _PrevBowBtn.SetActive(true);
            _NextBowBtn.SetActive(false);
        }
        else
        {
            _PrevBowBtn.SetActive(true);
            _NextBowBtn.SetActive(true);
        }
    }
    /// <summary>
    /// Same edge rule as the bow buttons, applied to the arrow pick.
    /// </summary>
    void CheckForArrowNextPrevButtonVisibility()
    {
        int selectedArrow = PlayerPrefs.GetInt(StaticVariables._sSelectedArrow);
        if (selectedArrow == 1)
        {
            _NextArrowBtn.SetActive(true);
            _PrevArrowBtn.SetActive(false);
        }
        else if (selectedArrow == 4)
        {
            _PrevArrowBtn.SetActive(true);
            _NextArrowBtn.SetActive(false);
        }
        else
        {
            _PrevArrowBtn.SetActive(true);
            _NextArrowBtn.SetActive(true);
        }
    }

}
