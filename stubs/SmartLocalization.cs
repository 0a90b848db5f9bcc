// Stand-in for the Smart Localization plug-in's LanguageManager (namespace SmartLocalization): one
// manager for the whole run; ChangeLanguage reads lang/<code>.txt beside the program, one
// "key=text" a line (lines without "=" are ignored), and raises OnChangeLanguage.
using System.Collections.Generic;
using System.IO;

namespace SmartLocalization
{
	public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguageManager);

	public class LanguageManager
	{
		static LanguageManager instancia;
		readonly Dictionary<string, string> textos = new Dictionary<string, string>();

		public event ChangeLanguageEventHandler OnChangeLanguage;

		public static LanguageManager Instance
		{
			get
			{
				if (instancia == null)
				{
					// Made with the device's language loaded, as the plug-in loads its default one.
					instancia = new LanguageManager();
					instancia.ChangeLanguage(UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Spanish ? "es" : "en");
				}
				return instancia;
			}
		}

		public static bool HasInstance { get { return instancia != null; } }

		public void ChangeLanguage(string languageCode)
		{
			textos.Clear();
			foreach (string linea in File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "lang", languageCode + ".txt")))
			{
				int igual = linea.IndexOf('=');
				if (igual > 0) textos[linea.Substring(0, igual)] = linea.Substring(igual + 1);
			}
			if (OnChangeLanguage != null) OnChangeLanguage(this);
		}

		// The text of that key in the current language; null for an unknown key.
		public string GetTextValue(string key)
		{
			return textos.TryGetValue(key, out string texto) ? texto : null;
		}
	}
}
