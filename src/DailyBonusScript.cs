using System;
using UnityEngine;

/// <summary>
/// Keeps the daily bonus streak in the menu scene: each new day in a row adds one to the day count
/// and makes the bonus claimable again; the first run or a missed day starts the count at 1.
/// </summary>
public class DailyBonusScript : MonoBehaviour
{
	public static string _dailyBonusClaimed		= "Archery_DailyBonusClaimed";
	public static string _dailyBonusDaysCount	= "Archery_DailyBonusDaysCount";
	public static bool isDailyBonusAvaliable;
	private string _dailyBonusLastDay			= "Archery_DailyBonusLastDay";

	void Awake()
	{
		int _iToday = (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay);
		int _iLastDay = PlayerPrefs.GetInt(_dailyBonusLastDay);
		if (_iToday != _iLastDay)
		{
			if (_iToday == _iLastDay + 1)
				PlayerPrefs.SetInt(_dailyBonusDaysCount, PlayerPrefs.GetInt(_dailyBonusDaysCount) + 1);
			else
				PlayerPrefs.SetInt(_dailyBonusDaysCount, 1);
			PlayerPrefs.SetInt(_dailyBonusClaimed, 0);
			PlayerPrefs.SetInt(_dailyBonusLastDay, _iToday);
		}
		isDailyBonusAvaliable = PlayerPrefs.GetInt(_dailyBonusClaimed) == 0;
	}
}
