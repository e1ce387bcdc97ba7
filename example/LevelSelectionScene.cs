// Placeholder LevelSelection scene: the objects LevelSelection, GetStars, UnlockWorldScript,
// ShopPageHandler, SoundManager and FadeScript look up or are handed, wired as the inspector would.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ArcheryHost
{
	/// <summary>
	/// Builds the LevelSelection scene when the engine loads it. The scene holds one LevelSelection
	/// object with a LanguageConvertHandler, a sound manager, a canvas of pages parked off screen
	/// (worlds, levels, bow and arrow shop, unlock and no-arrows pop-ups, coin shop), the 3D bow
	/// and arrow models and a fade canvas. Most buttons pass a command string to
	/// LevelSelection.OnButtonClick, usually the button's own name. Localised texts are collected
	/// as they are made and go to the converter only in Build's last step.
	/// </summary>
	static class LevelSelectionScene
	{
		// Inspector data: bow b costs BowCost[b-1] coins, each of its upgrades UpgradeCost[k-1];
		// arrow a costs ArrowCost[a-1]. Bow 1 and arrow 1 come unlocked (stored 1000).
		static readonly int[] BowCost = { 0, 2000, 4000, 6000 };
		static readonly int[] UpgradeCost = { 200, 300, 400, 500 };
		static readonly int[] ArrowCost = { 0, 1000, 2000, 3000 };

		public static void Register()
		{
			Engine.RegisterScene("LevelSelection", Build);
		}

		static void Build()
		{
			GameObject lsObj = Kit.Obj("LevelSelection");
			LevelSelection ls = Kit.Add<LevelSelection>(lsObj);
			LanguageConvertHandler conv = Kit.Add<LanguageConvertHandler>(lsObj);
			var localised = new List<LocalisationStringWithKey>();
			// On returns a handler that forwards a fixed command string; each call captures its
			// own s.
			UnityAction On(string s) => () => ls.OnButtonClick(s);
			// Label makes a text and records it with its language key in localised, which becomes
			// the converter's array at the end of Build.
			Text Label(string name, Transform p, eLanguageKeys key)
			{
				Text t = Kit.Text(name, p);
				localised.Add(new LocalisationStringWithKey { _textToLocalise = t, _KeyForText = key });
				return t;
			}
			Image Img(Button b) => b.GetComponent<Image>();
			// Each page starts at x -1500 with MenuPopUpEffects attached.
			GameObject Page(string name, Transform p)
			{
				GameObject g = Kit.Panel(name, p, true);
				Kit.Add<MenuPopUpEffects>(g);
				return g;
			}

			GameObject sound = Kit.Obj("SoundManager");
			// The SoundManager's button sound source is an AudioSource on its own object.
			Kit.Add<SoundManager>(sound)._BtnSource = Kit.Add<AudioSource>(sound);
			Transform canvas = Kit.Canvas("Canvas").transform;
			// All five world sprite fields share one empty array, so each has length 0.
			ls.World1_LevelSelectionImgs = ls.World2_LevelSelectionImgs = ls.World3_LevelSelectionImgs =
				ls.World4_LevelSelectionImgs = ls.World5_LevelSelectionImgs = new Sprite[0];

			// World page: a tab per world (preview) and a background per world (enter it).
			Transform world = (ls._WorldSelectionUI = Page("WorldPage", canvas)).transform;
			Kit.Button("Back", world, On("Back"));
			Kit.Button("CoinBuy", world, On("CoinBuy"));
			ls._CoinCountWorld = Kit.Text("WorldCoins", world);
			ls._StarCount = Kit.Text("WorldStars", world);
			ls._WorldBGs = new Image[StaticVariables._iTotalWorlds];
			Label("WorldTitle", world, eLanguageKeys.selection);
			// These key arrays have three entries and are indexed by w - 1, so _iTotalWorlds above
			// 3 would throw IndexOutOfRangeException.
			eLanguageKeys[] worldNames = { eLanguageKeys.ancient, eLanguageKeys.jungle, eLanguageKeys.zombie };
			eLanguageKeys[] worldInfo = { eLanguageKeys.ancientdes, eLanguageKeys.jungledes, eLanguageKeys.zombiedes };
			for (int w = 1; w <= StaticVariables._iTotalWorlds; w++)
			{
				// The tab and the background differ in command: the tab sends "World" + w, the
				// background only the number, e.g. "2" for world 2.
				Label("World" + w + "Name", Kit.Button("World" + w, world, On("World" + w)).transform, worldNames[w - 1]);
				Button bg = Kit.Button("World" + w + "BG", world, On("" + w));
				Label("World" + w + "Info", bg.transform, worldInfo[w - 1]);
				ls._WorldBGs[w - 1] = Img(bg);
			}

			// Level page: 30 level buttons (children: number Text, star base, label Text).
			Transform level = (ls._LevelSelectionUI = Page("LevelPage", canvas)).transform;
			Kit.Button("Back", level, On("Back"));
			ls._LvlPlayButton = Kit.Button("Play", level, On("Play"));
			// The swipe and controller fields refer to the same object.
			ls._LevelSelectionSwipe = ls._LevelSwipeController = Kit.Obj("LevelSwipe", level);
			Kit.Add<SwipeControl>(ls._LevelSwipeController);
			for (int n = 1; n <= StaticVariables._iTotalLevels; n++)
			{
				// A for variable is shared by all closures, so copying n gives each button its own
				// level; capturing n would open _iTotalLevels + 1 from every button.
				int levelNo = n;
				Button b = Kit.Button("Level" + n, level, () => ls.LevelOpener(levelNo));
				GetStars gs = Kit.Add<GetStars>(b.gameObject);
				gs.LevelNum = n;
				Kit.Text("Level" + n + "Num", b.transform);
				gs.StarBase = Kit.Obj("Stars", b.transform);
				// Three star texts under StarBase, each showing "*".
				for (int s = 1; s <= 3; s++)
					Kit.Text("Level" + n + "Star" + s, gs.StarBase.transform, "*");
				Kit.Text("Level" + n + "Label", b.transform);
			}

			// Bow and arrow page.
			Transform page = (ls._BowArrowSelectionUI = Page("BowArrowPage", canvas)).transform;
			Kit.Button("Back", page, On("Back"));
			Kit.Button("CoinBuy", page, On("CoinBuy"));
			// The tab fields hold each button's Image, taken through Img, not the Button.
			ls._BowArrowPlayButton = Img(Kit.Button("Play", page, On("Play")));
			ls._BowSelect = Img(Kit.Button("Bow", page, On("Bow")));
			ls._ArrowSelect = Img(Kit.Button("Arrow", page, On("Arrow")));
			ls._ArrowPackSelect = Img(Kit.Button("ArrowPack", page, On("ArrowPack")));
			Label("BowsTab", ls._BowSelect.transform, eLanguageKeys.bows);
			Label("ArrowsTab", ls._ArrowSelect.transform, eLanguageKeys.arrows);
			Label("PackTab", ls._ArrowPackSelect.transform, eLanguageKeys.pack);
			ls._coinCount = Kit.Text("Coins", page);
			ls._ArrowCount = Kit.Text("Arrows", page);
			ls._BowArrowSelectionIndicator = Kit.Text("Indicator", page);
			ls._BGForSelectionPage = Kit.Image("SelectionBG", page);
			ls._BowArrowSelectImages = new Sprite[6];
			ls._BGImages = new Sprite[2];

			Transform bows = (ls._BowSection = Kit.Obj("BowSection", page)).transform;
			for (int b = 1; b <= 4; b++)
				Kit.Button("Bow" + b, bows, On("Bow" + b));
			ls._NextBowBtn = Kit.Button("BowNext", bows, () => ls.BowNextPrevClick("BowNext")).gameObject;
			ls._PrevBowBtn = Kit.Button("BowPrev", bows, () => ls.BowNextPrevClick("BowPrev")).gameObject;
			ls._BowBuyButton = Kit.Button("PurchaseBow", bows, On("PurchaseBow")).gameObject;
			// Purchase cost and upgrade cost share one Text, so the last of the two written is
			// what shows.
			ls._BowBuyCost = ls._BowUpgradeButtonCostText = Kit.Text("BowCost", ls._BowBuyButton.transform);
			ls._BowEquipButton = Kit.Button("Equip", bows, On("Equip")).gameObject;
			ls._FbConnect = Kit.Button("FbConnect", bows, On("FbConnect")).gameObject;
			ls._WatchVideo = Kit.Button("WatchVideo", bows, On("WatchVideo")).gameObject;
			var upgrades = new Image[4];
			ls._bowUpgradeCostText = new Text[4];
			for (int k = 1; k <= 4; k++)
			{
				// Children as BowUpgradedUI reads them: 0 done, 1 cost, 2 locked.
				Button u = Kit.Button("BowUpgrade" + k, bows, On("BowUpgrade" + k));
				Kit.Text("BowUpgrade" + k + "Done", u.transform, "Done");
				ls._bowUpgradeCostText[k - 1] = Kit.Text("BowUpgrade" + k + "Cost", u.transform);
				Kit.Text("BowUpgrade" + k + "Locked", u.transform, "Locked");
				upgrades[k - 1] = Img(u);
			}
			ls._BowUpgrade1 = upgrades[0];
			ls._BowUpgrade2 = upgrades[1];
			ls._BowUpgrade3 = upgrades[2];
			ls._BowUpgrade4 = upgrades[3];
			ls.ZoomProgressBar = Kit.Image("Zoom", bows);
			ls.SpeedProgressBar = Kit.Image("Speed", bows);
			ls.StabilityProgressBar = Kit.Image("Stability", bows);
			ls.AccuracyProgressBar = Kit.Image("Accuracy", bows);

			Transform arrows = (ls._ArrowSection = Kit.Obj("ArrowSection", page)).transform;
			for (int a = 1; a <= 4; a++)
				Kit.Button("Arrow" + a, arrows, On("Arrow" + a));
			ls._NextArrowBtn = Kit.Button("ArrowNext", arrows, () => ls.ArrowNextPrevClick("ArrowNext")).gameObject;
			ls._PrevArrowBtn = Kit.Button("ArrowPrev", arrows, () => ls.ArrowNextPrevClick("ArrowPrev")).gameObject;
			ls._ArrowBuyButton = Kit.Button("PurchaseArrow", arrows, On("PurchaseArrow")).gameObject;
			// As with bows, purchase and update cost share one Text.
			ls._ArrowBuyCost = ls._ArrowUpdateBtnCostText = Kit.Text("ArrowCost", ls._ArrowBuyButton.transform);
			ls._ArrowEquipButton = Kit.Button("Equip", arrows, On("Equip")).gameObject;
			ls.Normal = Kit.Image("Normal", arrows);
			ls.Fire = Kit.Image("Fire", arrows);
			ls.Lasor = Kit.Image("Lazer", arrows);
			ls.Fantasy = Kit.Image("Fantasy", arrows);

			ls._ArrowPackSection = Kit.Obj("ArrowPackSection", page);
			Label("ArrowPackText", ls._ArrowPackSection.transform, eLanguageKeys.unlimitedarrows);

			// The bow camera and the 3D models, 4 bows and 4 arrows per world; a bow's children
			// 2..5 show its upgrades.
			(ls._BowArrowCamera = Kit.Obj("BowArrowCamera")).SetActive(false);
			ls._SelectionParticle = Kit.Obj("SelectionParticle");
			// Index i maps to world i / 4 + 1 and slot i % 4 + 1; i = 5 gives Bow3D_2_2 and
			// Arrow3D_2_2.
			ls._Bow3DModels = new GameObject[12];
			ls._Arrow3DModels = new GameObject[12];
			for (int i = 0; i < 12; i++)
			{
				ls._Bow3DModels[i] = Kit.Obj("Bow3D_" + (i / 4 + 1) + "_" + (i % 4 + 1));
				for (int c = 0; c < 6; c++)
					Kit.Obj("Part" + c, ls._Bow3DModels[i].transform).SetActive(c < 2);
				ls._Arrow3DModels[i] = Kit.Obj("Arrow3D_" + (i / 4 + 1) + "_" + (i % 4 + 1));
			}
			ls._BowUpgradeForWorlds = new BowUpgrade[4];
			ls._ArrowUpgrades = new ArrowUpgrade[4];
			for (int b = 0; b < 4; b++)
			{
				var images = new BowUpgradeImages[3];
				for (int w = 0; w < 3; w++)
					images[w] = new BowUpgradeImages { _upgrades = new Sprite[4] };
				// Base stats rise with the bow: index 0 starts at 0.2, index 3 at 0.5; the plain
				// stat fields are 0.1 for every bow.
				float ini = 0.2f + 0.1f * b;
				ls._BowUpgradeForWorlds[b] = new BowUpgrade
				{
					_upgradesForBow = images, iCostOfBow = BowCost[b],
					ini_Zoom = ini, ini_Speed = ini, ini_Stability = ini, ini_Accuracy = ini,
					Zoom = 0.1f, Speed = 0.1f, Stability = 0.1f, Accuracy = 0.1f,
					icostofUpdate1 = UpgradeCost[0], icostofUpdate2 = UpgradeCost[1],
					icostofUpdate3 = UpgradeCost[2], icostofUpdate4 = UpgradeCost[3]
				};
				// Normal is 0.25 * (b + 1) and the others scale with b, so arrow 0 has 0 Fire,
				// Lazer and Fantasy, and arrow 3 gets 1.0, 0.6, 0.45, 0.3.
				ls._ArrowUpgrades[b] = new ArrowUpgrade
				{
					Normal = 0.25f * (b + 1), Fire = 0.2f * b, Lazer = 0.15f * b, Fantasy = 0.1f * b, CostOfArrow = ArrowCost[b]
				};
			}

			// Unlock world pop-up.
			Transform unlock = (ls._UnlockWorldPopUp = Page("UnlockWorldPopUp", canvas)).transform;
			// UnlockWorldScript sits on the pop-up's own object.
			UnlockWorldScript uw = Kit.Add<UnlockWorldScript>(unlock.gameObject);
			Label("UnlockTitle", unlock, eLanguageKeys.unlockworld);
			uw._UnlockUsingStarsButton = Img(Kit.Button("UnlockUsingStars", unlock, On("UnlockUsingStars")));
			uw._UnlcokUsingCoinsButton = Img(Kit.Button("UnlockUsingCoins", unlock, On("UnlockUsingCoins")));
			Kit.Button("Close", unlock, On("Close"));
			uw._StarsReqCount = Kit.Text("StarsRequired", unlock);
			uw._StarsAvaCount = Kit.Text("StarsAvailable", unlock);
			uw._CoinsReqCount = Kit.Text("CoinsRequired", unlock);
			uw._CoinsAvaCount = Kit.Text("CoinsAvailable", unlock);
			uw._CoinCountCommon = Kit.Text("UnlockCoins", unlock);
			uw._StarsCountCommon = Kit.Text("UnlockStars", unlock);

			// No-arrows pop-up.
			Transform noArrows = (ls._NoArrowsPopUP = Page("NoArrowsPopUp", canvas)).transform;
			Label("NoArrowsTitle", noArrows, eLanguageKeys.noarrows);
			Label("NoArrowsText", noArrows, eLanguageKeys.noarrowsdes);
			Kit.Button("Ok", noArrows, On("Ok"));

			// Coin shop: six packs through billing.
			Transform shopPage = (ls._CoinShop = Page("CoinShop", canvas)).transform;
			ShopPageHandler shop = Kit.Add<ShopPageHandler>(shopPage.gameObject);
			shop._Title = Kit.Text("ShopTitle", shopPage);
			shop._RemoveAds = Kit.Text("RemoveAds", shopPage);
			Kit.Button("Close", shopPage, On("Close"));
			// Pack sizes go once into each pack's Amount text; the coins and price texts are left
			// empty for ShopPageHandler.
			int[] packs = { StaticVariables._iShop1, StaticVariables._iShop2, StaticVariables._iShop3,
				StaticVariables._iShop4, StaticVariables._iShop5, StaticVariables._iShop6 };
			shop._BuyCost = new Text[6];
			shop._CoinsText = new Text[6];
			for (int p = 1; p <= 6; p++)
			{
				// tag copies p for the same closure reason as levelNo; tags run 1 to 6.
				int tag = p;
				Button b = Kit.Button("CoinPack" + p, shopPage, () => shop.OnBuyClick(tag));
				Kit.Text("CoinPack" + p + "Amount", b.transform, "" + packs[p - 1]);
				shop._CoinsText[p - 1] = Kit.Text("CoinPack" + p + "Coins", b.transform);
				shop._BuyCost[p - 1] = Kit.Text("CoinPack" + p + "Price", b.transform);
			}

			// The fade canvas is a separate root Canvas, not under the page canvas, with an Image
			// and FadeScript.
			GameObject fade = Kit.Canvas("FadeCanvas");
			Kit.Add<Image>(fade);
			Kit.Add<FadeScript>(fade);
			ls._FadeCanvas = fade;
			// This runs last so every Label above, pop-up titles included, is in the array.
			conv._textToConvertWithKey = localised.ToArray();
		}
	}
}
