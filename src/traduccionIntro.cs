/*
 * Localizes the intro texts through SmartLocalization. Awake subscribes to the language-change
 * event of LanguageManager, then picks "es" when the system language is Spanish and "en"
 * otherwise. The handler caches the localized string for each key. OnGUI copies the cached strings
 * into whichever Text fields are assigned. OnDestroy unsubscribes, but only if a manager still
 * exists.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class traduccionIntro : MonoBehaviour {
	void Awake() {
		systemLanguage = Application.systemLanguage.ToString();
		LanguageManager languageManager = LanguageManager.Instance;
		// The handler is attached before ChangeLanguage is called, so a change event raised by
		// that call reaches it and fills the cache.
		languageManager.OnChangeLanguage += OnChangeLanguage;

		if(systemLanguage == "Spanish"){
			languageManager.ChangeLanguage ("es");
		} else {
			languageManager.ChangeLanguage ("en");
		}
	}

	void OnDestroy() {
		// HasInstance is checked first, so unsubscribing does not go through the Instance getter
		// when no manager exists.
		if(LanguageManager.HasInstance) {
			LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
		}
	}

	void OnChangeLanguage(LanguageManager thisLanguageManager) {
		intro1Text = thisLanguageManager.GetTextValue("SmartLocalization.intro0");
		intro2Text = thisLanguageManager.GetTextValue("SmartLocalization.intro1");
		intro3Text = thisLanguageManager.GetTextValue("SmartLocalization.intro2");
		intro4Text = thisLanguageManager.GetTextValue("SmartLocalization.intro3");
		intro5Text = thisLanguageManager.GetTextValue("SmartLocalization.intro4");
		intro6Text = thisLanguageManager.GetTextValue("SmartLocalization.intro5");
		// The keys are shifted: intro0Text takes key intro6, while intro1Text to intro6Text take
		// keys intro0 to intro5.
		intro0Text = thisLanguageManager.GetTextValue("SmartLocalization.intro6");
		omitirText = thisLanguageManager.GetTextValue("SmartLocalization.introOmitir");
	}

	private string intro0Text;
	private string intro1Text;
	private string intro2Text;
	private string intro3Text;
	private string intro4Text;
	private string intro5Text;
	private string intro6Text;
	private string omitirText;

	public Text intro0;
	public Text intro1;
	public Text intro2;
	public Text intro3;
	public Text intro4;
	public Text intro5;
	public Text intro6;
	public Text omitir;
	string systemLanguage;

	/// <summary>
	/// Runs on every GUI event and rewrites each assigned label. Unassigned fields are skipped, and
	/// labels receive null until the first language change fills the cache.
	/// </summary>
	void OnGUI() {

		if (intro0 != null){
			intro0.text = intro0Text;
		}	  
		if (intro1 != null){
			intro1.text = intro1Text;
		}	  
		if (intro2 != null){
			intro2.text = intro2Text;
		}	  
		if (intro3 != null){
			intro3.text = intro3Text;
		}	  
		if (intro4 != null){
			intro4.text = intro4Text;
		}	  
		if (intro5 != null){
			intro5.text = intro5Text;
		}	  
		if (intro6 != null){
			intro6.text = intro6Text;
		}	  
		if (omitir != null){
			omitir.text = omitirText;
		}


	}
}
