// Replacement for the SmartLocalization package (SmartLocalization.LanguageManager): reads the game's
// language files (src/Resources/Languages/<code>.txt, one key=value a line) and answers with the
// current language's text for a key. Starts on en-GB.
using System;
using System.Collections.Generic;
using System.IO;

namespace SmartLocalization
{
	public class LanguageManager
	{
		static LanguageManager instance;
		readonly Dictionary<string, string> texts = new Dictionary<string, string>();
		string language;

		public static LanguageManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new LanguageManager();
					instance.ChangeLanguage("en-GB");
				}
				return instance;
			}
		}

		public void ChangeLanguage(string languageCode)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Languages", languageCode + ".txt");
			if (!File.Exists(file))
			{
				Console.WriteLine("LanguageManager: no language file for " + languageCode);
				return;
			}
			texts.Clear();
			foreach (string line in File.ReadAllLines(file))
			{
				int split = line.IndexOf('=');
				if (split > 0)
					texts[line.Substring(0, split)] = line.Substring(split + 1);
			}
			language = languageCode;
		}

		/// <summary>The text for the key in the current language, or null when the key is missing.</summary>
		public string GetTextValue(string key)
		{
			string value;
			return texts.TryGetValue(key, out value) ? value : null;
		}
	}
}
