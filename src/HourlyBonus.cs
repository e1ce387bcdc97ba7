/*
 * Runs a claimable arrow bonus on a fixed cooldown of hourDiff hours, kept in PlayerPrefs as two
 * date strings so the wait carries across sessions. Awake loads or seeds those times, Update
 * counts down to the next claim time and drives the radial fader and timer text, and
 * EnableButtonIfHourlyBonusAvaliable switches the button between its locked and claimable looks.
 * ClaimHourlyBonus adds the arrows, restarts the cooldown and plays a short rising, fading effect.
 * Availability is a static flag, so every instance shares it.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
using System;
using System.Collections;

public class HourlyBonus : MonoBehaviour {


	public Image _HourlyBonusButton; 
	public Image _Fader;
	public Text _ClaimAfterText;
	public Text _ClaimAfterTextTimer;
	public GameObject _HourlyBonusEffect;
	public GameObject _HourlyBonusEffectText;
	public GameObject _HourlyBonusIcon;

	private DateTime _LastClaimedTime;
	private DateTime _NExtClaimedTime;
	private string _LastBonusEnabledTime = "LastBonusEnabledTime";
	private string _NextBonusEnableTime  = "NextBonusTime";
	public int	   _hourlyBonusArrowCount = 25;
	private int 	hourDiff = 4;
	private Color _textCol;

	/// <summary>
	/// Static, so its value is shared by all instances and outlives scene loads.
	/// </summary>
	public static bool isHourlyBonusAvaliable = true;
		
	/// <summary>
	/// Despite its name it handles both states: unlocked shows the highlight and hides the fader
	/// and timer texts, locked does the opposite and stops raycasts so the button cannot be
	/// pressed.
	/// </summary>
	private void EnableButtonIfHourlyBonusAvaliable()
	{
		if(isHourlyBonusAvaliable)
		{
			_HourlyBonusButton.raycastTarget = true;
			_HourlyBonusButton.GetComponent<Button>().interactable = true;
			_HourlyBonusButton.GetComponent<ButtonClickEffect>().enabled = true;
			_Fader.enabled = false;
			_ClaimAfterText.enabled = false; 
			_ClaimAfterTextTimer.enabled = false;
			_HourlyBonusIcon.GetComponent<ButtonHighlightAnimation>().EnableHighLight();
		}
		else
		{
			_ClaimAfterText.enabled = true; 
			_ClaimAfterTextTimer.enabled = true;
			_Fader.enabled = true;
			_HourlyBonusButton.raycastTarget = false;
			_HourlyBonusButton.GetComponent<Button>().interactable = false;
			_HourlyBonusButton.GetComponent<ButtonClickEffect>().enabled = false;
			_HourlyBonusIcon.GetComponent<ButtonHighlightAnimation>().DisableHighLight();
		}
	}

	/// <summary>
	/// On the first run no times are stored, so the cooldown starts now instead of granting a claim
	/// at once. In both branches the flag starts false and Update sets it true once the stored next
	/// time has passed.
	/// </summary>
	private void CheckForBonusOnStart()
	{
		if(PlayerPrefs.HasKey(_LastBonusEnabledTime))
		{
			_LastClaimedTime 	= DateTime.Parse(PlayerPrefs.GetString(_LastBonusEnabledTime));
			_NExtClaimedTime   	= DateTime.Parse(PlayerPrefs.GetString(_NextBonusEnableTime));

			isHourlyBonusAvaliable = false;
			EnableButtonIfHourlyBonusAvaliable();
		}
		else
		{
			isHourlyBonusAvaliable = false;
			PlayerPrefs.SetString(_LastBonusEnabledTime, DateTime.Now.ToString());
			PlayerPrefs.SetString(_NextBonusEnableTime, DateTime.Now.AddHours(hourDiff).ToString());
			EnableButtonIfHourlyBonusAvaliable();
		}
		
		// Reloads both times from PlayerPrefs so the fields hold the values just written in the
		// first-run branch.
		_LastClaimedTime 	= DateTime.Parse(PlayerPrefs.GetString(_LastBonusEnabledTime));
		_NExtClaimedTime   	= DateTime.Parse(PlayerPrefs.GetString(_NextBonusEnableTime));
	}

	private void OnBonusClaimResetValues()
	{
		PlayerPrefs.SetString(_LastBonusEnabledTime, DateTime.Now.ToString());
		PlayerPrefs.SetString(_NextBonusEnableTime, DateTime.Now.AddHours(hourDiff).ToString());
		// Reading back the saved strings keeps the fields equal to what Update and the next Awake
		// will see.
		_LastClaimedTime 	= DateTime.Parse(PlayerPrefs.GetString(_LastBonusEnabledTime));
		_NExtClaimedTime   	= DateTime.Parse(PlayerPrefs.GetString(_NextBonusEnableTime));
		isHourlyBonusAvaliable = false;
		EnableButtonIfHourlyBonusAvaliable();
	}

	public void ClaimHourlyBonus()
	{
		int totalArrows = PlayerPrefs.GetInt(StaticVariables._sTotalArrows);
		totalArrows = totalArrows + _hourlyBonusArrowCount;
		PlayerPrefs.SetInt(StaticVariables._sTotalArrows,totalArrows);
		
		OnBonusClaimResetValues();

		// The arrows are saved before the effect starts, so the reward does not depend on the
		// animation finishing.
		StartCoroutine(OnClaimEffect());

		AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.Collect5HourlyBonus);
	}

	void Awake () {
		CheckForBonusOnStart();
	}

	void Update () 
	{
		if(isHourlyBonusAvaliable == false)
		{
			TimeSpan diff = DateTime.Now - _NExtClaimedTime;
			// diff is negative while waiting, so the fill is the fraction of the cooldown still
			// left; with hourDiff 4 the span is 14400 s, and 3600 s to go gives 0.25.
			_Fader.fillAmount = -(float)(diff.TotalSeconds)/ (hourDiff*60*60);

			if(diff.TotalSeconds >= 0)
			{
				isHourlyBonusAvaliable = true;
				EnableButtonIfHourlyBonusAvaliable();
			}
			// Passes the remaining seconds as a positive number.
			UpdateTimeText(-diff.TotalSeconds);
		}
	}


	/// <summary>
	/// Splits seconds into h:m:s, e.g. 3725 s gives 01:02:05; hours are not wrapped at 24.
	/// </summary>
	private void UpdateTimeText (double _diffInSec)
	{
		int sec		= (int)_diffInSec % 60;
		int minute  = (int)(_diffInSec/60)%60;
		int hours   = (int)((_diffInSec/60)/60);

		_ClaimAfterText.text = "\n" + hours.ToString("00") + ":" + minute.ToString("00") + ":" + sec.ToString("00");;
	}

	private IEnumerator OnClaimEffect()
	{
		// The text colour is saved first so FadeOut changes only alpha and keeps the original RGB.
		_textCol = (_HourlyBonusEffectText.GetComponent <Text>()).color;
		_HourlyBonusEffect.SetActive(true);
		iTween.MoveTo(_HourlyBonusEffect,iTween.Hash("y",_HourlyBonusEffect.transform.localPosition.y + 100f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
		// iTween finds FadeOut on this object by name, so renaming that method stops the fade.
		iTween.ValueTo(_HourlyBonusEffect, iTween.Hash("from",1f,"to",0.25f, "time", 1f,"easetype",iTween.EaseType.linear, "onupdate","FadeOut", "onupdatetarget", gameObject));
		
		// Slightly longer than the one-second tweens, so both finish before the effect is hidden.
		yield return new WaitForSeconds(1.1f);
		_HourlyBonusEffect.SetActive(false);
	}

	public void FadeOut(float alpha)
	{
		(_HourlyBonusEffect.GetComponent <Image>()).color = new Color(1f, 1f, 1f, alpha);
		(_HourlyBonusEffectText.GetComponent <Text>()).color = new Color(_textCol.r, _textCol.g, _textCol.b, alpha);
	}
}
