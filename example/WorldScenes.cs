// The world scenes World1_Theme1 .. World3_Theme2, all from one builder: the objects the in-game
// scripts look up or are handed, wired as the inspector would. World 1's levels are laid out here,
// those of worlds 2 and 3 by World23Levels.Fill. Pop-ups start inactive and off screen (x -1500).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ArcheryHost
{
	/// <summary>
	/// Builds every world scene in code. The fields below hold the current build's shared objects,
	/// and each new build through Common replaces them.
	/// </summary>
	public static class WorldScenes
	{
		// World 1, per theme (Theme1 holds the odd levels, Theme2 the even ones; level n uses entry
		// (n + 1) / 2): the target sets of each entry split by '|', a set's targets by ','.
		// "Pendulum" is SmallTrgt and LargeTrgt under a DoublePendulum; a RevealTarget shows a hidden
		// Pot; an OpenWheelDoor stands before a PotSmall. Neither RevealTarget nor the door counts.
		public static readonly string[][] World1 = {
			new[] {
				"Target|Target,Target", "Pot,PotSmall|PotMed_1,PotMed_2", "Pendulum|SwingPot,Target",
				"StatueFull|StatueHalf|iTweenStatue", "PotChild,Pot|Kite", "PotLarge,Target|RevealTarget",
				"OpenWheelDoor|Pendulum,Pot", "Kite,PotSmall|StatueFull,Target|SwingPot",
				"iTweenStatue,Pot|PotMed_1,PotMed_2|Pendulum", "RevealTarget|StatueHalf,PotChild|Target,Target",
				"PotLarge,SwingPot|OpenWheelDoor|Kite,Pot", "StatueFull,PotSmall|Pendulum,Target|iTweenStatue",
				"PotChild,PotMed_1|RevealTarget|StatueHalf,SwingPot", "Kite,Target|PotLarge,Pot|OpenWheelDoor",
				"Pendulum,StatueFull|iTweenStatue,PotSmall|Kite,PotMed_2" },
			new[] {
				"Theme2_Obs1|Theme2_Obs2,Target", "Theme2_Obs1,Theme2_Obs2|Pot,PotSmall",
				"Kite|iTweenStatue,Theme2_Obs1", "SwingPot,Theme2_Obs2|StatueHalf|Pendulum",
				"RevealTarget|PotChild,Theme2_Obs1", "OpenWheelDoor|StatueFull,Theme2_Obs2",
				"PotLarge,PotMed_1|Theme2_Obs1,Theme2_Obs2|Target", "Pendulum,Theme2_Obs1|Kite,Pot",
				"StatueHalf,Theme2_Obs2|iTweenStatue|PotMed_2,SwingPot", "PotChild,Target|OpenWheelDoor|Theme2_Obs1,Theme2_Obs1",
				"StatueFull,PotSmall|RevealTarget|Kite,Theme2_Obs2", "Theme2_Obs1,Theme2_Obs2|PotLarge,Pendulum",
				"iTweenStatue,PotMed_1|Theme2_Obs2,SwingPot|StatueHalf", "RevealTarget|Kite,Theme2_Obs1|PotChild,Pot",
				"Pendulum,Theme2_Obs2|StatueFull,Target|OpenWheelDoor" } };

		internal static UIHandler UI;          // the scene's UIHandler, that its buttons call
		internal static Transform Prefabs;     // inactive holder of what the scripts instantiate
		internal static GameObject Map;        // the map shown while aiming (world 1 fills its markers)
		/// <summary>
		/// Filled by Label during one build and reset by Common. Build copies it into
		/// LanguageConvertHandler at the end, so a Label made after that copy is never localised.
		/// </summary>
		internal static List<LocalisationStringWithKey> Labels;

		/// <summary>
		/// Registers two scenes per world, from world 1 to StaticVariables._iTotalWorlds. Each
		/// scene is named like "World2_Theme1", and each builder is a delegate that calls Build
		/// with that world and theme.
		/// </summary>
		public static void Register()
		{
			for (int w = 1; w <= StaticVariables._iTotalWorlds; w++)
				for (int t = 1; t <= 2; t++)
				{
					// The lambda needs per-iteration copies. Both loop variables are shared by
					// every closure made in their loops, so without the copies each builder would
					// run with w = _iTotalWorlds + 1 and t = 3.
					int world = w, theme = t;
					Engine.RegisterScene("World" + w + "_Theme" + t, () => Build(world, theme));
				}
		}

		/// <summary>
		/// Common must run before the level layout, because it sets UI, Map, Prefabs and Labels,
		/// which World1Levels and the labels use.
		/// </summary>
		static void Build(int world, int theme)
		{
			Transform root = Kit.Obj("Levels").transform;
			InGameLevelsManager levels = Common();
			if (world == 1)
				World1Levels(theme, levels, root);
			else
				World23Levels.Fill(world, theme, levels, root);
			UI.GetComponent<LanguageConvertHandler>()._textToConvertWithKey = Labels.ToArray();
		}

		// What every world scene holds: camera and bow, hero, managers, the HUD and the pop-ups.
		internal static InGameLevelsManager Common()
		{
			// A fresh list per build, so labels from an earlier scene build are not handed to this
			// scene's converter.
			Labels = new List<LocalisationStringWithKey>();
			Prefabs = Kit.Obj("Prefabs").transform;
			// The holder is inactive while the templates under it stay active themselves. Copies
			// made from them are live, but the templates never run, so DestroyAfterDelay never
			// removes a template.
			Prefabs.gameObject.SetActive(false);
			GameObject arrow = Kit.Obj("Arrow", Prefabs);
			Kit.Add<Rigidbody>(arrow);
			Kit.Add<BoxCollider>(arrow);
			// The arrow template carries physics and a collider, plus the mesh child that Arrow
			// keeps as _ArrowObj.
			Kit.Add<Arrow>(arrow)._ArrowObj = Kit.Obj("ArrowMesh", arrow.transform);

			Transform ui = Kit.Canvas("UI").transform;
			UI = Kit.Add<UIHandler>(ui.gameObject);
			Kit.Add<LanguageConvertHandler>(ui.gameObject);
			// Fixed slots: five facts and three hints, all null until something fills them.
			UI._facts = new string[5];
			UI._Hints = new string[3];

			GameObject cam = Kit.Obj("Main Camera");
			// The MainCamera tag makes this the camera that Camera.main returns.
			cam.tag = "MainCamera";
			Kit.Add<Camera>(cam);
			BulletCamera bow = Kit.Add<BulletCamera>(cam);
			bow._ArrowPrefab = arrow;
			bow._cameraEffect = CameraFollowEffects.Effect1;
			// With Effect1 the camera sits 2 up and 3.31 behind the hero. A hero at the origin
			// facing +z gives a camera at (0, 2, -3.31), looking at (0, 1, 0).
			bow.distance = 3.31f;
			GameObject top = Kit.Obj("TopArrow");
			top.tag = "TopArrow";
			Kit.Add<UpArrowLocator>(top);
			// The hero, its bow slider and map (on "Canvas", the aiming view) and the joystick canvas.
			GameObject hero = Kit.Obj("MainCharacter");
			// EnemyAI reacts only to colliders tagged "Player", so this tag is what lets an
			// attacking animal fail the level.
			hero.tag = "Player";
			Kit.Add<CharacterController>(hero);
			ThidPersonExampleController tp = Kit.Add<ThidPersonExampleController>(hero);
			tp._selfAnim = Kit.Add<Animator>(hero);
			tp._bowMesh = Kit.Obj("Bow", hero.transform);
			tp.positionForShoot = Kit.Obj("PositionForShoot", hero.transform);
			tp.positionNormal = Kit.Obj("PositionNormal", hero.transform);
			tp.primaryMesh = Kit.Obj("PrimaryMesh", hero.transform);
			tp.secondaryMesh = Kit.Obj("SecondaryMesh", hero.transform);
			tp.secondaryMesh.SetActive(false);
			Transform aim = Kit.Canvas("Canvas").transform;
			tp.sliderGameObj = Kit.Obj("BowSlider", aim);
			Kit.Add<Slider>(tp.sliderGameObj);
			Kit.Add<SliderRestScript>(tp.sliderGameObj);
			Kit.Text("BowSliderLabel", tp.sliderGameObj.transform, "Pull and release to shoot");
			// The slider and the map are created hidden. They belong to the aiming view only.
			tp.sliderGameObj.SetActive(false);
			Map = Kit.Panel("Map", aim, false);
			Kit.Add<AncientMapHandler>(Map);
			Map.SetActive(false);
			tp.movementObj = Kit.Canvas("_TCKCanvas");
			tp._camera = bow;
			tp._MapObject = Map;

			// BulletCamera.LateUpdate reads the hero's transform through
			// GameManager._manager.characterControl, so this link must be in place before the
			// first frame.
			Kit.Add<GameManager>(Kit.Obj("GameManager")).characterControl = tp;
			InGameLevelsManager levels = Kit.Add<InGameLevelsManager>(Kit.Obj("InGameLevelsManager"));
			levels._MaterialsToChangeColor = new Material[0];
			// Two colours are available, red then yellow; the materials list is empty.
			levels._VaroiusColors = new[] { new Color(1f, 0f, 0f, 1f), new Color(1f, 1f, 0f, 1f) };
			TargetHitManager hits = Kit.Add<TargetHitManager>(Kit.Obj("TargetHitManager"));
			// Hit effects are templates under Prefabs. Each copy removes itself 5 seconds after it
			// starts.
			hits.mg_Woodeffect = Prefab("WoodEffect");
			hits.mg_potEffect = Prefab("PotEffect");
			hits.mg_BloodEffect = Prefab("BloodEffect");
			SoundManager sound = Kit.Add<SoundManager>(Kit.Obj("SoundManager"));
			sound._BtnSource = Kit.Add<AudioSource>(sound.gameObject);
			sound._OnOff = new Sprite[2];
			// The chained assignments give all of these fields one shared empty array.
			sound._WolfClips = sound._GoatClips = sound._ElephantClips = sound._LionClips = new AudioClip[0];
			sound._BearClips = sound._ZebraClips = sound._ZombieClip = new AudioClip[0];

			// The HUD.
			GameObject hud = Kit.Panel("InGameUI", ui, false);
			UI._InGameUI = hud;
			PlayArea_UI play = Kit.Add<PlayArea_UI>(hud);
			play._TopBase = Kit.Obj("TopBase", hud.transform);
			play.Panel_Time = Kit.Obj("Panel_Time", play._TopBase.transform);
			play.Panel_Targets = Kit.Obj("Panel_Targets", play._TopBase.transform);
			play.Panel_Arrow = Kit.Obj("Panel_Arrow", play._TopBase.transform);
			play.Panel_Coins = Kit.Obj("Panel_Coins", play._TopBase.transform);
			UI._TimerText = Kit.Text("Timer", play.Panel_Time.transform);
			UI._TargetCount = Kit.Text("Targets", play.Panel_Targets.transform);
			UI._ArrowText = Kit.Text("Arrows", play.Panel_Arrow.transform);
			UI._ScoreText = Kit.Text("Score", play.Panel_Coins.transform);
			play.Btn_Pause = Btn("Pause", hud.transform).gameObject;
			play.Btn_Mission = Btn("Mission", hud.transform).gameObject;
			// The mission button object is also UIHandler's freeze button. The freeze script's
			// timer, blue image and counters are its children.
			UI._FreezeButton = play.Btn_Mission;
			FreezePowerUpButtonScript freeze = Kit.Add<FreezePowerUpButtonScript>(play.Btn_Mission);
			freeze._TimerFade = Kit.Image("TimerFade", play.Btn_Mission.transform);
			freeze._TimerFade.enabled = false;
			freeze._FreezeBlueImg = Kit.Image("FreezeBlue", play.Btn_Mission.transform).gameObject;
			freeze._FreezeBlueImg.SetActive(false);
			freeze._CountObj = Kit.Obj("FreezeCount", play.Btn_Mission.transform);
			Kit.Text("FreezeCountText", freeze._CountObj.transform);
			freeze._CoinCountObj = Kit.Obj("FreezeCoins", play.Btn_Mission.transform);
			Kit.Text("FreezeCoinsText", freeze._CoinCountObj.transform);
			UI.TimerForFreeArrows = Label("FreeArrows", hud.transform, eLanguageKeys.unlimitedarrows).gameObject;
			UI._Health = Kit.Image("Health", hud.transform);
			// The colour is red with alpha 0, and the image is off until an attack shows it.
			UI._Health.color = new Color(1f, 0f, 0f, 0f);   // the red overlay of an animal's attack
			UI._Health.enabled = false;
			UI._aniText = Kit.Text("HitText", hud.transform);
			UI._aniText.gameObject.SetActive(false);

			InstructionHandler ins = Kit.Add<InstructionHandler>(Kit.Obj("Instructions", ui));
			ins._InsText = Kit.Text("Instruction", ins.transform);
			ins._HandImg = Kit.Image("Hand", ins.transform);
			ins._HandImg1 = Kit.Image("Hand2", ins.transform);
			ins._AlphaImg = Kit.Image("Shade", ins.transform);
			TutorialScript tut = Kit.Add<TutorialScript>(Kit.Obj("Tutorial", ui));
			tut.tuto1 = Kit.Obj("Tuto1", tut.transform);
			tut.tuto2 = Kit.Obj("Tuto2", tut.transform);
			tut.tuto3 = Kit.Obj("Tuto3", tut.transform);
			tut.tuto4 = Kit.Obj("Tuto4", tut.transform);

			// The watch-video prompt at 00 : 00 (shown in place, no slide).
			GameObject watch = Kit.Panel("WatchVideoForTime", ui, false);
			Label("TimeUpTitle", watch.transform, eLanguageKeys.extratime);
			// These buttons call UIHandler methods directly instead of sending their names through
			// OnButtonClick.
			Kit.Button("Watch", watch.transform, UI.WatchVideoforTime);
			Kit.Button("NoThanks", watch.transform, UI.VideoNotWatched);
			watch.SetActive(false);
			UI._gWatchVideoForTime = watch;

			// Level complete and level failed slide in by their own scripts.
			GameObject lc = Kit.Panel("LevelComplete", ui, true);
			LevelComplete_UI lcu = Kit.Add<LevelComplete_UI>(lc);
			lcu.Ttl_Bar = Label("LevelCompleteTitle", lc.transform, eLanguageKeys.levelclear).gameObject;
			lcu.Panel_LC = Kit.Obj("Panel_LC", lc.transform);
			lcu.Panel_Rewads = Kit.Obj("Rewards", lc.transform);
			UI._TimerBonus = Kit.Text("TimerBonus", lcu.Panel_Rewads.transform);
			UI._TargetBonus = Kit.Text("TargetBonus", lcu.Panel_Rewads.transform);
			UI._totalRewardsBonus = Kit.Text("TotalReward", lcu.Panel_Rewads.transform);
			UI._arrowsGainedBonus = Kit.Text("ArrowsGained", lcu.Panel_Rewads.transform);
			lcu.Btn_Next = Btn("Next", lc.transform).gameObject;
			lcu.Btn_Retry = Btn("Retry", lc.transform).gameObject;
			lcu.Btn_Home = Btn("Home", lc.transform).gameObject;
			lcu.Btn_Share = Btn("Share", lc.transform).gameObject;
			lcu.Btn_Mg = Btn("MoreGames", lc.transform).gameObject;
			lcu._AppricationText = Kit.Image("Appreciation", lc.transform).gameObject;
			lcu._Congo_Text = new Sprite[3];
			// Three star images, in order. Their sprites and positions (_Congo_Text, _StarPos) are
			// left as null and zero entries.
			lcu.Stars = new[] { Kit.Image("Star1", lc.transform), Kit.Image("Star2", lc.transform), Kit.Image("Star3", lc.transform) };
			lcu._StarEffect = Prefab("StarEffect");
			lcu._StarParticle = Prefab("StarParticle");
			lcu._StarPos = new Vector3[3];
			lc.SetActive(false);
			UI._LevelCompleteUI = lc;
			GameObject lf = Kit.Panel("LevelFailed", ui, true);
			Kit.Add<LevelFail_UI>(lf).Panel_LF = Kit.Obj("Panel_LF", lf.transform);
			Label("LevelFailedTitle", lf.transform, eLanguageKeys.levelfail);
			UI._LfTextDisplay = Kit.Text("FailReason", lf.transform);
			// The fail panel's buttons are not stored. They act only by the names they send to
			// OnButtonClick.
			Btn("Retry", lf.transform);
			Btn("Home", lf.transform);
			lf.SetActive(false);
			UI._LevelFailedUI = lf;

			// The pop-ups (PopUpEffects), their buttons named as the tags UIHandler answers to.
			UI._PauseUI = Popup("Pause", ui, eLanguageKeys.pause, "Resume", "Retry", "Home");
			Button soundBtn = Btn("Sound", UI._PauseUI.transform);
			Kit.Text("SoundLabel", soundBtn.transform);
			// SoundManager gets the Image on the sound button.
			sound._SoundBtn = soundBtn.GetComponent<Image>();
			UI._FactTitle = Kit.Text("FactTitle", UI._PauseUI.transform);
			UI._FactText = Kit.Text("Fact", UI._PauseUI.transform);
			UI._HintText = Kit.Text("Hint", UI._PauseUI.transform);
			UI._ExitLevel = Popup("ExitLevel", ui, eLanguageKeys.exitleveldes, "Yes", "No");
			UI._ExitGame = Popup("ExitGame", ui, eLanguageKeys.quitdes, "Yes", "No");
			// A null title adds no title label. With no names given, these pop-ups get no buttons
			// either.
			UI._RateIt = Popup("RateIt", ui, null);
			UI._ShareIt = Popup("ShareIt", ui, null);
			UI._Shop = Popup("Shop", ui, null, "Close");
			ShopPageHandler shop = Kit.Add<ShopPageHandler>(UI._Shop);
			shop._Title = Kit.Text("ShopTitle", UI._Shop.transform);
			shop._RemoveAds = Kit.Text("RemoveAds", UI._Shop.transform);
			shop._CoinsText = new Text[0];
			shop._BuyCost = new Text[6];
			for (int i = 1; i <= 6; i++)
			{
				// The copy gives each lambda its own pack number. Pack3 calls OnBuyClick(3), and
				// its cost text goes to _BuyCost[2].
				int pack = i;
				Button b = Kit.Button("Pack" + i, UI._Shop.transform, () => shop.OnBuyClick(pack));
				shop._BuyCost[i - 1] = Kit.Text("Pack" + i + "Cost", b.transform);
			}
			UI._ArrowPurchase = Popup("ArrowPurchase", ui, eLanguageKeys.arrows, "Play", "Close", "CoinBuy");
			ArrowPurchaseHandler buy = Kit.Add<ArrowPurchaseHandler>(UI._ArrowPurchase);
			buy._CoinCount = Kit.Text("CoinsOwned", UI._ArrowPurchase.transform);
			buy._ArrowCount = Kit.Text("ArrowsOwned", UI._ArrowPurchase.transform);
			UI._SkipLevel = Popup("SkipLevel", ui, eLanguageKeys.skipleveldes, "Yes", "No");
			UI._SkipCoinCount = Kit.Text("SkipCoins", UI._SkipLevel.transform);
			UI._ExtraTimePopUp = Popup("ExtraTime", ui, eLanguageKeys.extratimedes, "Yes", "No");
			UI._ExtraTimeCoinCount = Kit.Text("ExtraTimeCoins", UI._ExtraTimePopUp.transform);
			UI._NoArrowsPopUp = Popup("NoArrows", ui, eLanguageKeys.noarrowsdes, "Yes", "No");
			Kit.Button("WatchVideo", UI._NoArrowsPopUp.transform, UI.WatchVideoforArrow);
			UI._MissionsPopUp = Popup("Missions", ui, eLanguageKeys.mission, "Close");
			UI._MissionText = Kit.Text("MissionText", UI._MissionsPopUp.transform);
			UI._AnimalIndicatorPopUp = Popup("AnimalIndicator", ui, eLanguageKeys.help, "Close");
			// The share panel is a panel but gets no PopUpEffects, unlike the pop-ups above.
			GameObject share = Kit.Panel("ShareContent", ui, true);
			ShareContentScript sc = Kit.Add<ShareContentScript>(share);
			sc._shareFactText = Kit.Text("ShareFact", share.transform);
			sc._shareRewardText = Kit.Text("ShareReward", share.transform);
			sc._ShareBtn = Btn("Share", share.transform).gameObject;
			sc._CloseBtn = Btn("Close", share.transform).gameObject;
			share.SetActive(false);
			UI._ShareContent = share;
			return levels;
		}

		// A button that sends its name, as its tag, to UIHandler.OnButtonClick.
		internal static Button Btn(string name, Transform parent)
		{
			// The local keeps the UIHandler of the scene being built. A later Common that
			// reassigns UI does not redirect this button.
			UIHandler ui = UI;
			return Kit.Button(name, parent, () => ui.OnButtonClick(name));
		}

		// A text that LanguageConvertHandler writes in the chosen language.
		internal static Text Label(string name, Transform parent, eLanguageKeys key)
		{
			Text t = Kit.Text(name, parent);
			// Labels must already exist, which is why Label works only after Common has reset it.
			Labels.Add(new LocalisationStringWithKey { _textToLocalise = t, _KeyForText = key });
			return t;
		}

		internal static GameObject Popup(string name, Transform parent, eLanguageKeys? title, params string[] buttons)
		{
			// Every pop-up gets PopUpEffects and starts inactive, with its buttons going through
			// Btn.
			GameObject p = Kit.Panel(name, parent, true);
			Kit.Add<PopUpEffects>(p);
			if (title.HasValue)
				Label(name + "Title", p.transform, title.Value);
			foreach (string b in buttons)
				Btn(b, p.transform);
			p.SetActive(false);
			return p;
		}

		// An effect the scripts instantiate; it removes itself.
		internal static GameObject Prefab(string name)
		{
			// Effects made this way are parented under the inactive Prefabs holder, which must
			// exist first.
			GameObject go = Kit.Obj(name, Prefabs);
			Kit.Add<DestroyAfterDelay>(go);
			return go;
		}

		// A level layout: its root (off until chosen), start position and target sets (each off
		// until reached; a set is its own target position).
		internal static LevelDatas Level(Transform root, int level, int sets, int time)
		{
			// Named "Level" plus the level number, so theme 1 and theme 2 objects interleave:
			// Level1, Level3 … and Level2, Level4 ….
			GameObject lv = Kit.Obj("Level" + level, root);
			LevelDatas d = new LevelDatas { _TargetLevelObject = lv, TimeForLevelinSec = time };
			d._StartPosition = Kit.Obj("StartPosition", lv.transform).transform;
			d._TargetPositions = new Transform[sets];
			d._allProps = new GameObject[sets];
			// The per-set counts start at 0; the caller adds what Prop returns.
			d._iTargetInEachProbs = new int[sets];
			for (int k = 0; k < sets; k++)
			{
				GameObject set = Kit.Obj("Set" + (k + 1), lv.transform);
				// Sets stand 20 units apart along local z. Set 1 is at z 20 and set 3 at z 60.
				set.transform.localPosition = new Vector3(0f, 0f, 20f * (k + 1));
				set.SetActive(false);
				d._allProps[k] = set;
				d._TargetPositions[k] = set.transform;
			}
			lv.SetActive(false);
			return d;
		}

		internal static GameObject Target(string name, Transform parent)
		{
			GameObject go = Kit.Obj(name, parent);
			// The box collider is what lets an arrow register a hit on the target.
			Kit.Add<BoxCollider>(go);
			return go;
		}

		static void World1Levels(int theme, InGameLevelsManager levels, Transform root)
		{
			// Entry i of the theme's table becomes level 2i + theme, with 60 seconds per set and
			// 100 points per counted target.
			string[] table = World1[theme - 1];
			levels._levelDatas = new LevelDatas[table.Length];
			for (int i = 0; i < table.Length; i++)
			{
				string[] sets = table[i].Split('|');
				// Example, theme 1, entry 2, "Pendulum|SwingPot,Target": level 5, two sets, 120
				// seconds. The counts are [2, 2], since Pendulum counts two, giving a TotalScore
				// of 400.
				LevelDatas d = Level(root, 2 * i + theme, sets.Length, 60 * sets.Length);
				for (int k = 0; k < sets.Length; k++)
					foreach (string kind in sets[k].Split(','))
						d._iTargetInEachProbs[k] += Prop(kind, d._allProps[k].transform);
				d.TotalScore = 0;
				foreach (int n in d._iTargetInEachProbs)
					d.TotalScore += 100 * n;
				levels._levelDatas[i] = d;
			}
			// The map of the level being loaded: one marker per set, holding a mark named like each
			// of its targets (a RevealTarget's Pot and a door's PotSmall come after it).
			int level = StaticVariables._iCurrentLevelNo;
			string[] marks = table[(level < 1 || level > StaticVariables._iTotalLevels ? 1 : (level + 1) / 2) - 1].Split('|');
			for (int k = 0; k < marks.Length; k++)
			{
				// Markers are added in set order, so AncientMapHandler.InitilaizeMapDatas(n) shows
				// set n + 1. Each mark's name matches the target object Prop creates, which lets
				// CheckForDestroyedObjects hide the mark of a shot target.
				Transform marker = Kit.Text("Map" + (k + 1), Map.transform, "Set " + (k + 1) + ":").transform;
				foreach (string mark in marks[k].Replace("Pendulum", "SmallTrgt,LargeTrgt").Replace("RevealTarget", "RevealTarget,Pot")
					.Replace("OpenWheelDoor", "OpenWheelDoor,PotSmall").Split(','))
					Kit.Text(mark, marker, mark);
			}
		}

		// One target kind of TargetHitManager's world-1 switch, with what its reaction reaches for;
		// returns how many targets it counts.
		static int Prop(string kind, Transform set)
		{
			// Builds one target kind under the set and returns what it adds to the set's count.
			// Pendulum adds 2, and every other case adds 1.
			switch (kind)
			{
				case "Pendulum":
					DoublePendulum p = Kit.Add<DoublePendulum>(Kit.Obj("Pendulum", set));
					// The two arms swing through different angles, 30 and 45 degrees.
					// DoublePendulum.ChangeState stops one of them through the arm it holds.
					p._SmallArm = Swinging("SmallArm", p.transform, 30f);
					p._LargeArm = Swinging("LargeArm", p.transform, 45f);
					Target("SmallTrgt", p._SmallArm.transform);
					Target("LargeTrgt", p._LargeArm.transform);
					return 2;
				case "SwingPot":
					GameObject swing = Swinging("PotSwing", set, 30f);
					Kit.Add<PotSwing>(swing);
					// The hit object is named "SwingPot" and hangs under the swinging holder that
					// carries PotSwing.
					Target(kind, swing.transform);
					return 1;
				case "iTweenStatue":
					SimpleTargetAnim walk = Kit.Add<SimpleTargetAnim>(Kit.Obj("StatueWalk", set));
					// The statue moves 5 units along local x at speed 2, back and forth.
					walk.mb_moveTo = walk.mb_xValue = walk.mb_islocal = true;
					walk.mf_moveToValue = 5f;
					walk.mf_speedValue = 2f;
					walk.iTween_loopType = iTween.LoopType.pingPong;
					Target(kind, walk.transform);
					return 1;
				case "StatueFull":
				case "PotChild":
				case "Kite":
					// On a base with a collider: the statue's base tips over, the pot's and the kite
					// string's colliders go off.
					GameObject t = Target(kind, Target(kind + "Base", set).transform);
					if (kind == "Kite")
						Kit.Add<Animator>(t);
					return 1;
				case "RevealTarget":
					GameObject hidden = Target("Pot", set);
					hidden.SetActive(false);
					// The Pot starts inactive, and RevealTargetShot holds it as _HiddenTarget.
					// Together the pair adds one to the set.
					Kit.Add<RevealTargetShot>(Target(kind, set))._HiddenTarget = hidden;
					return 1;
				case "OpenWheelDoor":
					Kit.Add<OpenWheelDoor>(Target(kind, set));
					Target("PotSmall", set);
					return 1;
				default:
					// Any other name, such as Target, Pot or Theme2_Obs1, becomes a plain box
					// target with that name.
					Target(kind, set);
					return 1;
			}
		}

		// An arm that swings to and fro about z (SimpleTargetAnim's swing).
		static GameObject Swinging(string name, Transform parent, float angle)
		{
			SimpleTargetAnim a = Kit.Add<SimpleTargetAnim>(Kit.Obj(name, parent));
			// The swing turns about local z through the given angle at speed 20, repeating back
			// and forth.
			a.mb_swing = a.mb_zValue = a.mb_islocal = true;
			a.mf_swingValue = angle;
			a.mf_speedValue = 20f;
			a.iTween_loopType = iTween.LoopType.pingPong;
			return a.gameObject;
		}
	}
}
