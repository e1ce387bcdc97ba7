// Base class: each test starts from empty prefs in a temp file and a freshly booted host (MenuScene).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ArcheryHost;
using UnityEngine;
using UnityEngine.UI;

namespace Archery.Tests
{
	public abstract class HostTest : IDisposable
	{
		// What the scripts and stand-ins logged since the test began.
		protected readonly List<string> log = new List<string>();
		readonly Action<string> oldLog = Engine.Log;
		readonly string dir;

		protected HostTest()
		{
			Engine.Log = s => log.Add(s);
			dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "archery-test-" + Guid.NewGuid().ToString("N"))).FullName;
			Environment.SetEnvironmentVariable("ARCHERY_PREFS", Path.Combine(dir, "prefs.txt"));
			PlayerPrefs.Reload();
			Engine.Reset();
			PlayerPrefs.DeleteAll();
			GoogleIAB.SetPaidForTests(false);
			Host.Boot();
		}

		public void Dispose()
		{
			Engine.Log = oldLog;
			Directory.Delete(dir, true);
		}

		protected static void Run(float seconds)
		{
			Engine.Run(seconds);
		}

		// Taps as a person would: only an on-screen, interactable button (then one frame runs).
		protected static void Tap(string name)
		{
			if (!Host.Buttons().Any(b => b.name == name))
				throw new InvalidOperationException("no button " + name + " on screen");
			Host.Execute("tap " + name);
		}

		// On screen: an active, tappable button or an enabled text of that name within 1000 of the centre.
		protected static bool Shown(string name)
		{
			return Host.Buttons().Any(b => b.name == name) || Host.Texts().Any(t => t.name == name);
		}

		protected static string TextOf(string name)
		{
			Text t = Engine.Objects.Where(o => o.activeInHierarchy && o.name == name).Select(o => o.GetComponent<Text>()).FirstOrDefault(x => x != null);
			return t == null ? null : t.text;
		}
	}
}
