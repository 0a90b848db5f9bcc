using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
public class nombreBosses : MonoBehaviour {
	public Text nombreBox;
	string nombreBoss;
	bool traducido;
	string systemLanguage;

	/// <summary>
	/// Only Spanish and English switch the language here; any other system language keeps whatever
	/// the manager already has.
	/// </summary>
	void Start() {
		// Se recoje en que idioma esta el script y se configura
		systemLanguage = Application.systemLanguage.ToString ();
		LanguageManager languageManager = LanguageManager.Instance;
		languageManager.OnChangeLanguage+=OnChangeLanguage;
		if (systemLanguage == "Spanish") {
			languageManager.ChangeLanguage("es");
		} else
		if (systemLanguage == "English") {
			languageManager.ChangeLanguage("en");
		}
	}

	void OnDestroy()
	{
		if(LanguageManager.HasInstance)
			LanguageManager.Instance.OnChangeLanguage-=OnChangeLanguage;
	}

	/// <summary>
	/// The boss key depends on the canvas name: CanvasBoss uses boss1, CanvasBoss2 boss4,
	/// CanvasBoss3 boss3, and any other name boss2.
	/// </summary>
	void OnChangeLanguage(LanguageManager thisLanguageManager)
	{
		// actualiza el texto en funcion del idioma
		if (gameObject.name == "CanvasBoss") {
			// Cambia el contenido del texto en el idioma en el que esta el script
			nombreBoss = thisLanguageManager.GetTextValue("SmartLocalization.boss1");
		} else if (gameObject.name == "CanvasBoss2") {
			nombreBoss = thisLanguageManager.GetTextValue("SmartLocalization.boss4");
		} else if (gameObject.name == "CanvasBoss3") {
			nombreBoss = thisLanguageManager.GetTextValue("SmartLocalization.boss3");
		} else {
			nombreBoss = thisLanguageManager.GetTextValue("SmartLocalization.boss2");
		}
	}
	void OnGUI() {
		// Si el nombre no esta vacio se actualiza a la variable
		if (nombreBoss != null) {
			nombreBox.text = nombreBoss;
		}
		// Shows the text box once, on the first OnGUI call.
		if (!traducido) {
			traducido=true;
			nombreBox.enabled = true;
		}
	}
}
