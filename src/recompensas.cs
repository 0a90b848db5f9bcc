/*
 * Handles rewarded-video gold and interstitial ads through a singleton that survives scene loads.
 * Start gets SaveLoads from the HUDMenu object, sets Instance, works out the reward amount and
 * restores the time of the last reward. In the menu scene, Update shows a cover with the minutes
 * left until 30 minutes have passed. A rewarded video that plays to the end adds the gold, records
 * a new time and saves.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class recompensas : MonoBehaviour {

	public static recompensas Instance { get; set;}
	public GoogleMobileAds.Api.InterstitialAd interstitial;
	public GoogleMobileAds.Api.AdRequest request;
	public bool banner;

	SaveLoads guardado;
	public GameObject cartelRewarded;
	public GameObject cartelRewarded2;
	int dineroGanado;
	public Text textoOro;
	public Text textoOro2;
	public Text textoOro3;

	private System.DateTime hora1;
	private System.DateTime hora2;
	int min;
	int min2;
	double minutosPasados;
	public Text textoTiempo;
	public GameObject tapaderaReward;

	// Use this for initialization
	void Start () {

		guardado = (SaveLoads) GameObject.Find("HUDMenu").GetComponent(typeof(SaveLoads));

		Instance = this; 
		DontDestroyOnLoad(this.gameObject);

		// The reward is exp divided by 40, with a floor of 30. For example, exp 2000 gives 50,
		// while exp 800 gives 20, which is raised to 30.
		dineroGanado = Mathf.Max(guardado.exp/40,30);
		textoOro2.text = dineroGanado.ToString();

		laHora ();
	}

	public void CargarBanners (){
	}



	#region AdMob3

	public void HandleOnAdClosed(object sender, EventArgs args)
	{
		interstitial.Destroy();
	}


	public void createAdRequest( ){

		string adUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

		// Initialize an InterstitialAd.
		interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);
		// Register for ad events.
		interstitial.OnAdClosed += HandleOnAdClosed;

		// Create an empty ad request.
		request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}

	#endregion

	public void Update ()
	{
		// The elapsed minutes are truncated. For example, 12.9 minutes since hora1 becomes 12 and
		// shows 18; at 30 or more the cover hides.
		if (SceneManager.GetActiveScene ().name == "menu") {
			hora2 = System.DateTime.Now;
			minutosPasados = (hora2 - hora1).TotalMinutes;
			min = (int)minutosPasados;
			if (min < 30) {
				tapaderaReward.SetActive (true);
				min2 = 30 - min;
				textoTiempo.text = min2.ToString ();
			} else {
				tapaderaReward.SetActive (false);
			}
		}
	}
		
	void laHora(){
		// A saved time later than this threshold counts as a real earlier reward. Otherwise a
		// fixed time far in the past is used, so more than 30 minutes have passed and the cover
		// starts hidden.
		if (guardado.horaReward > new System.DateTime(2010, 1, 1, 11, 0, 0)) {
			hora1 = guardado.horaReward;
		} else {
			hora1 = new System.DateTime(2017, 1, 1, 1, 1, 1);
		}
	}

	public void mostrarInter ()
	{
		// interstitial is only created in createAdRequest and is destroyed in HandleOnAdClosed, so
		// a request must be made before each showing.
		if (interstitial.IsLoaded()) {
			banner = true;
			interstitial.Show();
		}
	}

	public void mostrarInfoRecompensa ()
	{
		textoOro.text = "<color=#ffff00>"+dineroGanado+"</color>";

		cartelRewarded.SetActive (true);
	}


	public void mostrarRecompensa ()
	{
		cartelRewarded.SetActive (false);
		mostrarRecompensa2 ();
	}

	public void mostrarRecompensaNo ()
	{
		cartelRewarded.SetActive (false);
	}

	void mostrarRecompensa2 ()
	{
		if (Advertisement.IsReady()) {
			Advertisement.Show("rewardedVideo",new ShowOptions(){
				resultCallback = HandleAdResult});
		}
	}
		
	/// <summary>
	/// Only a finished video pays out. Skipped and failed results are only logged.
	/// </summary>
	void HandleAdResult(ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			alTerminarRecompensa2 ();
			break;
		case ShowResult.Skipped:
			Debug.Log("se ha pasado el video");
			break;
		case ShowResult.Failed:
			Debug.Log("sin conexion a internet");
			break;
		}
	}


	void alTerminarRecompensa2 (){
		// Copying the new time into hora1 restarts the 30-minute wait in Update at once. Guardar
		// is called after both the time and the gold change.
		guardado.horaReward = System.DateTime.Now;
		hora1 = guardado.horaReward;
		guardado.dinero += dineroGanado;
		guardado.Guardar();

		cartelRewarded2.SetActive (true);

		textoOro3.text = "<color=#ffff00>"+dineroGanado+"</color>"; 

		// This needs an object named OroActual1 in the active scene to display the updated gold.
		Text textoOroActual = GameObject.Find ("OroActual1").GetComponent <Text> ();
		textoOroActual.text = guardado.dinero.ToString();
	}

	public void terminarRecompensa (){
		cartelRewarded2.SetActive (false);
	}
}
