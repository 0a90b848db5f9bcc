/*
 * Sets up Google Play Games and waits for sign-in. Awake removes any earlier object tagged Google,
 * takes that tag itself, and activates the platform. Start then runs tiempo, which starts sign-in
 * and checks the result. If the user is not signed in, tiempo2 checks again every second. Once
 * signed in, the profile button and text turn opaque white and comprasApp begins calculating
 * prices.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.UI;
using System.Collections;

public class googlePlay2 : MonoBehaviour {

	public GameObject botonPerfil;
	public GameObject textoPerfil;
	public bool autentificado;
	GameObject buscado;

	private void Awake ()
	{
		buscado = GameObject.FindGameObjectWithTag("Google");
		if (buscado != null) {
			Destroy (buscado);
		}
		// The tag is set only after the search, so the object never finds and destroys itself.
		gameObject.tag = "Google";
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
	}

	// Use this for initialization
	void Start () {
		StartCoroutine (tiempo());
	}

	public IEnumerator tiempo(){
		Social.localUser.Authenticate ((bool success) => {

		});

		// The Authenticate callback is empty, so this check runs straight after the call instead
		// of on its result. If the user is not signed in yet, polling moves to tiempo2.
		if (Social.localUser.authenticated && autentificado == false) {
			botonPerfil.GetComponent<Image>().color=new Color(1,1,1,1);
			textoPerfil.GetComponent<Text>().color=new Color(1,1,1,1);
			StartCoroutine (comprasApp.Instance.CalculatePrices ());
			autentificado = true;
		} else if(!Social.localUser.authenticated && autentificado==false){
			yield return new WaitForSeconds (1f);
			StartCoroutine (tiempo2());
		}
	}


	/// <summary>
	/// Retries every second by starting a new copy of itself. Setting autentificado to true ends
	/// the chain.
	/// </summary>
	public IEnumerator tiempo2(){
		if (Social.localUser.authenticated && autentificado == false) {
			botonPerfil.GetComponent<Image>().color=new Color(1,1,1,1);
			textoPerfil.GetComponent<Text>().color=new Color(1,1,1,1);
			StartCoroutine (comprasApp.Instance.CalculatePrices ());
			autentificado = true;
		} else if(!Social.localUser.authenticated && autentificado==false){
			yield return new WaitForSeconds (1f);
			StartCoroutine (tiempo2());
		}
	}
		

	public void mostrarRecompensa2 ()
	{
		recompensas.Instance.mostrarRecompensa ();
	}



}
