// World 1 play: a test a job through the host's world scenes, then the rules the jobs rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using ArcheryHost;
using UnityEngine;
using Xunit;

namespace Archery.Tests
{
	/// <summary>
	/// Most tests enter a level through Play, which loads the theme scene directly over the prefs
	/// it sets; only the first test walks in from LevelSelection.
	/// </summary>
	public class World1Tests : HostTest
	{
		static int Pref(string key) => PlayerPrefs.GetInt(key);
		static int Coins => Pref(StaticVariables._sTotalCoins);
		static int Stock => Pref(StaticVariables._sTotalArrows);
		static e_GAME_UI_STATE State => StaticVariables.mGameState;
		/// <summary>
		/// Looks up the key in the current language, so the asserts hold in English and French
		/// alike.
		/// </summary>
		static string L(eLanguageKeys key) => LanguageHandler.Instance.getStringForKey(key);

		// World 1, level n, as LevelSelection's Play leaves it (the level-1 and level-3 instructions already seen).
		static void Play(int level, int arrows = 50, int coins = 0, int unlocked = 0)
		{
			PlayerPrefs.SetInt(StaticVariables._sTotalArrows, arrows);
			PlayerPrefs.SetInt(StaticVariables._sTotalCoins, coins);
			PlayerPrefs.SetInt("ShowInstructions_1", 1);
			PlayerPrefs.SetInt("ShowInstructions_3", 1);
			// Unlocks at least this level; a higher unlocked value lets NextLevelUnlock check that
			// a win never lowers the count.
			PlayerPrefs.SetInt(StaticVariables._sLevelsUnlockedInWorld + 1, Math.Max(level, unlocked));
			// These statics survive scene loads, so zeroing the skip and timeout counts keeps one
			// test's failures from feeding another test's skip offer.
			StaticVariables._iSkipLevelNo = StaticVariables._iSkipLevelVal = StaticVariables._iTimeOutLFCount = 0;
			StaticVariables._iSelectedWorld = 1;
			StaticVariables._iCurrentLevelNo = level;
			// Odd levels are Theme1 and even ones Theme2: level 3 gives 2 - 1 = 1, and level 2
			// gives 2 - 0 = 2.
			Engine.LoadScene("World1_Theme" + (2 - level % 2));
			Run(1f);
		}

		static void Aim()
		{
			// A draws the bow; the second that follows lets the bow slider and the set come up
			// before a shot.
			Host.Execute("key A");
			Run(1f);
		}

		static void Shoot(string target = "")
		{
			// An empty target is a shot that hits nothing, which still spends an arrow once the
			// bow is drawn.
			Host.Execute("shoot " + target);
		}

		static void Open(string button, float wait = 1.5f)
		{
			Tap(button);
			Run(wait);
		}

		static void TimeOut()
		{
			StaticVariables._iTotalTimeForLevelsinsec = 1;
			Run(1.5f);
		}

		// Shoots the named object; checks whether the hit counted and returns the object.
		static GameObject Hit(string name, bool counts = true)
		{
			GameObject go = Host.Find(name);
			Assert.NotNull(go);
			int before = StaticVariables._iTotalTargetsHitInLevel;
			Shoot(name);
			// counts = false covers obstacles and targets already down, whose hits must leave the
			// level's target count unchanged.
			Assert.Equal(before + (counts ? 1 : 0), StaticVariables._iTotalTargetsHitInLevel);
			return go;
		}

		// The set is done: the bow is put away and the next set shows; aim again.
		static void NextSet()
		{
			// 2.5 s covers the bow being put away and the next set coming in; the bow must then be
			// drawn again.
			Run(2.5f);
			Aim();
		}

		/// <summary>
		/// Folds any angle into 0..360, so -90 and 270 compare equal: (-90 % 360 + 360) % 360 =
		/// 270.
		/// </summary>
		static float Angle(float a) => (a % 360f + 360f) % 360f;

		// Level 1 (Target | Target, Target), with `misses` arrows lost first.
		static void WinLevel1(int misses = 0)
		{
			Aim();
			for (int i = 0; i < misses; i++)
				Shoot();
			Hit("Target");
			NextSet();
			Hit("Target");
			Hit("Target");
			Run(2.5f);
		}

		[Fact]
		public void LevelStart_FirstPlayOfLevel1_ShowsTheFirstSetTimerTargetsArrows_AndInstructions()
		{
			PlayerPrefs.SetInt(StaticVariables._sTotalArrows, 50);
			PlayerPrefs.SetInt(StaticVariables._sUnlockedWorldCount, 1);
			StaticVariables._iSelectedWorld = 1;
			StaticVariables.b_IsShowWorldSelectionInStart = true;
			Engine.LoadScene("LevelSelection");
			Run(1.5f);
			// Taps World1BG, Level1 and Play in turn, then waits out the loading scene.
			foreach (string b in new[] { "World1BG", "Level1", "Play" })
				Open(b);
			Run(4f);
			Assert.Equal("World1_Theme1", Application.loadedLevelName);
			// Level 1 gives 120 seconds, shown as minutes : seconds.
			Assert.Equal("02 : 00", TextOf("Timer"));
			Assert.Equal("0/3", TextOf("Targets"));
			Assert.Equal("50", TextOf("Arrows"));
			Assert.NotNull(Host.Find("Set1"));
			Assert.Null(Host.Find("Set2"));
			Assert.Equal(L(eLanguageKeys.ins1), TextOf("Instruction"));
			Run(3f);
			// The clock holds while the first instruction shows.
			Assert.Equal("02 : 00", TextOf("Timer"));
			Aim();
			Assert.Equal(L(eLanguageKeys.ins3), TextOf("Instruction"));
			Hit("Target");
			Assert.Equal(L(eLanguageKeys.ins4), TextOf("Instruction"));
			Run(7f);
			Assert.Equal("", TextOf("Instruction"));
			// Once the instructions are over the clock has started: 1 to 3 of the 120 seconds are
			// gone.
			Assert.InRange(StaticVariables._iTotalTimeForLevelsinsec, 117, 119);
			Assert.NotNull(Host.Find("Set2"));
		}

		// Only the first shot of a first play brings instruction 4, whose end puts the HUD back: a
		// later shot must not re-arm it over the complete screen.
		[Fact]
		public void FirstPlay_ShotsSoonAfterTheFirst_LeaveLevelClearAnswering()
		{
			Play(1);
			// Play marked instruction 1 as seen; clearing it and reloading makes this a first play
			// again.
			PlayerPrefs.SetInt("ShowInstructions_1", 0);
			Engine.LoadScene("World1_Theme1");
			Run(1f);
			Aim();
			Hit("Target");
			Run(3f);
			Aim();
			Hit("Target");
			Hit("Target");
			Run(8f);
			Tap("Home");
			Run(3f);
			Assert.Equal("MenuScene", Application.loadedLevelName);
		}

		// A shot plays its camera effect beside the arrow where it hit: the clock holds and Pause waits
		// until it ends.
		[Fact]
		public void CameraEffect_HoldsTheClockAndPause_UntilItEnds()
		{
			Play(2);
			Aim();
			string time = TextOf("Timer");
			// Reads where the obstacle stands before the hit, because the hit deactivates it; only
			// the copy with a collider is taken.
			Vector3 at = Engine.Objects.First(o => o.name == "Theme2_Obs1" && o.GetComponent<Collider>()).transform.position;
			Hit("Theme2_Obs1");
			// The camera has moved to within 3 units of the hit point.
			Assert.True((Camera.main.transform.position - at).magnitude < 3f);
			Run(1.2f);
			Tap("Pause");
			// 1.2 s into the effect the clock still shows the same time and Pause does not open.
			Assert.Equal(time, TextOf("Timer"));
			Assert.False(UIHandler.Instance._PauseUI.activeSelf);
			Run(1.5f);
			Assert.NotEqual(time, TextOf("Timer"));
			Tap("Pause");
			Assert.True(UIHandler.Instance._PauseUI.activeSelf);
		}

		[Fact]
		public void AimAndShoot_SpendsArrows_CountsHits_AndBringsTheNextSet()
		{
			Play(3);
			// A shot before the bow is drawn spends no arrow, and the bow slider exists only while
			// the bow is drawn.
			Shoot();
			Assert.Equal(50, Stock);
			Assert.Null(Host.Find("BowSlider"));
			Aim();
			Assert.NotNull(Host.Find("BowSlider"));
			Assert.Equal("Set 1:", TextOf("Map1"));
			Assert.True(Shown("Pot") && Shown("PotSmall"));
			Hit("Pot");
			// Each target scores 100 and costs one arrow, which comes off the saved stock as well
			// as the HUD count.
			Assert.Equal("1/4", TextOf("Targets"));
			Assert.Equal("100", TextOf("Score"));
			Assert.Equal("49", TextOf("Arrows"));
			Assert.Equal(49, Stock);
			// A hit pot is removed and a PotEffect clone is spawned.
			Assert.Null(Host.Find("Pot"));
			Assert.True(Shown("PotSmall"));
			Assert.NotNull(Host.Find("PotEffect(Clone)"));
			Hit("PotSmall");
			Run(2.5f);
			Assert.Null(Host.Find("BowSlider"));
			Assert.Null(Host.Find("PotSmall"));
			Aim();
			Assert.True(Shown("PotMed_1") && Shown("PotMed_2"));
			Hit("PotMed_1");
			Hit("PotMed_2");
			Assert.Equal("4/4", TextOf("Targets"));
			Assert.Equal("400", TextOf("Score"));
		}

		[Fact]
		public void Statues_TipOver_FallAway_OrStopWalking()
		{
			Play(7);
			Aim();
			// A full statue loses its collider when hit, and by the next set its parent has tipped
			// to x = 270.
			GameObject full = Hit("StatueFull");
			Assert.False(full.GetComponent<Collider>().enabled);
			NextSet();
			Assert.Equal(270f, Angle(full.transform.parent.localEulerAngles.x), 0);
			GameObject half = Hit("StatueHalf");
			// The half statue counts once: it is detached with a Rigidbody to fall, and a second
			// hit counts nothing.
			Hit("StatueHalf", false);
			Assert.Null(half.transform.parent);
			Assert.NotNull(half.GetComponent<Rigidbody>());
			NextSet();
			// The fallen half statue is gone by the next set.
			Assert.True(half == null);
			// The walking statue is the hit collider's parent; after the hit it stops moving along
			// x and tips to 270, and as the third set's target it completes the level.
			GameObject walker = Hit("iTweenStatue").transform.parent.gameObject;
			float x = walker.transform.localPosition.x;
			Run(3f);
			Assert.Equal(x, walker.transform.localPosition.x);
			Assert.Equal(270f, Angle(walker.transform.localEulerAngles.x), 0);
			Assert.Equal(e_GAME_UI_STATE.LevelComplete, State);
		}

		[Fact]
		public void SwingingTargets_StopWhenHit()
		{
			Play(5);
			Aim();
			GameObject small = Host.Find("SmallArm"), large = Host.Find("LargeArm");
			// A swinging arm runs an iTween until its target is hit, and hitting one arm stops
			// only that arm's tween.
			Assert.NotNull(small.GetComponent<iTween>());
			Hit("SmallTrgt");
			Assert.Null(small.GetComponent<iTween>());
			Assert.NotNull(large.GetComponent<iTween>());
			Hit("LargeTrgt");
			Assert.Null(large.GetComponent<iTween>());
			NextSet();
			GameObject swing = Host.Find("PotSwing");
			Hit("SwingPot");
			Assert.Null(swing.GetComponent<iTween>());
			Hit("Target");
		}

		[Fact]
		public void PotChild_Kite_PotLarge_RevealTarget_Door_AndTheme2Obstacles_React()
		{
			Play(9);
			Aim();
			GameObject child = Hit("PotChild");
			// A hit PotChild turns off both its own collider and its parent's.
			Assert.False(child.GetComponent<Collider>().enabled || child.transform.parent.GetComponent<Collider>().enabled);
			Hit("Pot");
			NextSet();
			GameObject kite = Host.Find("Kite");
			Collider kiteString = kite.transform.parent.GetComponent<Collider>();
			Hit("Kite");
			// The kite's animation stops and it drops free of its string, whose collider goes off
			// within 5.5 s.
			Assert.False(kite.GetComponent<Animator>().enabled);
			Assert.Null(kite.transform.parent);
			Run(5.5f);
			Assert.False(kiteString.enabled);

			// Play loads a new level in the same test; each block from here on is one level.
			Play(11);
			Aim();
			// PotLarge counts on the first hit, which detaches it, but not on a second.
			Assert.Null(Hit("PotLarge").transform.parent);
			Hit("PotLarge", false);
			Hit("Target");
			NextSet();
			// In this set, neither a first Pot hit nor the RevealTarget hit counts; the Pot hit
			// after RevealTarget's does.
			Hit("Pot", false);
			Hit("RevealTarget", false);
			Hit("Pot");

			Play(13);
			Aim();
			GameObject door = Hit("OpenWheelDoor", false);
			Run(1.5f);
			// The wheel door does not count as a target, but it swings to y = 90 within 1.5 s.
			Assert.Equal(90f, Angle(door.transform.localEulerAngles.y), 0);
			Hit("PotSmall");

			Play(2);
			Aim();
			// Hitting a Theme2 obstacle deactivates it.
			Assert.False(Hit("Theme2_Obs1").activeSelf);
			NextSet();
			Hit("Theme2_Obs2");
			Hit("Target");
		}

		[Theory]
		[InlineData(0)]
		[InlineData(1)]
		public void LevelComplete_PaysCoinsAndArrows_SavesStars_UnlocksNext_Submits(int freeArrowTime)
		{
			// 1 turns on free arrow time, which shows the FreeArrows badge; as the asserts below
			// show, no arrows are then spent or awarded.
			PlayerPrefs.SetInt(StaticVariables._ArrowFreeTimeAva, freeArrowTime);
			Play(1, arrows: 10, coins: 5);
			Assert.Equal(freeArrowTime == 1, Shown("FreeArrows"));
			WinLevel1();
			// Reads the seconds left at the win, before the 4 s the complete screen takes; the
			// timer bonus is 2 coins per second.
			int left = StaticVariables._iTotalTimeForLevelsinsec;
			Run(4f);
			// Both asserts can pass only if the two enum names share one value.
			Assert.Equal(e_GAME_UI_STATE.e_GAME_UI_LEVEL_COMPLETE_SCREEN, State);
			Assert.Equal(e_GAME_UI_STATE.LevelComplete, State);
			// Coins are the 5 held plus 25 per target plus 2 per second left; with 40 seconds left
			// that is 5 + 75 + 80 = 160.
			Assert.Equal(5 + 3 * 25 + 2 * left, Coins);
			// Stock returns to 10 either way: 10 - 3 shots + 3 gained, or no arrows spent during
			// free arrow time.
			Assert.Equal(10, Stock);
			Assert.Equal("" + 2 * left, TextOf("TimerBonus"));
			Assert.Equal("75", TextOf("TargetBonus"));
			Assert.Equal("" + (75 + 2 * left), TextOf("TotalReward"));
			Assert.Equal(freeArrowTime == 1 ? "" : "3", TextOf("ArrowsGained"));
			Assert.Equal(3, Pref(StaticVariables._sStarsForLevels + "1_1"));
			Assert.Equal(2, Pref(StaticVariables._sLevelsUnlockedInWorld + 1));
			// A score of 1500 is 3 stars at 500 each.
			Assert.Contains(log, l => l.Contains("submit score 1500"));
			Assert.Contains(log, l => l.Contains("saved game " + AchievementsHandler._savedGameName + " written"));
			Assert.True(Shown("Next") && Shown("Retry") && Shown("Home"));
		}

		[Fact]
		public void LevelComplete_AnUntimedLevelPaysNoTimerBonus()
		{
			Play(1, coins: 5);
			// A clock this large makes the level untimed, which pays no timer bonus.
			StaticVariables._iTotalTimeForLevelsinsec = 100000;
			WinLevel1();
			Run(4f);
			Assert.Equal(5 + 3 * 25, Coins);
			Assert.Equal("0", TextOf("TimerBonus"));
		}

		[Theory]
		[InlineData("Next", "LevelSelection", 2)]
		[InlineData("Retry", "World1_Theme1", 1)]
		[InlineData("Home", "MenuScene", 1)]
		public void LevelComplete_ButtonsLeadWhereUIHandlerSendsThem(string button, string scene, int level)
		{
			Play(1);
			WinLevel1();
			Run(4f);
			// 6 s covers the fade and any loading scene; Next moves the current level to 2, while
			// Retry and Home keep 1.
			Open(button, 6f);
			Assert.Equal(scene, Application.loadedLevelName);
			Assert.Equal(level, StaticVariables._iCurrentLevelNo);
		}

		[Fact]
		public void TimeOut_WatchGives30s_NoThanksOffersExtraTimeOnce_ThenTheFailedScreen()
		{
			Play(3, coins: 300);
			TimeOut();
			Assert.Equal("00 : 00", TextOf("Timer"));
			// At 00 : 00 the watch offer comes up, and the clock stays stopped while it waits.
			Assert.True(Shown("Watch") && Shown("NoThanks"));
			Run(2f);
			Assert.Equal("00 : 00", TextOf("Timer"));
			Open("Watch");
			Assert.False(Shown("Watch"));
			// Watching adds 30 seconds.
			Assert.InRange(StaticVariables._iTotalTimeForLevelsinsec, 28, 30);
			TimeOut();
			Open("NoThanks");
			Assert.Equal(e_GAME_UI_STATE.ExtraTime, State);
			// The extra time page shows the 300 coins held.
			Assert.Equal("300", TextOf("ExtraTimeCoins"));
			Open("Yes");
			// Extra time costs 250 (300 - 250 = 50) and leaves about 60 seconds on the clock.
			Assert.Equal(50, Coins);
			Assert.Equal(e_GAME_UI_STATE.InGame, State);
			Assert.InRange(StaticVariables._iTotalTimeForLevelsinsec, 58, 60);
			TimeOut();
			Open("NoThanks");
			// Extra time was already used, so the third time-out ends at the failed screen.
			Assert.Equal(e_GAME_UI_STATE.LevelFailed, State);
			Assert.Equal("Target Not Completed.", TextOf("FailReason"));
			Assert.True(Shown("Retry") && Shown("Home"));
		}

		[Fact]
		public void ExtraTime_OnlyFromLevel3_AndTooFewCoinsOpensTheShop()
		{
			Play(2, coins: 1000);
			TimeOut();
			Open("NoThanks");
			// On level 2, NoThanks fails at once with no extra time offer.
			Assert.Equal(e_GAME_UI_STATE.LevelFailed, State);
			Play(3, coins: 100);
			TimeOut();
			Open("NoThanks");
			Open("Yes");
			// 100 coins is short of the 250 that extra time costs, so Yes opens the shop; Close
			// goes back without spending.
			Assert.Equal(e_GAME_UI_STATE.Shop, State);
			Assert.True(Shown("Pack1"));
			Open("Close");
			Assert.Equal(e_GAME_UI_STATE.ExtraTime, State);
			Assert.Equal(100, Coins);
		}

		[Fact]
		public void SkipOffer_OnEveryFourthFailureOfOneLevel_PaysAndUnlocksTheNext()
		{
			Play(3, coins: 600);
			// The failure count survives each Retry's reload, since only Play zeroes it.
			for (int i = 1; i <= 3; i++)
			{
				TimeOut();
				Open("NoThanks");
				// The first failure still brings the extra time offer, which No declines; the next
				// two failures go straight to the failed screen.
				if (i == 1)
					Open("No");
				Assert.Equal(e_GAME_UI_STATE.LevelFailed, State);
				Open("Retry", 5f);
				Assert.Equal("World1_Theme1", Application.loadedLevelName);
			}
			TimeOut();
			Open("NoThanks");
			// The fourth failure of the level offers a skip for 500 coins (600 - 500 = 100), which
			// unlocks level 4 and returns to LevelSelection on it.
			Assert.Equal(e_GAME_UI_STATE.SkipLevel, State);
			Assert.Equal("600", TextOf("SkipCoins"));
			Open("Yes", 6f);
			Assert.Equal(100, Coins);
			Assert.Equal(4, Pref(StaticVariables._sLevelsUnlockedInWorld + 1));
			Assert.Equal("LevelSelection", Application.loadedLevelName);
			Assert.Equal(4, StaticVariables._iCurrentLevelNo);
		}

		[Fact]
		public void OutOfArrows_WatchVideoGivesFiveArrows_AndPlayGoesOn()
		{
			Play(3, arrows: 1);
			Aim();
			Shoot();
			// The last arrow is spent, and once it lands the level asks about more arrows.
			Assert.Equal(0, Stock);
			Run(3.5f);
			Assert.Equal(e_GAME_UI_STATE.No_Arrows, State);
			Assert.True(Shown("Yes") && Shown("No"));
			Open("WatchVideo");
			Assert.Equal(e_GAME_UI_STATE.InGame, State);
			// The video gives 5 arrows and play resumes; the next hit spends one of them.
			Assert.Equal("5", TextOf("Arrows"));
			Hit("Pot");
			Assert.Equal("4", TextOf("Arrows"));
		}

		// Each step: a button, then the state it leads to.
		[Theory]
		[InlineData("No:LevelFailed")]
		[InlineData("Yes:ArrowPurchase Close:LevelFailed")]
		[InlineData("Yes:ArrowPurchase CoinBuy:Shop Close:ArrowPurchase Play:InGame")]
		public void OutOfArrows_NoFails_YesOpensTheArrowPurchase(string steps)
		{
			Play(3, arrows: 1, coins: 40);
			Aim();
			Shoot();
			Run(3.5f);
			foreach (string step in steps.Split(' '))
			{
				string[] s = step.Split(':');
				Open(s[0]);
				Assert.Equal((e_GAME_UI_STATE)Enum.Parse(typeof(e_GAME_UI_STATE), s[1]), State);
				// The purchase page shows the 40 coins and 0 arrows held.
				if (s[1] == "ArrowPurchase")
					Assert.Equal("40 0", TextOf("CoinsOwned") + " " + TextOf("ArrowsOwned"));
			}
			// Only a path that ends in play has a HUD arrow count to compare.
			if (State == e_GAME_UI_STATE.InGame)
				Assert.Equal("" + Stock, TextOf("Arrows"));
		}

		[Theory]
		[InlineData(0, 0, "LevelSelection")]
		[InlineData(0, 1, "World1_Theme1")]
		[InlineData(5, 0, "World1_Theme1")]
		public void LoadingScreen_SendsAThemeSceneWithNoArrowsToLevelSelection(int arrows, int freeArrowTime, string scene)
		{
			PlayerPrefs.SetInt(StaticVariables._sTotalArrows, arrows);
			PlayerPrefs.SetInt(StaticVariables._ArrowFreeTimeAva, freeArrowTime);
			StaticVariables._iCurrentLevelNo = 1;
			StaticVariables._SceneToLoad = "World1_Theme1";
			Engine.LoadScene("LoadingScene");
			// With no arrows and no free arrow time, a theme scene sends the player to
			// LevelSelection instead; either arrows or free time lets the level load.
			Run(4f);
			Assert.Equal(scene, Application.loadedLevelName);
		}

		[Theory]
		[InlineData("en", "Paused")]
		[InlineData("fr", "Pause")]
		public void Pause_LocalizedCyclingFactsAndHints_Sound_Resume_AndBackOpensExitLevel(string language, string title)
		{
			PlayerPrefs.SetString("LanguageSelected", language);
			Play(3);
			Open("Pause");
			Assert.Equal(e_GAME_UI_STATE.Pause, State);
			Assert.Equal(title, TextOf("PauseTitle"));
			// The first pause shows fact 2 and hint 2, and the next pause moves on to fact 3 and
			// hint 3.
			Assert.Equal(L(eLanguageKeys.fact) + " : ", TextOf("FactTitle"));
			Assert.Equal(L(eLanguageKeys.fact2), TextOf("Fact"));
			Assert.Equal(L(eLanguageKeys.hint) + " : " + L(eLanguageKeys.hint2), TextOf("Hint"));
			Open("Sound");
			Assert.Equal(0, Pref(StaticVariables._sSoundStatus));
			Assert.Equal(L(eLanguageKeys.soundoff), TextOf("SoundLabel"));
			Open("Resume");
			Assert.Equal(e_GAME_UI_STATE.InGame, State);
			Open("Pause");
			Assert.Equal(L(eLanguageKeys.fact3), TextOf("Fact"));
			Assert.Equal(L(eLanguageKeys.hint) + " : " + L(eLanguageKeys.hint3), TextOf("Hint"));
			// Escape on the pause page resumes play, while Escape during play opens the exit
			// prompt.
			Host.Execute("key Escape");
			Run(1.5f);
			Assert.Equal(e_GAME_UI_STATE.InGame, State);
			Host.Execute("key Escape");
			Run(1f);
			Assert.Equal(e_GAME_UI_STATE.ExitLevel, State);
			Open("No");
			Assert.Equal(e_GAME_UI_STATE.InGame, State);
			Host.Execute("key Escape");
			Run(1f);
			// Yes leaves the level as failed, and Retry then reloads it in play.
			Open("Yes");
			Assert.Equal(e_GAME_UI_STATE.LevelFailed, State);
			Open("Retry", 5f);
			Assert.Equal("World1_Theme1", Application.loadedLevelName);
			Assert.Equal(e_GAME_UI_STATE.InGame, State);
		}

		[Theory]
		[InlineData(0, 3)]
		[InlineData(1, 2)]
		[InlineData(2, 1)]
		public void Stars_ByArrowsUsed_OnThreeTargets(int misses, int stars)
		{
			Play(1);
			WinLevel1(misses);
			Run(1f);
			// Three targets hit with 3 arrows give 3 stars, and each extra arrow costs a star: 4
			// arrows give 2 and 5 give 1.
			Assert.Equal(3 + misses, StaticVariables._iArrowUsedInLevel);
			Assert.Equal(stars, Pref(StaticVariables._sStarsForLevels + "1_1"));
			// The submitted score is 500 per star.
			Assert.Contains(log, l => l.Contains("submit score " + 500 * stars));
		}

		[Theory]
		[InlineData(1, 2)]
		[InlineData(10, 10)]
		public void NextLevelUnlock_OnlyGoesUp(int unlocked, int after)
		{
			Play(1, unlocked: unlocked);
			WinLevel1();
			// A win unlocks level 2 when only level 1 was open, but leaves 10 at 10.
			Assert.Equal(after, Pref(StaticVariables._sLevelsUnlockedInWorld + 1));
		}

		[Theory]
		[InlineData(0, "7", 7)]
		[InlineData(1, "10", 10)]
		public void EachShot_SpendsAnArrow_UnlessFreeArrowTime(int freeArrowTime, string levelArrows, int stock)
		{
			PlayerPrefs.SetInt(StaticVariables._ArrowFreeTimeAva, freeArrowTime);
			Play(3, arrows: 10);
			Aim();
			for (int i = 0; i < 3; i++)
				Shoot();
			Assert.Equal(3, StaticVariables._iArrowUsedInLevel);
			// Free arrow time keeps both the HUD count and the stock at 10, yet the level still
			// counts 3 arrows used and spawns 3 arrow clones.
			Assert.Equal(levelArrows, TextOf("Arrows"));
			Assert.Equal(stock, Stock);
			Assert.Equal(3, Engine.Objects.Count(o => o.name == "Arrow(Clone)"));
		}
	}
}
