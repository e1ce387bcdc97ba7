/*
 * Decides which achievements to report and builds a save-game payload, both from values kept in
 * PlayerPrefs. CheckForAchievement takes an achievement id and, depending on the case, reads a
 * flag, increments a stored counter, or recounts the per-level star keys. When a condition holds,
 * it passes the id to UnlockAchievement, which forwards it to ExternalInterfaceHandler.Instance.
 * getStringWithAllGameDatas flattens worlds, stars, bows, arrows, coins and totals into one
 * delimited string. SaveMyDataSavedGames sends that string as UTF-8 to
 * PlayGameServicesHandler.Instance under _savedGameName.
 */
using UnityEngine;

public class AchievementsHandler : MonoBehaviour {
	public static AchievementsHandler Instance;

	void Awake() {
		// Each Awake overwrites Instance, so callers reach whichever copy woke last.
		// DontDestroyOnLoad keeps this object across scene loads.
		Instance = this;
		DontDestroyOnLoad (this);
	}

	/// <summary>
	/// The slot name that SaveMyDataSavedGames saves the payload under.
	/// </summary>
	public static string _savedGameName = "Archery360";

	public void CheckForAchievement(eACHIEVEMENTS_STATE mAchiID) {
		
		// Each target is set only inside its own counter case. The others stay 0 and are not read.
		int iPotTarget = 0;
		int iPendulumTarget = 0;
		int iWindmillTarget = 0;
		int iKitesTarget = 0;
		int iGoatTarget = 0;
		int iPolarBearTarget = 0;
		int iLionsTarget = 0;
		int iHeadShotTarget = 0;
		int iDeer_HeadShotTarget = 0;

		switch (mAchiID) {
			// This case needs the stored flag to equal exactly 1. Any other value does nothing,
			// and no counter is kept.
			case eACHIEVEMENTS_STATE.UnlockAllBows:
				//Check If All the bows Are UnLocked or not
				if (PlayerPrefs.GetInt(StaticVariables.b_IsAllBowsUnlocked,0) == 1) {
					//Unlock the achievement
					UnlockAchievement(mAchiID);
				}
				break;

			case eACHIEVEMENTS_STATE.UnlockAllArrows:
				//Check If All the arrows Are UnLocked or not
				if (PlayerPrefs.GetInt(StaticVariables.b_IsAllArrowsUnlocked, 0) == 1) {
					//Unlock the achievement
					UnlockAchievement(mAchiID);
				}
				break;

			// No stored value is checked for the world cases, so the call alone triggers the
			// report.
			case eACHIEVEMENTS_STATE.UnlockWorld2:
				UnlockAchievement(mAchiID);
				break;

			case eACHIEVEMENTS_STATE.UnlockWorld3:
				UnlockAchievement(mAchiID);
				break;

			case eACHIEVEMENTS_STATE.Collect5HourlyBonus:
				iPotTarget = 5;
				// GetInt with no default returns 0 for a missing key, so the first call stores 1
				// and the fifth stores 5 and reports. The counter keeps rising, so every later
				// call reports again.
				int iHourleyBonusStatus = PlayerPrefs.GetInt ("HourlyBonusCliamed_achievement") + 1;
				PlayerPrefs.SetInt("HourlyBonusCliamed_achievement", iHourleyBonusStatus);
				if (iHourleyBonusStatus >= iPotTarget) {
					UnlockAchievement(mAchiID);
				}
				break;

			// All three ids share one recount, and every threshold is tested. For example, 52
			// three-star levels report both 25 and 50, whichever id was passed.
			case eACHIEVEMENTS_STATE.Stars3_25Levels:
			case eACHIEVEMENTS_STATE.Stars3_50Levels:
			case eACHIEVEMENTS_STATE.Stars3_75Levels:
				int n3StarLevels = 0;
				for (int n = 1; n <= StaticVariables._iTotalWorlds; n++) {
					for (int m = 1; m <= StaticVariables._iTotalLevels; m++) {
						// The key is the prefix followed by world and level, e.g. world 2, level 7
						// gives prefix + "2_7". A level counts only when its stored value is
						// exactly 3.
						string sTemp = StaticVariables._sStarsForLevels + n + "_" + m;
						if (PlayerPrefs.GetInt(sTemp,0) == 3) {
							n3StarLevels++;
						}
					}
				}
				if (n3StarLevels >= 25) {
					UnlockAchievement(eACHIEVEMENTS_STATE.Stars3_25Levels);
				}
				if (n3StarLevels >= 50) {
					UnlockAchievement(eACHIEVEMENTS_STATE.Stars3_50Levels);
				}
				if (n3StarLevels >= 75) {
					UnlockAchievement(eACHIEVEMENTS_STATE.Stars3_75Levels);
				}
				break;
				
			case eACHIEVEMENTS_STATE.Get_200Stars:
				// Sums the stored stars over every world and level. Missing keys add 0.
				int iTotalStars = 0;
				for (int n = 1; n <= StaticVariables._iTotalWorlds; n++) {
					for (int m = 1; m <= StaticVariables._iTotalLevels; m++) {
						string sTemp = StaticVariables._sStarsForLevels + n + "_" + m;
						iTotalStars += PlayerPrefs.GetInt(sTemp,0);
					}
				}
				if (iTotalStars >= 200) {
					UnlockAchievement(eACHIEVEMENTS_STATE.Get_200Stars);
				}
				break;

			case eACHIEVEMENTS_STATE.Pots_5:
				iPotTarget = 5;
				// Same pattern as the hourly bonus: read with default 0, add one, write back, then
				// compare. The counter cases differ only in key and target.
				int iPotStatus = PlayerPrefs.GetInt ("PotTarget_Achie") + 1;
				PlayerPrefs.SetInt("PotTarget_Achie", iPotStatus);
				if (iPotStatus >= iPotTarget) {
					UnlockAchievement(mAchiID);
				}

				break;

			case eACHIEVEMENTS_STATE.Pendulum_5:
				iPendulumTarget = 5;
				int iPendulumStatus = PlayerPrefs.GetInt ("PendulumTarget_Achie") + 1;
				PlayerPrefs.SetInt("PendulumTarget_Achie", iPendulumStatus);
				if (iPendulumStatus >= iPendulumTarget) {
					UnlockAchievement(mAchiID);
				}
				break;

			case eACHIEVEMENTS_STATE.Windmill_10:
				iWindmillTarget = 10;
				int iWindmillStatus = PlayerPrefs.GetInt ("WindmillTarget_Achie") + 1;
				PlayerPrefs.SetInt("WindmillTarget_Achie", iWindmillStatus);
				if (iWindmillStatus >= iWindmillTarget) {
					UnlockAchievement(mAchiID);
				}
				break;

			case eACHIEVEMENTS_STATE.Kites_10:
				iKitesTarget = 10;
				int iKitesStatus = PlayerPrefs.GetInt ("KitesTarget_Achie") + 1;
				PlayerPrefs.SetInt("KitesTarget_Achie", iKitesStatus);
				if (iKitesStatus >= iKitesTarget) {
					UnlockAchievement(mAchiID);
				}
				break;

			case eACHIEVEMENTS_STATE.World1_AllLevels_3Stars:
				int nStarsInWorld1 = 0;
				for (int n = 1; n <= StaticVariables._iTotalLevels; n++) {
					// The world number is fixed at 1 here, so the loop only walks the levels of
					// that world.
					string sTemp = StaticVariables._sStarsForLevels + 1 + "_" + n;
					nStarsInWorld1 += PlayerPrefs.GetInt(sTemp,0);
				}
				// Only an exact total of 90 unlocks. A sum above or below it does not.
				if (nStarsInWorld1 == 90) {
					UnlockAchievement(mAchiID);
				}
				break;
				
			case eACHIEVEMENTS_STATE.Goats_10:
				iGoatTarget = 10;
				int iGoatStatus = PlayerPrefs.GetInt ("GoatTarget_Achie") + 1;
				PlayerPrefs.SetInt("GoatTarget_Achie", iGoatStatus);
				if (iGoatStatus >= iGoatTarget) {
					UnlockAchievement(mAchiID);
				}
				break;

			case eACHIEVEMENTS_STATE.PolarBear_10:
				iPolarBearTarget = 10;
				int iPolarbearStatus = PlayerPrefs.GetInt ("PolarBearTarget_Achie") + 1;
				PlayerPrefs.SetInt("PolarBearTarget_Achie", iPolarbearStatus);
				if (iPolarbearStatus >= iPolarBearTarget) {
					UnlockAchievement(mAchiID);
				}
				break;

			case eACHIEVEMENTS_STATE.HeadShot_20:
				iHeadShotTarget = 20;
				int iHeadShotStatus = PlayerPrefs.GetInt ("HeadShotTarget_Achie") + 1;
				PlayerPrefs.SetInt("HeadShotTarget_Achie", iHeadShotStatus);
				if (iHeadShotStatus >= iHeadShotTarget) {
					UnlockAchievement(mAchiID);
				}
				break;

			case eACHIEVEMENTS_STATE.Deer_HeadShot_10:
				iDeer_HeadShotTarget = 10;
				int iDeer_HeadShotStatus = PlayerPrefs.GetInt ("Deer_HeadShotTarget_Achie") + 1;
				PlayerPrefs.SetInt("Deer_HeadShotTarget_Achie", iDeer_HeadShotStatus);
				if (iDeer_HeadShotStatus >= iDeer_HeadShotTarget) {
					UnlockAchievement(mAchiID);
				}
				break;

			case eACHIEVEMENTS_STATE.Lions_10:
				iLionsTarget = 10;
				int iLionsStatus = PlayerPrefs.GetInt ("LionsTarget_Achie") + 1;
				PlayerPrefs.SetInt("LionsTarget_Achie", iLionsStatus);
				if (iLionsStatus >= iLionsTarget) {
					UnlockAchievement(mAchiID);
				}
				break;

			case eACHIEVEMENTS_STATE.World2_AllLevels_3Stars:
				int nStarsInWorld2 = 0;
				for (int n = 1; n <= StaticVariables._iTotalLevels; n++) {
					string sTemp = StaticVariables._sStarsForLevels + 2 + "_" + n;
					nStarsInWorld2 += PlayerPrefs.GetInt(sTemp,0);
				}
				if (nStarsInWorld2 == 90) {
					UnlockAchievement(mAchiID);
				}
				break;

			case eACHIEVEMENTS_STATE.Zombies_25:
			case eACHIEVEMENTS_STATE.Zombies_50:
			case eACHIEVEMENTS_STATE.Zombies_100:
			case eACHIEVEMENTS_STATE.Zombies_250:
				// One shared counter serves all four zombie ids, and each call adds one whichever
				// id was passed. At a count of 100, the 25, 50 and 100 achievements are all
				// reported.
				int iZombiesStatus = PlayerPrefs.GetInt ("Zombie_Achi") + 1;
				PlayerPrefs.SetInt("Zombie_Achi", iZombiesStatus);
				if (iZombiesStatus >= 25) {
					UnlockAchievement(eACHIEVEMENTS_STATE.Zombies_25);	
				}
				if (iZombiesStatus >= 50) {
					UnlockAchievement(eACHIEVEMENTS_STATE.Zombies_50);	
				}
				if (iZombiesStatus >= 100) {
					UnlockAchievement(eACHIEVEMENTS_STATE.Zombies_100);	
				}
				if (iZombiesStatus >= 250) {
					UnlockAchievement(eACHIEVEMENTS_STATE.Zombies_250);	
				}
				break;

			case eACHIEVEMENTS_STATE.World3_AllLevels_3Stars:
				int nStarsInWorld3 = 0;
				for (int n = 1; n <= StaticVariables._iTotalLevels; n++) {
					// Same as the world 1 check, with the world fixed at 3.
					string sTemp = StaticVariables._sStarsForLevels + 3 + "_" + n;
					nStarsInWorld3 += PlayerPrefs.GetInt(sTemp,0);
				}
				if (nStarsInWorld3 == 90) {
					UnlockAchievement(mAchiID);
				}
				break;	
		}
	}

	void UnlockAchievement(eACHIEVEMENTS_STATE achievementID) {
		// Only the achievement id carries data. The other arguments are an empty string, null and
		// eADS_STATE.None.
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.SubmitAchievement, string.Empty, null, achievementID, eADS_STATE.None);
	}

	public void SaveMyDataSavedGames(){


		// The payload is rebuilt from PlayerPrefs on every save, so it reflects the values at the
		// moment of the call.
		byte[] myData = System.Text.Encoding.UTF8.GetBytes(getStringWithAllGameDatas());
		PlayGameServicesHandler.Instance.SaveGame(_savedGameName, myData);
	}

	public string getStringWithAllGameDatas(){

		// Layout: unlocked-world count, then for each world "_levels(" stars "/"… "(_bows(" four
		// upgrades "/"… "(_arrows", then "_coins_stars_arrows". One world of two levels with stars
		// 3 and 0 and all other keys missing gives
		// "1_1(3/0/(_1000(10000/10000/10000/10000/(_1000_0_0_0".
		string _allString = string.Empty;

		//unlocked worlds
		_allString += PlayerPrefs.GetInt(StaticVariables._sUnlockedWorldCount,1);

		//For each worlds
		for (int iWorldNum = 1;iWorldNum <= StaticVariables._iTotalWorlds; iWorldNum++) {

			string sKeyForUnlockedLevels = StaticVariables._sLevelsUnlockedInWorld + iWorldNum;
			// The unlocked-levels count defaults to 1 when the key is missing, and "(" opens the
			// star list.
			_allString += "_" + PlayerPrefs.GetInt(sKeyForUnlockedLevels,1) + "(";

			string sStarsForLevels = StaticVariables._sStarsForLevels + iWorldNum;
			//Stars for each levels in that world
			for (int iLevelNumber = 1;iLevelNumber <= StaticVariables._iTotalLevels; iLevelNumber++) {
				// The key matches the one CheckForAchievement reads, prefix + world + "_" + level.
				sStarsForLevels = StaticVariables._sStarsForLevels + iWorldNum + "_" + iLevelNumber;
				_allString += PlayerPrefs.GetInt(sStarsForLevels,0) + "/";
			}

			_allString += "(";

			//Bows unlocked
			string sUnlockedBowsStatus = StaticVariables._sTotalUnlockedBowPerWorld + iWorldNum;
			// Missing keys write their defaults into the string, 1000 here, 10000 for upgrades and
			// 1000 for arrows.
			_allString += "_" + PlayerPrefs.GetInt(sUnlockedBowsStatus,1000) + "(";

			// Exactly four bows are written per world, regardless of other settings.
			for (int iBowNumber = 1;iBowNumber <= 4; iBowNumber++) {
				// The star-key variable is reused here to hold the bow upgrade key, prefix + world
				// + "_" + bow.
				sStarsForLevels = StaticVariables._sUpgradedStateOfBow + iWorldNum + "_" + iBowNumber;
				_allString += PlayerPrefs.GetInt(sStarsForLevels,10000) + "/";
			}

			_allString += "(";
			string sTotalUnLockedArrows = StaticVariables._sTotalUnlockedArrowPerWorld + iWorldNum;
			_allString += "_" + PlayerPrefs.GetInt(sTotalUnLockedArrows,1000);
		}

		//Total coins
		_allString += "_" + PlayerPrefs.GetInt(StaticVariables._sTotalCoins,0);

		//Total Stars in the game
		_allString += "_" + PlayerPrefs.GetInt(StaticVariables._sTotalStarsInGame,0);

		//Total Arrows in the game
		_allString += "_" + PlayerPrefs.GetInt(StaticVariables._sTotalArrows,0);

		return _allString;
	}
}
