// Forest and zombie worlds, the hero and the achievements: a test a job through the host's world
// scenes, then the rules they rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using ArcheryHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Archery.Tests
{
	public class World23Tests : HostTest
	{
		// Starts a level as the level selection would (odd levels in Theme1, even in Theme2).
		static void Play(int world, int level, int coins = 0)
		{
			PlayerPrefs.SetInt(StaticVariables._sTotalArrows, 50);
			PlayerPrefs.SetInt(StaticVariables._sTotalCoins, coins);
			StaticVariables._iSelectedWorld = world;
			StaticVariables._iCurrentLevelNo = level;
			StaticVariables._isFreezePowerUp = false;
			StaticVariables._iSkipLevelVal = StaticVariables._iSkipLevelNo = StaticVariables._iTimeOutLFCount = 0;
			Engine.LoadScene("World" + world + "_Theme" + (2 - level % 2));
			Host.Execute("stick 0 0");
			Run(1.5f);
		}

		static void Do(string command, float wait = 1.5f)
		{
			Host.Execute(command);
			Run(wait);
		}

		static bool Active(string name)
		{
			return Host.Find(name) != null;
		}

		static int Pref(string key)
		{
			return PlayerPrefs.GetInt(key);
		}

		int Unlocks(int ach)
		{
			return log.Count(s => s == "PlayGameServicesHandler: unlock achievement YOUR_ACHIEVEMENT_ID_" + ach);
		}

		// The mission pop-up at the start, Close to play, Mission to see what is left.
		[Fact]
		public void ForestMissionOpensAtStartAndReopensWithWhatIsLeft()
		{
			Play(2, 1);
			Assert.Equal("*Head shot 1 Goat standing still\n*Kill 1 Sheep on the move\n*Kill 1 Wolf charging at you", TextOf("MissionText"));
			Do("tap Close");
			Assert.Equal(e_GAME_UI_STATE.InGame, StaticVariables.mGameState);
			Do("key A");
			Do("shoot BodyCollider", 3f);
			Do("tap Mission");
			Assert.Equal("*Head shot 1 Goat standing still\n*Kill 1 Sheep on the move", TextOf("MissionText"));
		}

		// On level 12 the animal indicator follows the mission once.
		[Fact]
		public void Level12ShowsTheAnimalIndicatorAfterTheMissionOnce()
		{
			Play(2, 12);
			Do("tap Close");
			Assert.True(Shown("AnimalIndicatorTitle"));
			Do("tap Close");
			Assert.Equal(e_GAME_UI_STATE.InGame, StaticVariables.mGameState);
			Do("tap Mission");
			Do("tap Close");
			Assert.False(Active("AnimalIndicator"));
		}

		// The three animals of level 1 shot in turn complete it with the forest reward.
		[Fact]
		public void ForestHitsCompleteTheLevelWithTheForestReward()
		{
			Play(2, 1);
			Do("tap Close");
			string[] shots = { "BodyCollider", "Head", "LegCollider" };
			for (int i = 0; i < 3; i++)
			{
				Do("key A");
				Do("shoot " + shots[i], 0.2f);
				if (i == 1)
					Assert.Equal("Head Shot", TextOf("HitText"));
				Assert.Equal((i + 1) + "/3", TextOf("Targets"));
				Run(2.5f);
			}
			Run(3f);
			Assert.True(Active("LevelComplete"));
			Assert.Equal("100", TextOf("TargetBonus"));
			Assert.Equal(1, Pref("HeadShotTarget_Achie"));
			Assert.Equal(1, Pref("GoatTarget_Achie"));
		}

		// A shot animal dies once and its body goes a little later.
		[Fact]
		public void AShotAnimalDiesOnceAndIsRemovedLater()
		{
			Play(2, 1);
			Do("tap Close");
			Do("key A");
			EnemyAI wolf = Host.Find("Wolf").GetComponent<EnemyAI>();
			Do("shoot Head", 0.2f);
			Assert.All(wolf.GetComponentsInChildren<Collider>(), c => Assert.False(c.enabled));
			Run(6f);
			Assert.False(wolf);
		}

		// An attacking animal that reaches the hero fails the level.
		[Fact]
		public void AnAttackingAnimalReachingTheHeroFailsTheLevel()
		{
			Play(2, 1);
			for (int i = 1; i <= 4; i++)
			{
				Do("tap Close");
				Do("touch Wolf MainCharacter", 2f);
				Image health = UIHandler.Instance._Health;
				Assert.True(health.enabled && health.color.r == 1f && health.color.g == 0f && health.color.a > 0.7f);
				// Every fourth failure of a level offers the skip instead.
				Assert.Equal(i < 4, Shown("FailReason"));
				Assert.Equal(i == 4, Shown("SkipLevelTitle"));
				if (i < 4)
					Do("tap Retry", 5f);
			}
		}

		// The indicator at the start, a zombie shot counts and dies, one reaching the hero fails.
		[Fact]
		public void ZombiesCountWhenShotAndFailTheLevelWhenTheyReachTheHero()
		{
			Play(3, 1);
			Assert.True(Shown("AnimalIndicatorTitle"));
			Do("tap Close");
			Do("key A");
			Do("shoot Zombie1");
			Assert.Equal("1/2", TextOf("Targets"));
			Assert.Equal(1, Pref("Zombie_Achi"));
			Assert.False(Host.Find("Zombie1").GetComponent<Collider>().enabled);
			Do("touch Zombie1 MainCharacter");
			Assert.False(Shown("FailReason"));
			Do("touch Zombie2 MainCharacter", 2f);
			Assert.True(Shown("FailReason"));
		}

		// While frozen the clock stops, buttons wait, a zombie cannot hurt and the complete
		// screen waits for the end of the freeze.
		[Fact]
		public void FreezeStopsTheClockAndHoldsTheCompleteScreen()
		{
			Play(3, 3);
			Do("tap Close");
			Assert.False(Shown("Mission"));
			Do("key A");
			Do("tap Mission", 0.5f);
			Assert.Equal(2, Pref(StaticVariables._sZombieFreezePowerUp));
			string time = TextOf("Timer");
			Do("touch Zombie1 MainCharacter", 0.5f);
			Do("tap Pause", 0.5f);
			Assert.False(UIHandler.Instance._PauseUI.activeSelf);
			Do("shoot Zombie1", 0.2f);
			Do("shoot Zombie2", 2.5f);
			Assert.Equal(time, TextOf("Timer"));
			Assert.False(Active("LevelComplete"));
			Run(4f);
			Assert.True(Active("LevelComplete"));
		}

		// On a level that introduces it, the indicator shows while the enemy is out of view
		// and goes once the hero turns toward it.
		[Fact]
		public void EnemyIndicatorShowsUntilTheHeroTurnsTowardTheEnemy()
		{
			Play(3, 1);
			Do("tap Close");
			Assert.True(Shown("EnemyIndicator"));
			// On the right edge, where the line from the screen's centre to the enemy meets it.
			Vector3 mark = Host.Find("EnemyIndicator").transform.position;
			Vector3 enemy = Camera.main.WorldToScreenPoint(Host.Find("Zombie1").transform.position);
			Assert.Equal(1f, mark.x, 3);
			Assert.Equal((enemy.y - 360f) / (enemy.x - 640f), (mark.y - 0.5f) * 720f / 640f, 3);
			Do("stick 1 0", 0.1f);
			Do("stick 0 0");
			Assert.False(Shown("EnemyIndicator"));
		}

		// A swipe looks around while aiming, right to the right and up upward, and does nothing while walking.
		[Fact]
		public void SwipeTurnsTheAimingViewOnly()
		{
			Play(3, 1);
			Do("tap Close");
			Vector3 view = Camera.main.transform.forward;
			Do("swipe 600 0");
			Assert.Equal(view, Camera.main.transform.forward);
			Do("key A");
			view = Camera.main.transform.forward;
			Do("swipe 600 0");
			Assert.True(Camera.main.transform.forward.x > view.x + 0.5f);
			Assert.False(Shown("EnemyIndicator"));
			view = Camera.main.transform.forward;
			Do("swipe 0 200");
			Assert.True(Camera.main.transform.forward.y > view.y + 0.2f);
		}

		// The stick walks the hero the way it faces, on the ground, the camera following; A aims and
		// puts the bow away; a shoot position aims with the tutorial hints; a Dead trigger fails the
		// level.
		[Fact]
		public void TheHeroWalksAimsAndMeetsItsTriggers()
		{
			Play(2, 1);
			Do("tap Close");
			Transform hero = Host.Find("MainCharacter").transform;
			Vector3 start = hero.position, view = Camera.main.transform.position;
			Do("stick 0 1");
			Assert.True(Vector3.Dot(hero.position - start, hero.forward) > 1f);
			Assert.Equal(start.y, hero.position.y);
			Assert.True((Camera.main.transform.position - view - (hero.position - start)).magnitude < 0.5f);
			Do("stick 0 0");
			Do("key A");
			Assert.True(Shown("BowSliderLabel"));
			Do("key A");
			Assert.False(Shown("BowSliderLabel"));
			Host.Execute("key A");
			Do("key A", 2.5f);
			Assert.False(StaticVariables._bISCharacterInFPS);
			Assert.Equal(60f, Camera.main.fieldOfView);
			Do("touch MainCharacter ShootPosition");
			Assert.True(Shown("BowSliderLabel") && Active("Tuto3"));
			Run(5f);
			Assert.True(Active("Tuto4") && !Active("Tuto3"));
			Do("touch MainCharacter DeadZone");
			Assert.True(Shown("FailReason"));
		}

		// Instructions 2, 3 and 5 on the first plays of world 1.
		[Fact]
		public void InstructionsFollowTheHero()
		{
			Play(1, 1);
			Assert.Equal(LanguageHandler.Instance.getStringForKey(eLanguageKeys.ins1), TextOf("Instruction"));
			Do("stick 0 1");
			Assert.Equal(LanguageHandler.Instance.getStringForKey(eLanguageKeys.ins2), TextOf("Instruction"));
			Do("stick 0 0");
			Do("key A");
			Assert.Equal(LanguageHandler.Instance.getStringForKey(eLanguageKeys.ins3), TextOf("Instruction"));
			Play(1, 3);
			Do("key A");
			Do("key A");
			Assert.Equal(LanguageHandler.Instance.getStringForKey(eLanguageKeys.ins5), TextOf("Instruction"));
		}

		// Every counter rises once per event and submits its GSConfig id at its threshold.
		[Fact]
		public void EachCounterSubmitsItsAchievementAtItsThreshold()
		{
			var counters = new[] {
				(eACHIEVEMENTS_STATE.Pots_5, 5, 10), (eACHIEVEMENTS_STATE.Pendulum_5, 5, 11),
				(eACHIEVEMENTS_STATE.Windmill_10, 10, 12), (eACHIEVEMENTS_STATE.Kites_10, 10, 13),
				(eACHIEVEMENTS_STATE.Goats_10, 10, 15), (eACHIEVEMENTS_STATE.PolarBear_10, 10, 16),
				(eACHIEVEMENTS_STATE.Deer_HeadShot_10, 10, 17), (eACHIEVEMENTS_STATE.HeadShot_20, 20, 18),
				(eACHIEVEMENTS_STATE.Lions_10, 10, 19), (eACHIEVEMENTS_STATE.Collect5HourlyBonus, 5, 5) };
			foreach (var (state, n, ach) in counters)
			{
				for (int i = 1; i < n; i++)
					AchievementsHandler.Instance.CheckForAchievement(state);
				Assert.Equal(0, Unlocks(ach));
				AchievementsHandler.Instance.CheckForAchievement(state);
				Assert.Equal(1, Unlocks(ach));
			}
		}

		// The star rules and the unlock ones.
		[Fact]
		public void StarAndUnlockAchievements()
		{
			for (int l = 1; l <= 30; l++)
				PlayerPrefs.SetInt(StaticVariables._sStarsForLevels + "2_" + l, 3);
			AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.Stars3_75Levels);
			AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.Get_200Stars);
			AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.World2_AllLevels_3Stars);
			AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.World1_AllLevels_3Stars);
			Assert.Equal(new[] { 1, 0, 0, 0, 1, 0 }, new[] { Unlocks(6), Unlocks(7), Unlocks(8), Unlocks(9), Unlocks(20), Unlocks(14) });
			for (int l = 1; l <= 30; l++)
				PlayerPrefs.SetInt(StaticVariables._sStarsForLevels + "3_" + l, 3);
			for (int l = 1; l <= 15; l++)
				PlayerPrefs.SetInt(StaticVariables._sStarsForLevels + "1_" + l, 3);
			AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.Stars3_25Levels);
			AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.Get_200Stars);
			Assert.Equal(new[] { 2, 1, 1, 1 }, new[] { Unlocks(6), Unlocks(7), Unlocks(8), Unlocks(9) });
			AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.UnlockAllBows);
			PlayerPrefs.SetInt(StaticVariables.b_IsAllBowsUnlocked, 1);
			AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.UnlockAllBows);
			AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.UnlockWorld2);
			AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.UnlockWorld3);
			Assert.Equal(new[] { 1, 0, 1, 1 }, new[] { Unlocks(1), Unlocks(2), Unlocks(3), Unlocks(4) });
		}

		// Rule: all zombie ids run one counter; each tier is submitted from its threshold on.
		[Fact]
		public void ZombieCounterTiers()
		{
			var at = new List<int[]>();
			for (int i = 1; i <= 250; i++)
			{
				AchievementsHandler.Instance.CheckForAchievement(i % 2 == 0 ? eACHIEVEMENTS_STATE.Zombies_25 : eACHIEVEMENTS_STATE.Zombies_250);
				if (i == 24 || i == 25 || i == 50 || i == 100 || i == 250)
					at.Add(new[] { Unlocks(21), Unlocks(22), Unlocks(23), Unlocks(24) });
			}
			// Reached tiers are submitted again on every later kill.
			Assert.Equal(new[] { new[] { 0, 0, 0, 0 }, new[] { 1, 0, 0, 0 }, new[] { 26, 1, 0, 0 }, new[] { 76, 51, 1, 0 }, new[] { 226, 201, 151, 1 } }, at);
			Assert.Equal(250, Pref("Zombie_Achi"));
		}

		static AnimalsLevelData Need(eENEMY_TYPE t, eCHARACTER_PROPERTY c, eENEMY_HIT_AREA a = eENEMY_HIT_AREA.Normal)
		{
			return new AnimalsLevelData { mEnemyType = t, mCharatcer = c, mHitArea = a };
		}

		// A levels manager of a forest level whose mission is this list.
		static InGameLevelsManager Forest(params AnimalsLevelData[] list)
		{
			Play(2, 1);
			InGameLevelsManager m = InGameLevelsManager.Instance;
			m.GetType().GetField("_animalsLevelData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(m, list.ToList());
			m.rewardForForestTheme = 0;
			m.setMissionStringBasedOnData();
			return m;
		}

		// Rule: the mission text of a mixed list, in the fixed animal order, head lines first.
		[Fact]
		public void MissionTextOfAMixedList()
		{
			InGameLevelsManager m = Forest(
				Need(eENEMY_TYPE.Lion, eCHARACTER_PROPERTY.Idle), Need(eENEMY_TYPE.Goat, eCHARACTER_PROPERTY.Walk, eENEMY_HIT_AREA.HeadHit),
				Need(eENEMY_TYPE.Goat, eCHARACTER_PROPERTY.Walk), Need(eENEMY_TYPE.Goat, eCHARACTER_PROPERTY.Walk),
				Need(eENEMY_TYPE.Bear, eCHARACTER_PROPERTY.Walk_Attack, eENEMY_HIT_AREA.HeadHit), Need(eENEMY_TYPE.Dear_RunningAway, eCHARACTER_PROPERTY.Idle));
			Assert.Equal("*Head shot 1 Goat on the move\n*Kill 2 Goat on the move\n*Kill 1 Deer standing still\n" +
				"*Kill 1 Lion standing still\n*Head shot 1 Polar Bear charging at you", m._MissionString);
			Forest();
			Assert.Equal("All Targets are finished.", InGameLevelsManager.Instance._MissionString);
		}

		// Rule: a head requirement needs a head shot, a body requirement takes either area.
		[Fact]
		public void RequirementsMatchByHitArea()
		{
			InGameLevelsManager m = Forest(Need(eENEMY_TYPE.Goat, eCHARACTER_PROPERTY.Idle, eENEMY_HIT_AREA.HeadHit), Need(eENEMY_TYPE.Wolf, eCHARACTER_PROPERTY.Run_Attack));
			GameObject goat = new GameObject("Goat"), wolf = new GameObject("Wolf");
			goat.AddComponent<EnemyAI>().mEnemyType = eENEMY_TYPE.Goat;
			EnemyAI w = wolf.AddComponent<EnemyAI>();
			w.mEnemyType = eENEMY_TYPE.Wolf;
			w.mCharacterType = eCHARACTER_PROPERTY.Run_Attack;
			Assert.False(m.OnHitWithAnimals(goat, eENEMY_HIT_AREA.Normal));
			Assert.True(m.OnHitWithAnimals(wolf, eENEMY_HIT_AREA.HeadHit));
			Assert.False(m.OnHitWithAnimals(wolf, eENEMY_HIT_AREA.Normal));
			Assert.True(m.OnHitWithAnimals(goat, eENEMY_HIT_AREA.Head));
			w.mCharacterType = eCHARACTER_PROPERTY.Walk;
			Forest(Need(eENEMY_TYPE.Wolf, eCHARACTER_PROPERTY.Run_Attack));
			Assert.False(InGameLevelsManager.Instance.OnHitWithAnimals(wolf, eENEMY_HIT_AREA.Normal));
		}

		// Rule: the forest reward is 50 a head-shot animal and 25 another, fixed from the start.
		[Fact]
		public void ForestReward()
		{
			InGameLevelsManager m = Forest(Need(eENEMY_TYPE.Goat, eCHARACTER_PROPERTY.Idle, eENEMY_HIT_AREA.HeadHit),
				Need(eENEMY_TYPE.Goat, eCHARACTER_PROPERTY.Idle, eENEMY_HIT_AREA.HeadHit), Need(eENEMY_TYPE.Sheep, eCHARACTER_PROPERTY.Walk),
				Need(eENEMY_TYPE.Lion, eCHARACTER_PROPERTY.Run_Attack), Need(eENEMY_TYPE.Zebra, eCHARACTER_PROPERTY.Idle));
			Assert.Equal(175, m.rewardForForestTheme);
			m.setMissionStringBasedOnData();
			Assert.Equal(175, m.rewardForForestTheme);
		}

		// Rule: the freeze is paid by a stored charge, then by 100 coins, else the shop opens.
		[Fact]
		public void FreezeIsPaidByChargeThenCoins()
		{
			PlayerPrefs.SetInt(StaticVariables._sZombieFreezePowerUp, 1);
			Play(3, 4, 150);
			Do("key A");
			int[] coins = new int[3], charges = new int[3];
			for (int i = 0; i < 3; i++)
			{
				Do("tap Mission", 7f);
				coins[i] = Pref(StaticVariables._sTotalCoins);
				charges[i] = Pref(StaticVariables._sZombieFreezePowerUp);
			}
			Assert.Equal(new[] { 150, 50, 50 }, coins);
			Assert.Equal(new[] { 0, 0, 0 }, charges);
			Assert.True(Active("Shop"));
		}
	}
}
