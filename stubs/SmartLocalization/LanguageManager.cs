// Stand-in for the SmartLocalization asset: a small LanguageManager reading the game's language
// files (src/Localization/<code>.txt, key=value lines, built into the game).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace SmartLocalization {
	public class LanguageManager {
		public static LanguageManager Instance { get; } = new LanguageManager();
		Dictionary<string, string> texts = new Dictionary<string, string>();

		static Stream File(string code) {
			return Assembly.GetExecutingAssembly().GetManifestResourceStream("Language." + code);
		}

		public string GetSupportedSystemLanguageCode() { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName; }
		public bool IsLanguageSupported(string code) { return File(code) != null; }
		public void ChangeLanguage(string code) {
			using (var reader = new StreamReader(File(code)))
				texts = reader.ReadToEnd().Split('\n').Where(l => l.Contains('='))
					.ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1).TrimEnd('\r'));
		}
		public string GetTextValue(string key) { return texts.TryGetValue(key, out string text) ? text : null; }
	}
}
