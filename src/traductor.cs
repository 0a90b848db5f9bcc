/*
 * Chooses the localization language from the device's system language, using Spanish for Spanish
 * systems and English for all others, and caches translated strings whenever the language manager
 * reports a change. Awake subscribes before it switches language, so a change event raised by that
 * switch reaches OnChangeLanguage. OnGUI copies the cached strings into whichever Text fields are
 * assigned on every GUI pass. CambiarCredits and CambiarConsejo update their labels only when
 * something else calls them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using SmartLocalization;
using UnityEngine.UI;

public class traductor : MonoBehaviour {
    /// <summary>
    /// Cached translations filled by OnChangeLanguage. They hold null until the first change event
    /// arrives, so any label written before then receives null.
    /// </summary>
    private string PlayText;
    private string SettingsText;
    private string ProfileText;
    private string ShopText;
    private string SkillsText;
    private string MenuText;
    private string CreditsText;
    private string DeleteText;
    private string Reliq1Text;
    private string sureText;
    private string dificText;
    private string oroText;
    private string destinoText;
    private string publiText;
    private string gratisText;
    private string videoText;
    private string consejo0Text;
    private string consejo1Text;
    private string consejo2Text;
    private string consejo3Text;
    private string consejo4Text;
    private string consejo5Text;
    private string consejo6Text;
    private string valoraText;
    private string proximamanteText;

    /// <summary>
    /// Text targets assigned in the scene. The null checks below skip any that are left unassigned,
    /// so one script can serve scenes that show only some of them.
    /// </summary>
    public Text proximamente;
    public Text valora;

    public Text consejo0;

    public Text video;

    public Text gratis;

    public Text publi;

    public Text jugar;
    public Text opciones;
    public Text perfil;
    public Text tienda;
    public Text skills;
    public Text menu;
    public Text creditos;

    public Text borrar;
    public Text skill1;
    public Text sure;
    public Text dific;
    public Text oro;
    public Text destino;

    private string systemLanguage;


    void Awake () {
        // The enum name is compared as a string. For example, SystemLanguage.Spanish gives
        // "Spanish" and selects "es", and every other value falls back to "en".
        systemLanguage = Application.systemLanguage.ToString();
        LanguageManager thisLanguageManager = LanguageManager.Instance;
        // Subscribing before ChangeLanguage lets the change made just below reach the handler. If
        // these were swapped, that first event would be missed.
        thisLanguageManager.OnChangeLanguage += OnChangeLanguage;
        if(systemLanguage == "Spanish"){
            thisLanguageManager.ChangeLanguage("es");
        }else{
            thisLanguageManager.ChangeLanguage("en");
        }

    }

    private void OnDestroy()
	{
		// HasInstance is checked so teardown does not go through Instance when no manager exists.
		if(LanguageManager.HasInstance)
		{
			LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
		}
	}

	/// <summary>
	/// Stores the string for each key from the manager passed in, without touching any Text. Labels
	/// change only on the next OnGUI pass or the next call to CambiarCredits or CambiarConsejo.
	/// </summary>
	private void OnChangeLanguage(LanguageManager thisLanguageManager)
	{

        PlayText = thisLanguageManager.GetTextValue("SmartLocalization.Play");

        SettingsText = thisLanguageManager.GetTextValue("SmartLocalization.Settings");

        ProfileText = thisLanguageManager.GetTextValue("SmartLocalization.Profile");

        ShopText = thisLanguageManager.GetTextValue("SmartLocalization.Shop");

        SkillsText = thisLanguageManager.GetTextValue("SmartLocalization.Skills");

        MenuText = thisLanguageManager.GetTextValue("SmartLocalization.Menu");

        CreditsText = thisLanguageManager.GetTextValue("SmartLocalization.credits");

        DeleteText = thisLanguageManager.GetTextValue("SmartLocalization.delete");

        sureText = thisLanguageManager.GetTextValue("SmartLocalization.youSure3");

        dificText = thisLanguageManager.GetTextValue("SmartLocalization.dific");

        oroText = thisLanguageManager.GetTextValue("SmartLocalization.yourGold");

        destinoText = thisLanguageManager.GetTextValue("SmartLocalization.destino");

		publiText = thisLanguageManager.GetTextValue("SmartLocalization.publi");

		videoText = thisLanguageManager.GetTextValue("SmartLocalization.videoReward");

        gratisText = thisLanguageManager.GetTextValue("SmartLocalization.videoGratis");

        consejo0Text = thisLanguageManager.GetTextValue("SmartLocalization.consejo0");

        consejo1Text = thisLanguageManager.GetTextValue("SmartLocalization.consejo1");

        consejo2Text = thisLanguageManager.GetTextValue("SmartLocalization.consejo2");

        consejo3Text = thisLanguageManager.GetTextValue("SmartLocalization.consejo3");

        consejo4Text = thisLanguageManager.GetTextValue("SmartLocalization.consejo4");

        consejo5Text = thisLanguageManager.GetTextValue("SmartLocalization.consejo5");

        consejo6Text = thisLanguageManager.GetTextValue("SmartLocalization.consejo6");

		proximamanteText = thisLanguageManager.GetTextValue("SmartLocalization.comingsoon");

		valoraText = thisLanguageManager.GetTextValue("SmartLocalization.rate");

	}

    /// <summary>
    /// Sets the credits, delete and confirmation labels once from the cache. They won't follow a
    /// later language change until this is called again.
    /// </summary>
    public void CambiarCredits(){

        if(creditos != null){
            creditos.text = CreditsText;
        }

        if(borrar != null){
            borrar.text = DeleteText;
        }

        if(sure != null){
            sure.text = sureText;
        }
    }

    public void CambiarConsejo(){

        // The int overload of Random.Range excludes its upper bound, so number runs from 0 to 6,
        // one value per cached tip. A value of 6 lands in the final else.
        int number =  Random.Range(0,7);

        if(number == 0){
            if(consejo0 != null){
                consejo0.text = consejo0Text;
            }
        }else if(number == 1){
            if(consejo0 != null){
                consejo0.text = consejo1Text;
            }
        }else if(number == 2){
            if(consejo0 != null){
                consejo0.text = consejo2Text;
            }
        }else if(number == 3){
            if(consejo0 != null){
                consejo0.text = consejo3Text;
            }
        }else if(number == 4){
             if(consejo0 != null){
                consejo0.text = consejo4Text;
            }
        }else if(number == 5){
             if(consejo0 != null){
                consejo0.text = consejo5Text;
            }
        }else{
             if(consejo0 != null){
                consejo0.text = consejo6Text;
            }
        }
    }

    /// <summary>
    /// OnGUI can run several times per frame, so these labels are rewritten again and again and
    /// follow a language change without any extra call.
    /// </summary>
    void OnGUI () {
       if(jugar != null){
               jugar.text = PlayText;
          }

          if(opciones != null){
               opciones.text = SettingsText;
          }

          if(perfil != null){
               perfil.text = ProfileText;
          }

          if(tienda != null){
               tienda.text = ShopText;
          }

          if(skills != null){
               skills.text = SkillsText;
          }

          if(menu != null){
               menu.text = MenuText;
          }

          if(oro != null){
              oro.text = oroText;
          }

          if(dific != null){
              dific.text = dificText;
          }

          if(destino != null){
              destino.text = destinoText;
          }

		  // The same null-guarded copy repeats for the ad, free-video and reward labels, each of
		  // which may be absent in a given scene.
		  if(publi != null)
		  {
		      publi.text = publiText;
		  }

		  if (gratis != null)
		  {
		      gratis.text = gratisText;
		  }

          if(video != null)
          {
              video.text = videoText;
          }

		// The coming-soon and rate labels are also refreshed every pass, using the strings read
		// for the comingsoon and rate keys.
		if(proximamente != null)
		{
            proximamente.text = proximamanteText;
		}

		if(valora != null)
		{
			valora.text = valoraText;
		}
    }
}
