// The MenuScene and LoadingScene placeholders: the objects their scripts look up or are handed,
// wired as the inspector would. Pop-up pages start off screen (x -1500).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ArcheryHost
{
	public static class MenuScenes
	{
		static readonly string[] Languages = { "EN", "KO", "FR", "ES", "PT", "DE", "NL", "IT", "ZHCHT", "JA", "RU", "AR" };

		static List<LocalisationStringWithKey> labels;

		public static void Register()
		{
			Engine.RegisterScene("MenuScene", BuildMenu);
			Engine.RegisterScene("LoadingScene", BuildLoading);
		}

		// A text that LanguageConvertHandler writes in the chosen language.
		static Text Label(string name, Transform parent, eLanguageKeys key)
		{
			Text t = Kit.Text(name, parent);
			labels.Add(new LocalisationStringWithKey { _textToLocalise = t, _KeyForText = key });
			return t;
		}

		// A button whose first child is its label, a text in the chosen language.
		static Button Labelled(string name, Transform parent, UnityAction onClick, eLanguageKeys key)
		{
			Button b = Kit.Button(name, parent, onClick);
			Label(name + "Label", b.transform, key);
			return b;
		}

		// A page that slides in and out (MenuPopUpEffects), parked off screen.
		static GameObject Page(string name, Transform parent, eLanguageKeys title)
		{
			GameObject page = Kit.Panel(name, parent, true);
			Kit.Add<MenuPopUpEffects>(page);
			Label(name + "Title", page.transform, title);
			return page;
		}

		static void BuildMenu()
		{
			labels = new List<LocalisationStringWithKey>();
			Kit.Add<DailyBonusScript>(Kit.Obj("DailyBonusScript"));
			GameObject handler = Kit.Obj("MenuHandler");
			MenuHandler menu = Kit.Add<MenuHandler>(handler);
			LanguageConvertHandler convert = Kit.Add<LanguageConvertHandler>(handler);
			InAppOffers offers = Kit.Add<InAppOffers>(handler);
			SoundManager sound = Kit.Add<SoundManager>(Kit.Obj("SoundManager"));
			sound._BtnSource = Kit.Add<AudioSource>(sound.gameObject);
			System.Action<string> click = menu.OnButtonClick;
			Transform canvas = Kit.Canvas("Canvas").transform;

			// The main menu page: its title and buttons scale in (four pop-up groups).
			GameObject main = Kit.Panel("MenuPage", canvas, false);
			main.SetActive(false);
			MenuPopUpEffects mainFx = Kit.Add<MenuPopUpEffects>(main);
			mainFx.isMenuAnimation = true;
			mainFx.m_Title = Kit.Image("Title", main.transform).gameObject;
			GameObject extras = Kit.Obj("MenuButtons", main.transform);
			mainFx.PopUpObjects = new GameObject[] {
				Labelled("Play", main.transform, () => click("Play"), eLanguageKeys.play).gameObject,
				Labelled("Store", main.transform, () => click("Store"), eLanguageKeys.store).gameObject,
				Labelled("Settings", main.transform, () => click("Settings"), eLanguageKeys.settings).gameObject,
				extras };
			Transform extraButtons = extras.transform;
			menu._SignInBtn = Kit.Button("SignIn", extraButtons, () => click("SignIn")).gameObject;
			Kit.Text("SignInLabel", menu._SignInBtn.transform);
			foreach (string name in new[] { "Achievements", "Leaderboard", "CloudSave" })
			{
				Kit.Button(name, extraButtons, () => click(name));
			}
			Labelled("MoreGames", extraButtons, () => click("MoreGames"), eLanguageKeys.more);
			menu._DailyBonusBtn = Kit.Button("DailyBonus", extraButtons, () => click("DailyBonus")).gameObject;
			offers._OfferBtn = Kit.Button("Offer", extraButtons, () => click("Offer")).gameObject;

			// The hourly bonus: the button, its fader and countdown, the icon and the claim effect.
			Button hourlyBtn = Kit.Button("HourlyBonus", extraButtons, null);
			Kit.Add<ButtonClickEffect>(hourlyBtn.gameObject);
			HourlyBonus hourly = Kit.Add<HourlyBonus>(hourlyBtn.gameObject);
			hourlyBtn.onClick.AddListener(hourly.ClaimHourlyBonus);
			hourly._HourlyBonusButton = hourlyBtn.GetComponent<Image>();
			hourly._Fader = Kit.Image("HourlyFader", hourlyBtn.transform);
			hourly._ClaimAfterText = Kit.Text("HourlyTimer", hourlyBtn.transform);
			hourly._ClaimAfterTextTimer = Label("HourlyClaimAfter", hourlyBtn.transform, eLanguageKeys.claimafter);
			hourly._HourlyBonusIcon = Kit.Obj("HourlyIcon", hourlyBtn.transform);
			Kit.Add<ButtonHighlightAnimation>(hourly._HourlyBonusIcon);
			hourly._HourlyBonusEffect = Kit.Image("HourlyEffect", hourlyBtn.transform).gameObject;
			hourly._HourlyBonusEffectText = Kit.Text("HourlyEffectText", hourly._HourlyBonusEffect.transform, "+25").gameObject;
			hourly._HourlyBonusEffect.SetActive(false);

			// The language dropdown: the toggle, the chosen name, and a list that opens (scale y).
			GameObject langs = Kit.Obj("Languages", extraButtons);
			DropDownLangSelect drop = Kit.Add<DropDownLangSelect>(langs);
			menu.LangSelectScript = drop;
			Kit.Button("LangSelect", langs.transform, () => drop.OnLangSelect("LangSelect"));
			drop._selectedLang = Kit.Text("SelectedLanguage", langs.transform);
			GameObject list = Kit.Obj("LanguageList", langs.transform);
			drop._Container = Kit.Add<RectTransform>(list);
			drop._Container.localScale = new Vector3(1f, 0f, 1f);
			foreach (string code in Languages)
			{
				Kit.Button(code, drop._Container, () => drop.OnLangSelect(code));
			}

			// Store: the unlock buttons (child 0 shows the price) and the way to the coin shop.
			GameObject store = Page("StorePage", canvas, eLanguageKeys.store);
			menu._StoreUI = store;
			menu._CoinInShop = Kit.Text("Coins", store.transform);
			Kit.Button("Back", store.transform, () => click("Back"));
			Labelled("CoinShop", store.transform, () => click("CoinShop"), eLanguageKeys.coins);
			GameObject[] unlocks = new GameObject[4];
			string[] unlockNames = { "AllArrows", "AllBows", "AllLevels", "UnlockAll" };
			eLanguageKeys[] unlockKeys = { eLanguageKeys.unlockarrows, eLanguageKeys.unlockbows, eLanguageKeys.unlocklevels, eLanguageKeys.unlockall };
			for (int i = 0; i < 4; i++)
			{
				string n = unlockNames[i];
				unlocks[i] = Kit.Button(n, store.transform, () => click(n)).gameObject;
				Kit.Text(n + "Price", unlocks[i].transform);
				Label(n + "Label", unlocks[i].transform, unlockKeys[i]);
			}
			menu._UnlockArrowsBtn = unlocks[0];
			menu._UnlockBowsBtn = unlocks[1];
			menu._UnlockLevelsBtn = unlocks[2];
			menu._UnlockLevelsBowsArrowsBtn = unlocks[3];

			// The coin shop: six packs, each with its price and "coins" texts.
			GameObject shop = Page("CoinShopPage", canvas, eLanguageKeys.purchase);
			menu._ShopUI = shop;
			ShopPageHandler packs = Kit.Add<ShopPageHandler>(shop);
			packs._Title = shop.transform.GetChild(0).GetComponent<Text>();
			packs._RemoveAds = Kit.Text("RemoveAds", shop.transform);
			packs._BuyCost = new Text[6];
			packs._CoinsText = new Text[6];
			for (int i = 0; i < 6; i++)
			{
				int tag = i + 1;
				Button b = Kit.Button("CoinPack" + tag, shop.transform, () => packs.OnBuyClick(tag));
				packs._BuyCost[i] = Kit.Text("CoinPack" + tag + "Price", b.transform);
				packs._CoinsText[i] = Kit.Text("CoinPack" + tag + "Coins", b.transform);
			}
			Kit.Button("Close", shop.transform, () => click("Close"));

			// Settings: sound (its child text is the on/off label) and the promo code.
			GameObject settings = Page("SettingsPage", canvas, eLanguageKeys.settings);
			menu._SettingsUI = settings;
			Kit.Button("Back", settings.transform, () => click("Back"));
			sound._SoundBtn = Kit.Button("Sound", settings.transform, () => click("Sound")).GetComponent<Image>();
			Kit.Text("SoundLabel", sound._SoundBtn.transform);
			menu._PromoCodeButton = Labelled("PromoCode", settings.transform, () => click("PromoCode"), eLanguageKeys.promo).gameObject;

			// The daily bonus: seven day images (child 0: the claim label, child 1: the day name).
			GameObject daily = Page("DailyBonusPage", canvas, eLanguageKeys.bonus);
			menu._DailyBonusUI = daily;
			DailyBonusUIHandler dailyUI = Kit.Add<DailyBonusUIHandler>(daily);
			dailyUI._TodayButton = new Image[7];
			dailyUI._days = new Text[7];
			for (int i = 0; i < 7; i++)
			{
				dailyUI._TodayButton[i] = Kit.Image("Day" + (i + 1), daily.transform);
				Kit.Text("Day" + (i + 1) + "Claim", dailyUI._TodayButton[i].transform);
				dailyUI._days[i] = Kit.Text("Day" + (i + 1) + "Name", dailyUI._TodayButton[i].transform);
			}
			dailyUI._ClaimBonusTimer = Kit.Text("DailyBonusTimer", daily.transform);
			Labelled("Claim", daily.transform, dailyUI.OnClaimClick, eLanguageKeys.claim);
			Kit.Button("Back", daily.transform, dailyUI.OnCloseClick);

			// The one-time welcome bonus.
			GameObject welcome = Page("OneTimeBonusPage", canvas, eLanguageKeys.welcometitle);
			menu._OneTimeBonusUI = welcome;
			Label("Welcome", welcome.transform, eLanguageKeys.welcomedescription);
			Labelled("Back", welcome.transform, () => click("Back"), eLanguageKeys.ok);

			// The streak-day offer (its image shows the offer sprite).
			GameObject offer = Page("OfferPage", canvas, eLanguageKeys.bonus);
			menu._OfferUI = offer;
			offers._InAppOffersPopUp = offer;
			Kit.Add<Image>(offer);
			offers._Offers = new Sprite[3];
			offers._BuyCost1 = Kit.Text("OfferPrice", offer.transform);
			Labelled("Claim", offer.transform, () => click("Claim"), eLanguageKeys.claim);
			Kit.Button("Close", offer.transform, () => click("Close"));

			// The fade canvas, over everything, fading out at the start.
			menu._FadeCanvas = Kit.Canvas("FadeCanvas");
			Kit.Add<Image>(menu._FadeCanvas);
			Kit.Add<FadeScript>(menu._FadeCanvas);

			menu._MenuUI = main;
			convert._textToConvertWithKey = labels.ToArray();
		}

		static void BuildLoading()
		{
			Transform canvas = Kit.Canvas("Canvas").transform;
			LoadingPage page = Kit.Add<LoadingPage>(Kit.Obj("LoadingPage", canvas));
			page._progressBar = Kit.Image("ProgressBar", page.transform);
			page._LoadingText = Kit.Text("LoadingText", page.transform);
			page._Instruction = Kit.Text("Instruction", page.transform);
		}
	}
}
