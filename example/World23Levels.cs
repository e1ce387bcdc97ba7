// The forest (world 2) and zombie (world 3) levels of the world scenes: the 15 level layouts of a
// scene (Theme1 holds the odd levels, Theme2 the even ones; level n uses entry (n + 1) / 2).
// A forest level is one target set per animal: the set holds a ShootPosition trigger and the animal
// (parent > EnemyAI > Head, BodyCollider, LegCollider), and _ForestLevelData lists them all.
// A zombie level is one set of zombies (ZombieController, collider tagged Target). Each level
// object holds a MiniMapHandler.
using System;
using UnityEngine;

namespace ArcheryHost
{
	public static class World23Levels
	{
		// "Kind Character [Head]"; level n takes 3 to 5 of these in a row from 3 * (n - 1).
		public static readonly string[] Animals = {
			"Wolf Run_Attack", "Goat Idle Head", "Sheep Walk", "Deer Walk Head", "Zebra Idle",
			"Bear Walk_Attack", "Elephant Idle Head", "Lion Run_Attack Head", "Goat Walk", "Sheep Idle",
			"Zebra Walk Head", "Wolf Walk_Attack", "Lion Idle" };

		public static void Fill(int world, int theme, InGameLevelsManager levels, Transform root)
		{
			levels._levelDatas = new LevelDatas[15];
			// MiniMapHandler's mark at the screen's edge while the enemy is out of view (it finds the hero).
			GameObject indicator = Kit.Text("EnemyIndicator", WorldScenes.UI._InGameUI.transform, "Enemy out of view").gameObject;
			indicator.SetActive(false);
			for (int i = 0; i < 15; i++)
			{
				int level = 2 * i + theme;
				string[] animals = world == 2 ? ForestLevel(level) : new string[1];
				LevelDatas d = WorldScenes.Level(root, level, animals.Length, 90 + 5 * i);
				Tagged("DeadZone", "Dead", d._TargetLevelObject.transform);
				d._ForestLevelData = new ForestLevelsData();
				d._ForestLevelData._AnimalsLevelData = new AnimalsLevelData[world == 2 ? animals.Length : 0];
				for (int k = 0; k < animals.Length; k++)
				{
					Transform set = d._allProps[k].transform;
					Tagged("ShootPosition", "ShootPosition", set);
					if (world == 2)
						d._ForestLevelData._AnimalsLevelData[k] = Animal(animals[k], set);
					d._iTargetInEachProbs[k] = world == 2 ? 1 : Zombies(2 + (level - 1) / 10, set);
					d.TotalScore += 100 * d._iTargetInEachProbs[k];
				}
				// Each level's indicator follows its first animal or zombie; on the levels whose help
				// pop-up introduces the indicator, that one starts out of view, to the right.
				Transform first = d._allProps[0].transform.GetChild(1);
				Transform enemy = world == 2 ? first.GetChild(0) : first;
				if (world == 2 ? level == 12 : level == 1 || level == 3)
					enemy.localPosition = new Vector3(30f, 0f, -10f);
				MiniMapHandler map = Kit.Add<MiniMapHandler>(d._TargetLevelObject);
				map.mg_Enemy = enemy.gameObject;
				map.mg_EnemyIndicator = indicator;
				levels._levelDatas[i] = d;
			}
		}

		public static string[] ForestLevel(int level)
		{
			string[] a = new string[3 + (level - 1) / 10];
			for (int j = 0; j < a.Length; j++)
				a[j] = Animals[(3 * (level - 1) + j) % Animals.Length];
			return a;
		}

		// The animal's root (removed after a kill) > the animal (EnemyAI) > its three hit colliders.
		static AnimalsLevelData Animal(string spec, Transform set)
		{
			string[] s = spec.Split(' ');
			AnimalsLevelData a = new AnimalsLevelData();
			a.mEnemyType = s[0] == "Deer" ? eENEMY_TYPE.Dear_RunningAway : (eENEMY_TYPE)Enum.Parse(typeof(eENEMY_TYPE), s[0]);
			a.mCharatcer = (eCHARACTER_PROPERTY)Enum.Parse(typeof(eCHARACTER_PROPERTY), s[1]);
			a.mHitArea = s.Length > 2 ? eENEMY_HIT_AREA.HeadHit : eENEMY_HIT_AREA.Normal;
			GameObject body = Kit.Obj(s[0], Kit.Obj(s[0] + "Root", set).transform);
			body.transform.localPosition = new Vector3(0f, 0f, 20f);
			EnemyAI ai = Kit.Add<EnemyAI>(body);
			ai.mEnemyType = a.mEnemyType;
			ai.mCharacterType = a.mCharatcer;
			Kit.Add<BoxCollider>(body);
			foreach (string part in new[] { "Head", "BodyCollider", "LegCollider" })
				WorldScenes.Target(part, body.transform);
			return a;
		}

		static int Zombies(int count, Transform set)
		{
			for (int z = 1; z <= count; z++)
			{
				GameObject zombie = Tagged("Zombie" + z, "Target", set);
				zombie.transform.localPosition = new Vector3(3f * z, 0f, 25f);
				Kit.Add<ZombieController>(zombie);
			}
			return count;
		}

		static GameObject Tagged(string name, string tag, Transform parent)
		{
			GameObject go = WorldScenes.Target(name, parent);
			go.tag = tag;
			return go;
		}
	}
}
