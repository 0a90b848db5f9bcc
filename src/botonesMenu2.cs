using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One script shared by many menu buttons; tag and name pick which branches run, so a button's tag
/// and name must match the checks below.
/// </summary>
public class botonesMenu2 : MonoBehaviour 
{
	public Image Musica;
	public Image Sonido;
	public GameObject datos;
	SaveLoads guardado;
	public Canvas canvasNiveles;
	public Canvas canvasOpciones;
	public Canvas canvasLoading;
	public Canvas canvasProfile;
	public Canvas canvasCreditos;
	public GameObject titulo;
	public GameObject twitter;
	public GameObject cartelPregunta;

	public bool abierto;
	public bool seleccionado;
	public AudioSource sonidoBoton;
	AsyncOperation async;
	public Image fondoNegro;

	public int dificultad;
	public int mundo;
	bool success;

	public botonesMenu facil;
	public botonesMenu medio;
	public botonesMenu dificil;

	public Text[] textos;
	public Text[] textosCredit;
	public Text[] textosOpcion;

	private Animator anim;

	private void Awake ()
	{
		if (gameObject.tag == "botonLevel") {
			anim = GetComponent <Animator>();
		}

		// Runs in Awake so guardado exists before any Start reads guardado.level.
		guardado = (SaveLoads)datos.GetComponent (typeof(SaveLoads));
		// Only the play button loads saved data and sets the music and sound icons, before other
		// buttons' Start reads the level array.
		if(gameObject.name == "botonJugar"){
			CargarMenu ();
		}
	}
	
	// Use this for initialization

	void Start ()
	{
		// Index 9 of the level array seeds the current world; level buttons overwrite it from
		// their name below.
		mundo = guardado.level[9];
		if(gameObject.name == "botonJugar"){
			StartCoroutine (encender());
		}

		if (gameObject.tag == "botonLevel") {
			// The first character of the name is a digit; subtracting 48 ('0') gives the world
			// index, so "2..." yields 2. It also indexes guardado.level, so it must stay in range.
			mundo = gameObject.name [0];
			mundo -= 48;

			// A level is open when this button's difficulty is at most the highest difficulty
			// saved for its world.
			if (dificultad <= guardado.level [mundo]) {
				abierto = true;
			}
		}

		if (gameObject.tag == "botonDificultad") {
			// The eleventh character of the name (index 10) holds the difficulty digit, turned
			// into 0-based by subtracting 48.
			dificultad = gameObject.name [10];
			dificultad -= 48;
		}
	}
	
	// Update is called once per frame

	void Update ()
	{
		if (gameObject.tag == "botonLevel") {
			anim.SetBool ("seleccionado", seleccionado);
			// The easy button's mundo holds the world chosen last, so only the matching level
			// button is highlighted.
			if (mundo == facil.mundo) {
				seleccionado = true;
			} else {
				seleccionado = false;
			}
		}

		if (gameObject.tag == "botonDificultad"  && canvasNiveles.enabled == true) {

			// Re-checked every frame while the level canvas shows, because the chosen world can
			// change without reloading.
			if (dificultad <= guardado.level [mundo]) {
				abierto = true;
			} else {
				abierto = false;
			}

			// Shown 1-based: world 0, difficulty 2 reads "1.3".
			textos [0].text = mundo+1 + "." + (dificultad+1);
		}
	}
	IEnumerator encender(){
		// Fades the black cover out in 0.1 alpha steps every 0.07 s, about 0.7 s from opaque.
		while(fondoNegro.color.a > 0 ){
			Color c = fondoNegro.color;
			c.a -= 0.1f;
			fondoNegro.color = c;
			yield return new WaitForSeconds(0.07f);
		}
	}

	public void PulsaJugarMenu ()//llamamos a la funcion cuando el boton se pulsa
	{
		canvasNiveles.enabled=true;		//canvasPrincipal lo tenemos que obtener a mano prq estos son scripts globales, @si queremos habria 1 para cada canvas
		titulo.SetActive (false);
		twitter.SetActive (false);
		transform.parent.GetComponent<Canvas>().enabled = false;
	}
	public void PulsaBackNiveles ()
	{
		canvasNiveles.enabled=false;
		titulo.SetActive (true);
		twitter.SetActive (true);
		transform.parent.GetComponent<Canvas>().enabled = true;
	}

	public void PulsaOpcionesMenu ()//llamamos a la funcion cuando el boton se pulsa
	{
		canvasOpciones.enabled=true;		//canvasPrincipal lo tenemos que obtener a mano prq estos son scripts globales, @si queremos habria 1 para cada canvas
		titulo.SetActive (false);
		transform.parent.GetComponent<Canvas>().enabled = false;
	}
	public void PulsaBackOpciones ()
	{
		// Saves music and sound choices when leaving options.
		guardado.Guardar ();
		titulo.SetActive (true);
		canvasOpciones.enabled=false;
		transform.parent.GetComponent<Canvas>().enabled = true;

	}

	public void PulsaCreditos ()
	{
		canvasOpciones.enabled=false;
		canvasCreditos.enabled=true;

	}

	public void PulsaBackCreditos ()
	{
		canvasOpciones.enabled=true;
		canvasCreditos.enabled=false;


	}

	public void PulsaSeleccionNivel ()//pulsarlo en modo seleccionado y lanzar los canvas dificultad
	{
		if (abierto) {
			// Stores the world on all three difficulty buttons; they read it when loading the
			// scene.
			facil.mundo = mundo;
			medio.mundo = mundo;
			dificil.mundo = mundo;
		} else {

		}
	}

	public void PulsaDificultad ()//pulsar y cargar dificultad.canvasdificultad como facil,medio,dificil, y mezclar por mundo
	{
		if (abierto) {
			StartCoroutine (LoadNewScene());
		} else {
		}
	}



	IEnumerator LoadNewScene (){//un delay antes de pasar de escena


		// Fades to black before showing the loading canvas, then waits one second.
		while(fondoNegro.color.a < 1 ){
			Color c = fondoNegro.color;
			c.a += 0.1f;
			fondoNegro.color = c;
			yield return new WaitForSeconds(0.07f);
		}
		canvasLoading.enabled = true;

		yield return new WaitForSeconds(1);


		// Difficulty is saved before the scene loads so the level scene can read it.
		guardado.dificultad = dificultad;
		guardado.Guardar();

		// Worlds 0 to 3 map to pantalla1 to pantalla4. Any world outside 0–3 leaves async unset.
		if (mundo == 0) {
			async = SceneManager.LoadSceneAsync ("pantalla1");
		} else if (mundo == 1) {
			async = SceneManager.LoadSceneAsync ("pantalla2");
		} else if (mundo == 2) {
			async = SceneManager.LoadSceneAsync ("pantalla3");
		} else if (mundo == 3) {
			async = SceneManager.LoadSceneAsync ("pantalla4");
		}



		while(!async.isDone){
			yield return null;
		}
	}




	public void PulsaMusicaMenu ()//para guardar los datos de sonido y musica con iamges y booleans
	{
		// The image is a cross-out mark: shown when the setting is off, hidden when on.
		if (guardado.musica) {
			Musica.GetComponent<Image>().enabled=true;
			guardado.musica = false;
		} else {
			Musica.GetComponent<Image>().enabled=false;
			guardado.musica = true;
		}
	}
	public void PulsaSonidoMenu () 
	{
		if (guardado.sonido) {

			Sonido.GetComponent<Image>().enabled=true;
			guardado.sonido = false;
		} else {

			Sonido.GetComponent<Image>().enabled=false;
			guardado.sonido = true;
		}
	}
	public void PulsaBorrarDatos ()
	{
		cartelPregunta.SetActive (true);
	}
	public void PulsaBorrarSi ()
	{
		guardado.BorrarDatos();
		cartelPregunta.SetActive (false);
	}
	public void PulsaBorrarNo ()
	{
		cartelPregunta.SetActive (false);
	}

	public void PulsaTwitterMenu ()
	{
		Application.OpenURL("https://studio.example/twitter");	
	}

	public void CargarMenu ()
	{
		guardado.Cargar ();

		// Same rule as the toggles: a hidden icon means the setting is on.
		if (guardado.musica) {
			Musica.GetComponent<Image>().enabled=false;
		} else {
			Musica.GetComponent<Image>().enabled=true;
		}
		if (guardado.sonido) {
			Sonido.GetComponent<Image>().enabled=false;
		} else {
			Sonido.GetComponent<Image>().enabled=true;
		}
	}
	public void PulsaPerfilMenu ()
	{
		if (Social.localUser.authenticated) {	//formula que usa google para saber si esta autenticado
			Social.ShowAchievementsUI();
		} else {
			Debug.Log("error conectando a google play");
		}
	}

	/// <summary>
	/// Sets each text to a placeholder and back to force a redraw; expects at least 4 entries in
	/// textos.
	/// </summary>
	IEnumerator textosJugar (){
		yield return new WaitForSeconds (0.01f);
		for(int a=0 ; a<4; a++){
			string tempo = textos[a].text;
			textos [a].text = "1";
			textos [a].text = tempo;
		}
	}

	/// <summary>
	/// Same redraw trick for the first 2 option texts.
	/// </summary>
	IEnumerator textosOpciones (){
		yield return new WaitForSeconds (0.01f);
		for(int a=0 ; a<2; a++){
			string tempo = textosOpcion[a].text;
			textosOpcion [a].text = "1";
			textosOpcion [a].text = tempo;
		}
	}

	/// <summary>
	/// Same redraw trick for the first 6 credit texts.
	/// </summary>
	IEnumerator textosCreditos (){
		yield return new WaitForSeconds (0.01f);
		for(int a=0 ; a<6; a++){
			string tempo = textosCredit[a].text;
			textosCredit [a].text = "1";
			textosCredit [a].text = tempo;
		}
	}
}
