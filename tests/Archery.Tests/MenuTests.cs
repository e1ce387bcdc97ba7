// The menu jobs, driven through the host's MenuScene as a player would, and the rules they rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using ArcheryHost;
using UnityEngine;
using Xunit;

namespace Archery.Tests
{
	/// <summary>
	/// Most tests use Reopen, which reloads MenuScene over prefs they set, rather than the first
	/// start the base class boots.
	/// </summary>
	public class MenuTests : HostTest
	{
		/// <summary>
		/// Counts days from DateTime's zero point; Reopen stores Today minus daysAgo as the last
		/// streak day, so 1 means yesterday and 2 means a day was missed.
		/// </summary>
		static int Today => (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay);
		static int Coins => PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
		static int Arrows => PlayerPrefs.GetInt(StaticVariables._sTotalArrows);

		// A later start: the one-time bonus taken; the streak at `day`, last advanced `daysAgo` days ago.
		static void Reopen(int day = 1, int daysAgo = 0, bool claimed = true)
		{
			// Marks the welcome gift as given, so no Welcome page covers the menu and arrows stay
			// at 0 unless the test grants some.
			PlayerPrefs.SetInt("ARCHERY_OneTimeBonus", 1);
			PlayerPrefs.SetInt(DailyBonusScript._dailyBonusDaysCount, day);
			PlayerPrefs.SetInt("Archery_DailyBonusLastDay", Today - daysAgo);
			PlayerPrefs.SetInt(DailyBonusScript._dailyBonusClaimed, claimed ? 1 : 0);
			Engine.LoadScene("MenuScene");
			// 2.5 s lets MenuScene's start run through, including the daily bonus check.
			Run(2.5f);
		}

		static void Open(string button)
		{
			Tap(button);
			Run(2f);
		}

		[Fact]
		public void Start_SeedsDefaults_AndGivesTheOneTimeBonusOnce()
		{
			Run(1f);
			// On a fresh profile the welcome page comes first, and the seeded prefs already reach
			// world 3, level 30.
			Assert.Equal("Welcome", TextOf("OneTimeBonusPageTitle"));
			Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables._sUnlockedWorldCount));
			Assert.Equal(1000, PlayerPrefs.GetInt(StaticVariables._sTotalUnlockedBowPerWorld + 3));
			Assert.True(PlayerPrefs.HasKey(StaticVariables._sStarsForLevels + "3_30"));
			Tap("Back");
			Run(1f);
			// Closing the welcome page pays its 50 arrows.
			Assert.Equal(50, Arrows);
			Assert.Equal("Sign In", TextOf("SignInLabel"));
			Assert.Equal("Buy", TextOf("AllArrowsPrice"));
			Assert.Equal("0", TextOf("Coins"));
			Engine.LoadScene("MenuScene");
			Run(3f);
			// A second load neither shows the welcome page nor pays again.
			Assert.False(Shown("Welcome"));
			Assert.Equal(50, Arrows);
		}

		[Fact]
		public void Settings_SoundSwitchesAndIsKept()
		{
			Reopen();
			Open("Settings");
			Assert.Equal("Sound On", TextOf("SoundLabel"));
			Tap("Sound");
			Assert.Equal("Sound Off", TextOf("SoundLabel"));
			// Sound off is stored as 0, which the next Reopen reads back.
			Assert.Equal(0, PlayerPrefs.GetInt(StaticVariables._sSoundStatus));
			Reopen();
			Open("Settings");
			Assert.Equal("Sound Off", TextOf("SoundLabel"));
			Tap("Sound");
			Assert.Equal("Sound On", TextOf("SoundLabel"));
		}

		[Fact]
		public void Language_FrenchIsShownAndKept_ALanguageWithNoFileChangesOnlyTheLabel()
		{
			Reopen();
			Tap("LangSelect");
			Tap("FR");
			// French relabels the menu at once and is kept across a reload.
			Assert.Equal("Jouer", TextOf("PlayLabel"));
			Assert.Equal("FRENCH", TextOf("SelectedLanguage"));
			Reopen();
			Assert.Equal("Jouer", TextOf("PlayLabel"));
			Assert.Equal("Se connecter", TextOf("SignInLabel"));
			Tap("LangSelect");
			// German has no strings file: only the SelectedLanguage label changes, and the French
			// texts stay.
			Tap("DE");
			Assert.Equal("GERMAN", TextOf("SelectedLanguage"));
			Assert.Equal("Jouer", TextOf("PlayLabel"));
		}

		[Fact]
		public void DailyBonus_PaysTheStreakDayOnce()
		{
			// The streak was last advanced yesterday at day 2, so this start moves it to day 3,
			// which pays 750 coins and 10 arrows.
			Reopen(2, 1, true);
			Assert.Equal(3, PlayerPrefs.GetInt(DailyBonusScript._dailyBonusDaysCount));
			Tap("Claim");
			Run(1f);
			Assert.Equal(750, Coins);
			Assert.Equal(10, Arrows);
			// On the same day with the bonus already claimed, there is no Claim button and no
			// second payment.
			Reopen(3, 0, true);
			Assert.False(Shown("Claim"));
			Assert.Equal(750, Coins);
		}

		[Fact]
		public void DailyBonus_Day1Pays250_AndAMissedDayRestartsTheStreak()
		{
			// The streak was last advanced two days ago, so a day was missed: it restarts at day
			// 1, unclaimed, which pays 250.
			Reopen(5, 2, true);
			Assert.Equal(1, PlayerPrefs.GetInt(DailyBonusScript._dailyBonusDaysCount));
			Assert.Equal(0, PlayerPrefs.GetInt(DailyBonusScript._dailyBonusClaimed));
			Tap("Claim");
			Assert.Equal(250, Coins);
			// Day 1 was advanced today but not yet claimed, so the count stays 1 and Claim is
			// still offered.
			Reopen(1, 0, false);
			Assert.Equal(1, PlayerPrefs.GetInt(DailyBonusScript._dailyBonusDaysCount));
			Assert.True(Shown("Claim"));
		}

		[Fact]
		public void HourlyBonus_LockedAtFirst_ClaimableAfterFourHours()
		{
			Reopen();
			Assert.False(Shown("HourlyBonus"));
			// The hourly bonus starts locked, and once a frame has run its four-hour countdown
			// reads just under 04:00.
			Assert.StartsWith("03:59", TextOf("HourlyTimer").Trim());
			// A NextBonusTime one minute in the past makes the bonus due on the next start;
			// claiming it adds 25 arrows to 0 and locks it again.
			PlayerPrefs.SetString("NextBonusTime", DateTime.Now.AddMinutes(-1).ToString());
			Reopen();
			Tap("HourlyBonus");
			Assert.Equal(25, Arrows);
			Assert.False(Shown("HourlyBonus"));
		}

		static readonly string[] Unlocks = { "AllArrows", "AllBows", "AllLevels", "UnlockAll" };

		[Fact]
		public void Store_Unpaid_GrantsNothing()
		{
			Reopen();
			Open("Store");
			foreach (string b in Unlocks)
				Tap(b);
			Open("CoinShop");
			for (int i = 1; i <= 6; i++)
				Tap("CoinPack" + i);
			Run(1f);
			// Unpaid billing grants nothing: coins stay 0, the world 1 arrow flags keep their
			// seeded 1000, one level stays unlocked and every unlock button is still offered.
			Assert.Equal(0, Coins);
			Assert.Equal(1000, PlayerPrefs.GetInt(StaticVariables._sTotalUnlockedArrowPerWorld + 1));
			Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables._sLevelsUnlockedInWorld + 1));
			Assert.True(Unlocks.All(Shown));
			Assert.True(Shown("CoinPack6"));
		}

		[Fact]
		public void Store_Paid_GrantsEachUnlockAndPack()
		{
			GoogleIAB.SetPaidForTests(true);
			Reopen();
			Open("Store");
			Tap("AllArrows");
			// AllArrows sets every arrow flag in each world, checked here on world 3 as 1111.
			Assert.Equal(1111, PlayerPrefs.GetInt(StaticVariables._sTotalUnlockedArrowPerWorld + 3));
			Assert.False(Shown("AllArrows"));
			Tap("AllBows");
			Assert.Equal(1111, PlayerPrefs.GetInt(StaticVariables._sTotalUnlockedBowPerWorld + 2));
			// UnlockAll stays on offer after two of the three kinds are bought; AllLevels
			// completes the set, and then no unlock button is left.
			Assert.True(Shown("UnlockAll"));
			Tap("AllLevels");
			Assert.Equal(3, PlayerPrefs.GetInt(StaticVariables._sUnlockedWorldCount));
			// All three worlds open, and world 2 shows all 30 of its levels.
			Assert.Equal(30, PlayerPrefs.GetInt(StaticVariables._sLevelsUnlockedInWorld + 2));
			Assert.DoesNotContain(Unlocks, Shown);
			for (int i = 1; i <= 6; i++)
			{
				Open("CoinShop");
				Tap("CoinPack" + i);
				Run(1f);
			}
			// Each of the six packs is bought once through CoinShop, adding up to 281500 coins,
			// which the Coins text also shows.
			Assert.Equal(1000 + 3000 + 7500 + 20000 + 50000 + 200000, Coins);
			Assert.Equal(Coins.ToString(), TextOf("Coins"));
		}

		[Fact]
		public void Store_PaidUnlockAll_UnlocksEverything()
		{
			GoogleIAB.SetPaidForTests(true);
			Reopen();
			Open("Store");
			Tap("UnlockAll");
			// UnlockAll sets the single all-unlocked flag to 1 and hides every unlock button.
			Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables.b_IsAllBowsArrowsevelsUnlocked));
			Assert.DoesNotContain(Unlocks, Shown);
		}

		[Fact]
		public void Offer_OnStreakDays_GoesToBilling_AndCloses()
		{
			// The offer shows on streak day 1, but not on day 4.
			Reopen(1);
			Open("Offer");
			Assert.Equal("24.99$", TextOf("OfferPrice"));
			Tap("Claim");
			// Unpaid, the chest of coins logs a refusal and pays nothing; once paid, it gives
			// 50000.
			Assert.Contains(log, l => l.Contains("chestofcoins: not paid"));
			Assert.Equal(0, Coins);
			Tap("Close");
			Run(1f);
			// Close hides the offer and returns to the menu, where Play can be tapped again.
			Assert.False(Shown("Close"));
			Assert.True(Shown("Play"));
			GoogleIAB.SetPaidForTests(true);
			Open("Offer");
			Tap("Claim");
			Assert.Equal(50000, Coins);
			Reopen(4);
			Assert.False(Shown("Offer"));
		}

		[Fact]
		public void PlayGames_SignInToggles_ViewsOpen()
		{
			Reopen();
			Tap("SignIn");
			Assert.Equal("Sign Out", TextOf("SignInLabel"));
			Tap("SignIn");
			Assert.Equal("Sign In", TextOf("SignInLabel"));
			Tap("Achievements");
			Tap("Leaderboard");
			Assert.Contains("PlayGameServicesHandler: show achievements", log);
			Assert.Contains("PlayGameServicesHandler: show leaderboard", log);
		}

		[Fact]
		public void CloudSave_RestoresTheSavedGame_KeepingTheLargerValues()
		{
			PlayerPrefs.SetInt(StaticVariables._sTotalCoins, 500);
			PlayerPrefs.SetInt(StaticVariables._sTotalArrows, 40);
			PlayerPrefs.SetInt(StaticVariables._sLevelsUnlockedInWorld + 2, 7);
			PlayerPrefs.SetInt(StaticVariables._sStarsForLevels + "1_2", 3);
			PlayerPrefs.SetInt(StaticVariables._sTotalUnlockedBowPerWorld + 1, 1111);
			// Writes the current prefs to the saved game; DeleteAll and a new coin total then make
			// the local data differ from the save.
			AchievementsHandler.Instance.SaveMyDataSavedGames();
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt(StaticVariables._sTotalCoins, 900);
			Reopen();
			Tap("CloudSave");
			// The restore keeps the larger of the local and saved values: 900 local coins beat the
			// saved 500, arrows, levels, stars and bows come back from the save, and a key never
			// saved stays 0.
			Assert.Equal(900, Coins);
			Assert.Equal(40, Arrows);
			Assert.Equal(7, PlayerPrefs.GetInt(StaticVariables._sLevelsUnlockedInWorld + 2));
			Assert.Equal(3, PlayerPrefs.GetInt(StaticVariables._sStarsForLevels + "1_2"));
			Assert.Equal(1111, PlayerPrefs.GetInt(StaticVariables._sTotalUnlockedBowPerWorld + 1));
			Assert.Equal(0, PlayerPrefs.GetInt(StaticVariables._sStarsForLevels + "1_3"));
		}

		[Fact]
		public void Services_MoreGamesPromoAdRateAndShare_ReachTheirStandIns()
		{
			Reopen();
			// The menu's start asks for an interstitial before any tap.
			Assert.Contains(log, l => l.StartsWith("AdsManager: show interstitial for Menu"));
			Tap("MoreGames");
			Open("Settings");
			Tap("PromoCode");
			// Rate and share are raised directly on ExternalInterfaceHandler, and each reaches a
			// handler that logs it.
			foreach (eBUTTON_CALL_STATE s in new[] { eBUTTON_CALL_STATE.Rateit, eBUTTON_CALL_STATE.Rate_Native, eBUTTON_CALL_STATE.ShareIt, eBUTTON_CALL_STATE.Share_Native })
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(s);
			foreach (string l in new[] { "show more games", "promo code", "to rate the game", "(Rate)", "share sheet", "(ShareNative)" })
				Assert.Contains(log, x => x.Contains(l));
		}

		[Fact]
		public void Play_FadesToLoadingInTheSavedLanguage_ThenLevelSelection()
		{
			PlayerPrefs.SetString("LanguageSelected", "fr");
			Reopen();
			Tap("Play");
			// 1.7 s covers the fade to LoadingScene, whose text shows the saved French at 0%; 3
			// more seconds reach LevelSelection.
			Run(1.7f);
			Assert.Equal("LoadingScene", Application.loadedLevelName);
			Assert.Equal("Chargement 0%", TextOf("LoadingText"));
			Run(3f);
			Assert.Equal("LevelSelection", Application.loadedLevelName);
			// Before any language is saved, the loading page is in English.
			PlayerPrefs.DeleteAll();
			Engine.LoadScene("LoadingScene");
			// Loaded directly with no prefs, LoadingScene reads 0% at once, in English.
			Assert.Equal("Loading 0%", TextOf("LoadingText"));
		}
	}
}
