// Stand-in for the SmartLocalization plug-in's LanguageManager: texts by key for the current
// language, read from Resources/Localization/Language.<code>.txt ("key=value" lines).
using System;
using System.Collections.Generic;
using System.IO;

namespace SmartLocalization
{
	public class LanguageManager
	{
		static LanguageManager instance;
		Dictionary<string, string> texts = new Dictionary<string, string>();

		public static LanguageManager Instance
		{
			get
			{
				if (instance == null) {
					instance = new LanguageManager();
					instance.ChangeLanguage("en");
				}
				return instance;
			}
		}

		// An unknown key answers the key itself.
		public string GetTextValue(string key)
		{
			string value;
			return texts.TryGetValue(key, out value) ? value : key;
		}

		// A code with no language file keeps the current language.
		public void ChangeLanguage(string code)
		{
			string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", "Language." + code + ".txt");
			if (!File.Exists(path))
				return;
			texts.Clear();
			foreach (string line in File.ReadAllLines(path)) {
				int eq = line.IndexOf('=');
				if (eq > 0)
					texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1);
			}
		}
	}
}
