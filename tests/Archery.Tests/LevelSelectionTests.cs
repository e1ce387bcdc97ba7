// Level selection: a test a job through the host's LevelSelection scene, then the rules they rest on.
using System;
using System.Collections.Generic;
using ArcheryHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Archery.Tests
{
	/// <summary>
	/// Apart from the first test, each test uses Arrive to reload LevelSelection over prefs it
	/// sets, rather than walking in from the menu the base class boots.
	/// </summary>
	public class LevelSelectionTests : HostTest
	{
		static int Pref(string key)
		{
			return PlayerPrefs.GetInt(key);
		}

		static string Bows(int world = 1)
		{
			// Returns the world's bow pref as its decimal digits, so asserts read it as one flag
			// per bow: buying bow 2 in world 2 turns "1000" into "1100".
			return "" + Pref(StaticVariables._sTotalUnlockedBowPerWorld + world);
		}

		// Arrives at the world page as the menu's Play leaves it, with these coins and arrows.
		static void Arrive(int coins = 0, int arrows = 0, int worlds = 1)
		{
			PlayerPrefs.SetInt(StaticVariables._sTotalCoins, coins);
			PlayerPrefs.SetInt(StaticVariables._sTotalArrows, arrows);
			PlayerPrefs.SetInt(StaticVariables._sUnlockedWorldCount, worlds);
			StaticVariables._iSelectedWorld = 1;
			StaticVariables._iCurrentLevelNo = 1;
			// These statics outlive scene loads, so they are set before LoadScene; with this flag
			// the scene opens on the world page, as after the menu's Play.
			StaticVariables.b_IsShowWorldSelectionInStart = true;
			Engine.LoadScene("LevelSelection");
			// Lets the page settle before the first tap, since Tap refuses a button that is not
			// yet on screen; Steps waits the same after each tap.
			Run(1.5f);
		}

		static void Steps(params string[] taps)
		{
			foreach (string t in taps)
			{
				Tap(t);
				Run(1.5f);
			}
		}

		// World 1, level n, bow page.
		static void ToBowPage(int level = 1, int coins = 0, int arrows = 0)
		{
			Arrive(coins, arrows);
			// World1BG opens the level page and Level<n> the bow page; level n must already be
			// unlocked, as the Play test arranges for level 2.
			Steps("World1BG", "Level" + level);
		}

		[Fact]
		public void WorldPageOpensFromMenuPlayAndShowsLockedWorld()
		{
			Run(3f);
			Tap("Back"); // the first run's welcome gift
			Run(2f);
			Tap("Play");
			Run(5f);
			Assert.Equal("LevelSelection", Application.loadedLevelName);
			Assert.Equal(e_MENU_STATE.WORLD_PAGE, StaticVariables.mMenuState);
			Assert.True(Shown("World1BG"));
			// The fresh profile owns no coins and no stars, so both world-page totals read 0.
			Assert.Equal("0", TextOf("WorldCoins"));
			Assert.Equal("0", TextOf("WorldStars"));
			Tap("World2");
			Assert.False(Shown("World1BG"));
			// World 2 is locked, and its info text names both ways in: 45 stars or 5000 coins.
			Assert.Equal("Get 45 Stars to Unlock\nor\nUnlock with 5000 Coins", TextOf("World2Info"));
		}

		[Fact]
		public void UnlockWorldWithCoinsPaysAndSubmitsAchievement()
		{
			Arrive(coins: 6000);
			Steps("World2", "World2BG");
			Assert.Equal(e_MENU_STATE.UNLOCK_WORLD_ALERT, StaticVariables.mMenuState);
			// With no stars saved, the stars route is not offered in the unlock alert.
			Assert.False(Shown("UnlockUsingStars"));
			Steps("UnlockUsingCoins");
			Run(1f);
			Assert.Equal(2, Pref(StaticVariables._sUnlockedWorldCount));
			// 6000 coins minus the 5000 price leaves 1000.
			Assert.Equal(1000, Pref(StaticVariables._sTotalCoins));
			Assert.Contains(log, l => l.Contains("unlock achievement " + GSConfig.ACH_3));
			Assert.Equal(e_MENU_STATE.WORLD_PAGE, StaticVariables.mMenuState);
			// Once the world is unlocked, its lock text is cleared.
			Assert.Equal("", TextOf("World2Info"));
		}

		[Fact]
		public void UnlockWorldWithTooFewCoinsOpensShopAndComesBack()
		{
			Arrive(coins: 4999);
			// 4999 is one coin short of 5000, so the unlock opens the shop instead.
			Steps("World2", "World2BG", "UnlockUsingCoins");
			Assert.Equal(e_MENU_STATE.SHOP, StaticVariables.mMenuState);
			Assert.True(Shown("CoinPack1"));
			Steps("Close");
			// Closing the shop returns to the alert it came from, with nothing spent or unlocked.
			Assert.Equal(e_MENU_STATE.UNLOCK_WORLD_ALERT, StaticVariables.mMenuState);
			Assert.Equal(1, Pref(StaticVariables._sUnlockedWorldCount));
			Assert.Equal(4999, Pref(StaticVariables._sTotalCoins));
		}

		[Fact]
		public void LevelPageOpensUnlockedLevelsWithTheirStars()
		{
			// Opens three levels in world 1 and saves 2 stars for level 1; the stars key is
			// _sStarsForLevels plus world_level.
			PlayerPrefs.SetInt(StaticVariables._sLevelsUnlockedInWorld + 1, 3);
			PlayerPrefs.SetInt(StaticVariables._sStarsForLevels + "1_1", 2);
			Arrive();
			Steps("World1BG");
			Assert.Equal(e_MENU_STATE.LEVEL_SELECTION, StaticVariables.mMenuState);
			Assert.True(Shown("Level3") && !Shown("Level4"));
			Assert.True(Shown("Level1Star2") && !Shown("Level1Star3") && !Shown("Level2Star1"));
			// A locked level stays in the grid at half alpha, and Shown skips it because it is not
			// tappable.
			Assert.Equal(0.5f, Host.Find("Level4").GetComponent<Image>().color.a);
			// Only level 1 has stars, so the world total is its 2.
			Assert.Equal("2", TextOf("WorldStars"));
			Steps("Level2");
			Assert.Equal(e_MENU_STATE.BOW_ARROW_SELECTION, StaticVariables.mMenuState);
			Assert.True(Shown("Equip") && Shown("BowNext"));
		}

		[Fact]
		public void BowsAreBoughtUpgradedAndGranted()
		{
			ToBowPage(coins: 10000);
			// FbConnect on bow 2 leaves the bow flags at 1000, while WatchVideo on bow 3 then sets
			// its digit.
			Steps("BowNext", "FbConnect");
			Assert.Equal("1000", Bows());
			Steps("BowNext", "WatchVideo");
			Assert.Equal("1010", Bows());
			Steps("Bow4");
			// Bow 4 costs 6000: buying it with 10000 leaves 4000 and sets the fourth digit.
			Assert.Equal("6000", TextOf("BowCost"));
			Steps("PurchaseBow");
			Assert.Equal("1011", Bows());
			Assert.Equal(4000, Pref(StaticVariables._sTotalCoins));
			Steps("BowUpgrade1");
			// The upgrade key is world_bow, and its value reads as a leading 1 plus one digit per
			// upgrade slot: slot 1 on bow 4 gives 11000, slot 2 on bow 1 gives 10100.
			Assert.Equal(11000, Pref(StaticVariables._sUpgradedStateOfBow + "1_4"));
			Assert.True(Shown("BowUpgrade1Done") && !Shown("BowUpgrade1"));
			Steps("BowPrev", "Equip");
			// BowPrev steps from bow 4 back to bow 3, so Equip saves 3.
			Assert.Equal(3, Pref(StaticVariables._sSelectedBow));
		}

		[Fact]
		public void ArrowsAreBoughtAndTooFewCoinsOpenTheShop()
		{
			ToBowPage(coins: 1500);
			Steps("Arrow", "ArrowNext");
			// Arrow 2 costs 1000; buying it sets its digit (1000 becomes 1100) and leaves 500 of
			// the 1500 coins.
			Assert.Equal("1000", TextOf("ArrowCost"));
			Steps("PurchaseArrow");
			Assert.Equal(1100, Pref(StaticVariables._sTotalUnlockedArrowPerWorld + 1));
			Steps("Arrow3", "PurchaseArrow");
			// Arrow 3 costs more than the 500 left, so the shop opens and no coins are taken.
			Assert.Equal(e_MENU_STATE.SHOP, StaticVariables.mMenuState);
			Assert.Equal(500, Pref(StaticVariables._sTotalCoins));
		}

		[Fact]
		public void EquipWithoutArrowsShowsPackAndPopUp()
		{
			ToBowPage();
			Steps("Equip");
			// With 0 arrows owned, Equip stops at the pop-up instead of loading the level.
			Assert.Equal(e_MENU_STATE.NO_ARROW_POP_UP, StaticVariables.mMenuState);
			Assert.True(Shown("ArrowPackText"));
			Steps("Ok");
			Assert.Equal(e_MENU_STATE.BOW_ARROW_SELECTION, StaticVariables.mMenuState);
			Assert.False(Shown("Ok"));
		}

		[Fact]
		public void CoinShopGoesToBillingUnpaidAndCloses()
		{
			ToBowPage(coins: 10);
			Steps("CoinBuy", "CoinPack1");
			// HostTest leaves billing unpaid, so the coin pack adds nothing.
			Assert.Equal(10, Pref(StaticVariables._sTotalCoins));
			Steps("Close");
			Assert.Equal(e_MENU_STATE.BOW_ARROW_SELECTION, StaticVariables.mMenuState);
		}

		[Fact]
		public void PlayAndEquipStartTheLevelThroughLoading()
		{
			PlayerPrefs.SetInt(StaticVariables._sLevelsUnlockedInWorld + 1, 2);
			ToBowPage(level: 2, arrows: 5);
			Steps("Play");
			// The extra wait covers the loading scene between the page and the level.
			Run(3f);
			// Even levels load Theme2 and odd ones Theme1.
			Assert.Equal("World1_Theme2", Application.loadedLevelName);
			Assert.Equal(1, Pref(StaticVariables._sSelectedBow));
			ToBowPage(level: 1, arrows: 5);
			Steps("Equip");
			Run(3f);
			Assert.Equal("World1_Theme1", Application.loadedLevelName);
		}

		[Fact]
		public void BackGoesFromBowPageToLevelsToWorldsToMenu()
		{
			ToBowPage();
			Steps("Back");
			Assert.Equal(e_MENU_STATE.LEVEL_SELECTION, StaticVariables.mMenuState);
			Steps("Back");
			Assert.Equal(e_MENU_STATE.WORLD_PAGE, StaticVariables.mMenuState);
			Steps("Back");
			// Leaving for the menu goes through a scene load, hence the extra 3 s.
			Run(3f);
			Assert.Equal("MenuScene", Application.loadedLevelName);
		}

		[Theory]
		[InlineData(1, 4, "World1_Theme2")]
		[InlineData(3, 7, "World3_Theme1")]
		public void SceneNameForLevel(int world, int level, string scene)
		{
			Arrive();
			StaticVariables._iSelectedWorld = world;
			// Calls LevelOpener directly, without running frames, and reads the scene it chose:
			// level 4 in world 1 gives World1_Theme2, and level 7 in world 3 gives World3_Theme1.
			LevelSelection.Instance.LevelOpener(level);
			Assert.Equal(scene, StaticVariables._SceneToLoad);
		}

		[Fact]
		public void BuyingBow2InWorld2Turns1000Into1100()
		{
			Arrive(coins: 2000, worlds: 2);
			Steps("World2", "World2BG", "Level1", "Bow2", "PurchaseBow");
			// Each world keeps its own bow flags, so world 1 stays at 1000.
			Assert.Equal("1100", Bows(2));
			Assert.Equal("1000", Bows(1));
		}

		[Fact]
		public void BowUpgradeSetsItsDigit()
		{
			ToBowPage(coins: 1000);
			Steps("BowUpgrade2");
			Assert.Equal(10100, Pref(StaticVariables._sUpgradedStateOfBow + "1_1"));
			Assert.True(Shown("BowUpgrade2Done"));
		}
	}
}
