// The host: does the engine's and the device's part. Boots the persistent objects, registers the
// placeholder scenes, loads MenuScene, and runs one typed command at a time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.UI;

namespace ArcheryHost
{
	public static class Host
	{
		static string scene;

		public static void Boot()
		{
			Engine.RegisterScene("Boot", BuildBoot);
			MenuScenes.Register();
			LevelSelectionScene.Register();
			WorldScenes.Register();
			scene = null;
			Engine.LoadScene("Boot");
			Engine.Step();
			Engine.LoadScene("MenuScene");
			ReportScene();
			Engine.Step();
		}

		// The first scene of the build: the objects that live for the whole run.
		static void BuildBoot()
		{
			Keep<LanguageHandler>("LanguageHandler");
			Keep<AchievementsHandler>("AchievementsHandler");
			Keep<GSConfig>("GSConfig");
			Keep<InAppPurchaseManager>("InAppPurchaseManager");
			Keep<AdsManager>("AdsManager");
			Keep<PlayGameServicesHandler>("PlayGameServicesHandler");
			Keep<FacebookHandler>("FacebookHandler");
			Keep<CaltaVoLibHandler>("CaltaVoLibHandler");
		}

		static T Keep<T>(string name) where T : Component
		{
			GameObject go = Kit.Obj(name);
			UnityEngine.Object.DontDestroyOnLoad(go);
			return Kit.Add<T>(go);
		}

		static void ReportScene()
		{
			if (Application.loadedLevelName != scene)
			{
				scene = Application.loadedLevelName;
				Console.WriteLine("scene " + scene);
			}
		}

		// Runs one command; false once the program should stop.
		public static bool Execute(string line)
		{
			string[] a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0)
				return true;
			switch (a[0].ToLowerInvariant())
			{
				case "quit":
					return false;
				case "show":
					Show();
					break;
				case "tap":
					Button b = Buttons().FirstOrDefault(x => x.name == Arg(a, 1));
					if (b == null)
						Console.WriteLine("no button " + Arg(a, 1) + " on screen");
					else
						b.onClick.Invoke();
					break;
				case "wait":
					for (float t = Num(a, 1); t > 0.0001f; t -= 0.05f)
					{
						Engine.Step(0.05f);
						ReportScene();
					}
					return !Engine.QuitRequested;
				case "key":
					Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), Arg(a, 1), true));
					break;
				case "stick":
					TCKJoystick.myScript.Value_X = Num(a, 1);
					TCKJoystick.myScript.Value_Y = Num(a, 2);
					break;
				case "swipe":
					Input.MoveFinger(new Vector2(Num(a, 1), Num(a, 2)));
					break;
				case "shoot":
					Shoot(Arg(a, 1));
					break;
				case "touch":
					GameObject x1 = Find(Arg(a, 1)), x2 = Find(Arg(a, 2));
					if (x1 == null || x2 == null)
						Console.WriteLine("no object " + (x1 == null ? Arg(a, 1) : Arg(a, 2)));
					else
						Engine.Trigger(x1, x2);
					break;
				default:
					Console.WriteLine("commands: show, tap NAME, wait SECONDS, key NAME, stick X Y, swipe DX DY, shoot [TARGET], touch A B, quit");
					return true;
			}
			Engine.Step();
			ReportScene();
			return !Engine.QuitRequested;
		}

		static string Arg(string[] a, int i)
		{
			return i < a.Length ? a[i] : "";
		}

		static float Num(string[] a, int i)
		{
			float f;
			return float.TryParse(Arg(a, i), NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f;
		}

		static bool OnScreen(Component c)
		{
			Vector3 p = c.transform.position, s = c.transform.lossyScale;
			return c.gameObject.activeInHierarchy && p.x * p.x + p.y * p.y <= 1000f * 1000f
				&& Mathf.Abs(s.x) > 0.01f && Mathf.Abs(s.y) > 0.01f;
		}

		// Active, interactable buttons within 1000 of the centre of the screen (not scaled to nothing, and
		// taking touches: a button whose image is no raycast target can't be hit).
		public static IEnumerable<Button> Buttons()
		{
			return Engine.Objects.Select(o => o.GetComponent<Button>()).Where(b => b != null && b.interactable && OnScreen(b)
				&& (b.GetComponent<Image>() == null || b.GetComponent<Image>().raycastTarget));
		}

		public static IEnumerable<Text> Texts()
		{
			return Engine.Objects.Select(o => o.GetComponent<Text>()).Where(t => t != null && t.enabled && OnScreen(t));
		}

		static void Show()
		{
			Console.WriteLine("scene " + Application.loadedLevelName);
			if (Camera.main != null)
				Console.WriteLine("camera at " + Camera.main.transform.position + ", facing " + Camera.main.transform.forward);
			foreach (Text t in Texts())
				Console.WriteLine("text " + t.name + ": " + t.text.Replace("\n", " ").Trim());
			foreach (Button b in Buttons())
				Console.WriteLine("button " + b.name);
		}

		public static GameObject Find(string name)
		{
			return Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
		}

		// The bow's release; the new arrow then lands on the named object with a collider, if any (the
		// map's marks share their targets' names), and hits it.
		static void Shoot(string target)
		{
			Camera cam = Camera.main;
			BulletCamera bow = cam == null ? null : cam.GetComponent<BulletCamera>();
			if (bow == null)
			{
				Console.WriteLine("no bow here");
				return;
			}
			GameObject hit = Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && o.name == target && o.GetComponent<Collider>());
			if (target != "" && hit == null)
			{
				Console.WriteLine("no object " + target);
				return;
			}
			GameObject arrow = bow.lastArrow;
			bow.ShootArrow();
			if (target == "")
				return;
			if (bow.lastArrow == arrow)
				Console.WriteLine("no arrow was shot");
			else
			{
				// Where its flight would end.
				bow.lastArrow.transform.position = hit.transform.position;
				Engine.Trigger(bow.lastArrow, hit);
			}
		}
	}
}
