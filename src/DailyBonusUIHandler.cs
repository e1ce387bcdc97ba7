/*
 * Runs the daily-bonus popup, using the day count and claimed flag stored in PlayerPrefs plus
 * DailyBonusScript's availability flag. On start it labels the day slots and highlights the
 * current day with a "claim" or "claim after" caption. While the bonus is available and unclaimed,
 * Update counts down to the next midnight. Claiming adds day-scaled coins and arrows to the saved
 * totals, marks the bonus claimed, then closes the popup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class DailyBonusUIHandler : MonoBehaviour
{

    public Image[] _TodayButton;
    public Text[] _days;
    public Text _ClaimBonusTimer;
    DateTime _today;
    DateTime _NextClaimDay; 

    void Start()
    {
        _today = System.DateTime.Today;
        // Today is midnight, so adding 24 hours gives the coming midnight, which the countdown
        // targets.
        _NextClaimDay = System.DateTime.Today.AddHours(24);
        setDataBasedOnSelected();
        SetDays();
    }
    void SetDays()
    {
        for (int i = 0; i < _days.Length; i++)
        {
            _days[i].text = "" + LanguageHandler.Instance.getStringForKey(eLanguageKeys.day) + (i + 1);
        }
    }
    void Update()
    {
        if (_ClaimBonusTimer)
        {
            if (DailyBonusScript.isDailyBonusAvaliable && PlayerPrefs.GetInt(DailyBonusScript._dailyBonusClaimed) == 0)
            {
                // The span is always under a day, so Hours alone suffices; at 18:30:15 this shows
                // 05:29:45.
                TimeSpan ts = _NextClaimDay - System.DateTime.Now;
                _ClaimBonusTimer.text = "\n" + ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
            }
            else
                _ClaimBonusTimer.text = string.Empty;
        }
    }

    /// <summary>
    /// The stored count is clamped to 1–7 and turned into a zero-based slot index. A count of 9
    /// becomes 7, so slot 6 is used, and 0 becomes slot 0. _TodayButton therefore needs seven
    /// entries, and each entry's first child must carry a Text.
    /// </summary>
    public void setDataBasedOnSelected()
    {
        int dailyBonusCount = PlayerPrefs.GetInt(DailyBonusScript._dailyBonusDaysCount);
        if (dailyBonusCount > 7)
        {
            dailyBonusCount = 7;
        }

        // Every slot is hidden first, so only one slot is highlighted.
        for (int i = 0; i < _TodayButton.Length; i++)
        {
            _TodayButton[i].enabled = false;
            _TodayButton[i].transform.GetChild(0).gameObject.SetActive(false);
        }
        dailyBonusCount--;
        if (dailyBonusCount < 0)
        {
            dailyBonusCount = 0;
        }

        if (!DailyBonusScript.isDailyBonusAvaliable || PlayerPrefs.GetInt(DailyBonusScript._dailyBonusClaimed) != 0)
        {
            _TodayButton[dailyBonusCount].enabled = true;
            _TodayButton[dailyBonusCount].transform.GetChild(0).gameObject.SetActive(true);
            _TodayButton[dailyBonusCount].transform.GetChild(0).gameObject.GetComponent<Text>().text = "" + LanguageHandler.Instance.getStringForKey(eLanguageKeys.claimafter);
        }
        else
        {
            _TodayButton[dailyBonusCount].enabled = true;
            _TodayButton[dailyBonusCount].transform.GetChild(0).gameObject.SetActive(true);
            _TodayButton[dailyBonusCount].transform.GetChild(0).gameObject.GetComponent<Text>().text = "" + LanguageHandler.Instance.getStringForKey(eLanguageKeys.claim);
        }
    }


    public void OnClaimClick()
    {
        int coins = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
        int arrow = PlayerPrefs.GetInt(StaticVariables._sTotalArrows);
        int dailyBonusCount = PlayerPrefs.GetInt(DailyBonusScript._dailyBonusDaysCount);

        if (dailyBonusCount > 7)
        {
            dailyBonusCount = 7;
        }


        SoundManager.Instance.PlayBtnEffects();

        // A count above 7 gets the day-7 reward. A count of 0 or below matches no case, so the
        // totals are saved unchanged, but the claimed flag is still set.
        switch (dailyBonusCount)
        {
            case 1:
                coins = coins + 250;
                break;

            case 2:
                coins = coins + 500;
                break;

            case 3:
                coins = coins + 750;
                arrow = arrow + 10;
                break;

            case 4:
                coins = coins + 1000;
                arrow = arrow + 15;
                break;

            case 5:
                coins = coins + 2000;
                arrow = arrow + 25;
                break;

            case 6:
                coins = coins + 3000;
                arrow = arrow + 50;
                break;

            case 7:
                coins = coins + 5000;
                arrow = arrow + 100;
                break;
        }
        PlayerPrefs.SetInt(StaticVariables._sTotalCoins, coins);
        PlayerPrefs.SetInt(StaticVariables._sTotalArrows, arrow);
        // Update reads this flag to hide the countdown, setDataBasedOnSelected to label the day.
        PlayerPrefs.SetInt(DailyBonusScript._dailyBonusClaimed, 1);


        OnCloseClick();
    }
    public void OnCloseClick()
    {
        StartCoroutine(GetComponent<MenuPopUpEffects>().OnExitAnimation());
        StaticVariables.mMenuState = e_MENU_STATE.Normal_Menu;
        // This runs after the menu state is reset, so the menu handler sees the normal state when
        // it rechecks the bonus button.
        MenuHandler.Instance.CheckForDailyBonusButton();
    }
}
