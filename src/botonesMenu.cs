/*
 * Drives the main menu, where one script sits on several buttons and acts according to its name
 * and tag: botonJugar loads saved settings and fades in, botonLevel buttons pick an island, and
 * botonDificultad buttons start a level. Screens change by sliding the camera in fixed steps, and
 * CoMover allows only one slide at a time. An island button writes its mundo into the three
 * difficulty buttons (facil, medio, dificil), which raise their panel and, when unlocked, fade out
 * and load the matching pantalla scene asynchronously. Other buttons toggle music and sound, erase
 * save data, open external pages, show achievements and forward gold purchases.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class botonesMenu : MonoBehaviour {	//si la tag del boton es boton entonces es un boton del menu

	public Image Musica;
	public Image Sonido;
	public GameObject datos;
	/// <summary>
	/// Resolved from datos in Awake, so it is available to every Start method.
	/// </summary>
	SaveLoads guardado;
	public Canvas canvasLoading;
	public Canvas canvasNiveles;
	public GameObject twitter, cartelPregunta;
	public bool abierto, seleccionado, visible, ads;
	public AudioSource sonidoBoton;
	public AudioSource sonidoNoBoton;
	public AudioSource Musicawav;
	AsyncOperation async;
	public Image fondoNegro;
	/// <summary>
	/// mundo is -1 until an island is chosen, and difficulty buttons skip their Update work while
	/// it stays -1.
	/// </summary>
	public int dificultad, mundo; //en este caso es la isla/mundo
	public GameObject camara, dificultades;
	public botonesMenu facil, medio, dificil;
	public Text[] textos;
	public Text oroActual;
	public Sprite imagenSelec, imagenAbierto, imagenCerrado;
	/// <summary>
	/// Holds the open or closed sprite chosen in Start, restored whenever this island is not the
	/// selected one.
	/// </summary>
	Sprite temporalSprite;
	public GameObject[] estrella;
	public GameObject imagenNew;
	public traductor scriptTraductor;
	/// <summary>
	/// CoMover holds the running camera slide; while it is null, a new slide may start.
	/// </summary>
	Coroutine CoMover, CoMover2;
	public RectTransform nave;
	/// <summary>
	/// Set by the first accepted difficulty press, so later presses cannot start a second load.
	/// </summary>
	private bool cargando;
	// Use this for initialization

	void Awake(){
		guardado = datos.GetComponent (typeof(SaveLoads)) as SaveLoads;
		// Awake runs before any Start in the scene, so island buttons read loaded progress in
		// their own Start.
		if (this.name == "botonJugar") {
			CargarMenu ();
		}
	}

	void Start () {
		mundo = -1;
		if (this.name == "botonJugar") {
			oroActual.text = guardado.dinero.ToString();
			StartCoroutine (encender ());
		}
		if (this.tag == "botonLevel") { //si el boton es de seleccion de nivel
			// The first character of the name is the island digit, e.g. '2' minus 48 gives island
			// 2.
			mundo = this.name [0];
			mundo -= 48; //48 es el primer caracter, en este caso '0'
			// An island opens when this button's dificultad, set in the inspector for island
			// buttons, is at most the saved level for that island.
			if (dificultad <= guardado.level [mundo]) { //si dificultad es menor que el nivel actual
				abierto = true;
				this.GetComponent<Image> ().sprite = imagenAbierto;
				// One star is shown per level reached: level 2 shows stars 0 and 1, and level 3 or
				// more shows all three.
				for (int i = 0; i < 3; i++) {
					if (i + 1 <= guardado.level [mundo]) {
						estrella [i].GetComponent<Image> ().enabled = true;
					}
				}
			} else {
				this.GetComponent<Image> ().sprite = imagenCerrado;
			}
			temporalSprite = this.GetComponent<Image> ().sprite;
		}
		if (this.tag == "botonDificultad") {
			// The eleventh character of the name is the difficulty digit, e.g. '1' minus 48 gives
			// 1.
			dificultad = this.name [10]; // coje el caracter 10 del nombre y lo convierte en numero
			dificultad -= 48; //48 es el primer caracter, en este caso '0'
		}
	}

	void Update () {
		if (this.tag == "botonLevel") {
			// An island is highlighted when it matches the island stored on facil, which is the
			// one chosen last.
			if(mundo == facil.mundo){
				seleccionado = true;
				this.GetComponent<Image> ().sprite = imagenSelec;
			}else{
				seleccionado = false;
				this.GetComponent<Image> ().sprite = temporalSprite;
			}
			// The new badge shows while saved progress is ahead of the played record and still
			// below 3.
			if (guardado.level [mundo] > guardado.levelJugado [mundo] && guardado.level [mundo] < 3) {
				imagenNew.SetActive (true);
			}else{
				imagenNew.SetActive (false);
			}
		}
		if (this.tag == "botonDificultad" && mundo!=-1) {
			if (dificultad <= guardado.level [mundo]){ //si dificultad es menor o igual que el nivel actual
				abierto = true;
			}else{
				abierto = false;
			}
			// The label is one-based, so island 1 with difficulty 0 displays as 2.1.
			textos[0].text = (mundo+1)+"."+(dificultad+1); //nivel
		}
	}

	IEnumerator moverArriba(){
		int movim = 0;
		while (movim < 15) {
			// Fifteen steps of 100 units move the camera 1500 units, and moverAbajo moves it back
			// exactly.
			camara.transform.position = new Vector3 (camara.transform.position.x, camara.transform.position.y + 100, camara.transform.position.z);
			yield return new WaitForSeconds (.01f);
			movim ++;
		}
		// Clearing the handle at the end allows the next slide request to start.
		if (CoMover != null) {
			CoMover = null;
		}
	}
	IEnumerator moverAbajo(){
		int movim = 0;
		while (movim < 15) {
			camara.transform.position = new Vector3 (camara.transform.position.x, camara.transform.position.y - 100, camara.transform.position.z);
			yield return new WaitForSeconds (.01f);
			movim ++;
		}
		if (CoMover != null) {
			CoMover = null;
		}
	}
	IEnumerator moverIzquierda(){
		int movim = 0;
		// Thirteen steps of 200 units move the camera 2600 units sideways, which moverDerecha
		// undoes.
		while (movim < 13) {
			camara.transform.position = new Vector3 (camara.transform.position.x - 200, camara.transform.position.y, camara.transform.position.z);
			yield return new WaitForSeconds (.01f);
			movim ++;
		}
		if (CoMover != null) {
			CoMover = null;
		}
	}
	IEnumerator moverDerecha(){
		int movim = 0;
		while (movim < 13) {
			camara.transform.position = new Vector3 (camara.transform.position.x + 200, camara.transform.position.y, camara.transform.position.z);
			yield return new WaitForSeconds (.01f);
			movim ++;
		}
		if (CoMover != null) {
			CoMover = null;
		}
	}

	IEnumerator apareceDificultades(){
		facil.visible = true;
		medio.visible = true;
		dificil.visible = true;
		int movim = 0;
		while (movim < 15) {
			// Raises the panel 27 units fifteen times, 405 in total, which matches the single drop
			// in ocultaDificultades.
			dificultades.transform.position = new Vector3 (dificultades.transform.position.x, dificultades.transform.position.y + 27, dificultades.transform.position.z);
			yield return new WaitForSeconds (.01f);
			movim ++;
		}
	}
	IEnumerator ocultaDificultades(){
		facil.visible = false;
		medio.visible = false;
		dificil.visible = false;
		dificultades.transform.position = new Vector3 (dificultades.transform.position.x, dificultades.transform.position.y - 405, dificultades.transform.position.z);
		yield return new WaitForSeconds (.01f);
	}
	IEnumerator encender(){
		while(fondoNegro.color.a>0){
			Color nuevoColor = fondoNegro.color;
			nuevoColor.a -= 0.1f;
			fondoNegro.color = nuevoColor;
			yield return new WaitForSeconds (.07f);
		}
		// The overlay is switched off once it is clear, and later fades switch it on again first.
		fondoNegro.enabled = false;
	}
	
	public void PulsaJugarMenu () {
		// Until the tutorial is done, the play button fades into the tutorial scene; otherwise,
		// and for any other button, it slides up to level selection.
		if (!guardado.tutorial && this.name == "botonJugar") { //si el tutorial no esta completo  
			StartCoroutine (iniciarTuto ());
		} else {
			if (CoMover == null) {
				CoMover = StartCoroutine (moverArriba ());
			}
		}
		SonidoBoton (1);
	}
	IEnumerator iniciarTuto(){
		fondoNegro.enabled = true;
		while(fondoNegro.color.a<1){
			Color nuevoColor = fondoNegro.color;
			nuevoColor.a += 0.1f;
			fondoNegro.color = nuevoColor;
			// Music volume drops by 0.1 with each alpha step, so the sound fades along with the
			// screen.
			Musicawav.volume -= 0.1f;
			yield return new WaitForSeconds (.07f);
		}
		SceneManager.LoadScene ("tutorial");
	}

	public void PulsaBackNiveles () {
		if (CoMover == null) {
			CoMover = StartCoroutine (moverAbajo ());
		}
		// The difficulty panel is lowered only if it is up, which keeps its position in step with
		// the raise.
		if (facil.visible) {
			StartCoroutine(ocultaDificultades());
		}
		SonidoBoton (1);
	}

	public void PulsaTiendaMenu () {
		SonidoBoton (1);
		if (CoMover == null) {
			CoMover = StartCoroutine (moverIzquierda ());
		}
	}

	public void PulsaBackTienda () {
		SonidoBoton (1);
		if (CoMover == null) {
			CoMover = StartCoroutine (moverDerecha ());
		}
	}

	public void PulsaOpcionesMenu () {
		SonidoBoton (1);
		scriptTraductor.CambiarCredits ();
		if (CoMover == null) {
			CoMover = StartCoroutine (moverDerecha ());
		}
	}

	public void PulsaBackOpciones () {
		SonidoBoton (1);
		guardado.Guardar ();
		if (CoMover == null) {
			CoMover = StartCoroutine (moverIzquierda ());
		}
	}

	public void PulsaCreditos () {
		SonidoBoton (1);
		if (CoMover == null) {
			CoMover = StartCoroutine (moverDerecha ());
		}
	}
	
	public void PulsaBackCreditos () {
		SonidoBoton (1);
		if (CoMover == null) {
			CoMover = StartCoroutine (moverIzquierda ());
		}
	}
	
	public void PulsaSeleccionNivel () {
		if (abierto) {
			SonidoBoton (1);
			facil.mundo = mundo;
			medio.mundo = mundo;
			dificil.mundo = mundo;
			// The panel rises only once; choosing another island only retargets the difficulty
			// buttons.
			if(!facil.visible){
				StartCoroutine (apareceDificultades ());
			}
		} else {
			SonidoBoton (2);
		}
	}

	public void PulsaDificultad () {
		// Closed difficulties and repeated presses play the rejection sound instead.
		if (abierto && !cargando) {
			cargando = true;
			SonidoBoton (1);
			StartCoroutine (LoadNewScene ());
		} else {
			SonidoBoton (2);
		}
	}

	public void Pulsa50Oro()
	{
		comprasApp.Instance.Buy50Gold ();
	}

	public void Pulsa100Oro()
	{
		comprasApp.Instance.Buy100Gold ();
	}

	public void Pulsa200Oro()
	{
		comprasApp.Instance.Buy200Gold ();
	}

	IEnumerator LoadNewScene() {
		fondoNegro.enabled = true;
		while(fondoNegro.color.a<1){
			Color nuevoColor = fondoNegro.color;
			nuevoColor.a += 0.1f;
			fondoNegro.color = nuevoColor;
			Musicawav.volume -= 0.1f;
			yield return new WaitForSeconds (.07f);
		}
		Musicawav.Stop ();
		canvasNiveles.enabled = false;
		canvasLoading.enabled = true;
		fondoNegro.enabled = false;
		scriptTraductor.CambiarConsejo ();
		yield return new WaitForSeconds (3);
		// Difficulty is stored and saved after the three-second loading screen and before the
		// scene load begins.
		guardado.dificultad = dificultad;
		guardado.Guardar ();
		// Islands 0 to 3 map to pantalla1 to pantalla4, and async is assigned only for these
		// values.
		if (mundo == 0) {
			async = SceneManager.LoadSceneAsync ("pantalla1");
		} else if (mundo == 1) {
			async = SceneManager.LoadSceneAsync ("pantalla2");
		} else if (mundo == 2) {
			async = SceneManager.LoadSceneAsync ("pantalla3");
		} else if (mundo == 3) {
			async = SceneManager.LoadSceneAsync ("pantalla4");
		}
		// Yields each frame until the asynchronous load completes.
		while (!async.isDone) {
			yield return null;
		}
	}

	public void PulsaMusicaMenu(){
		if(guardado.musica){
			Musicawav.Stop ();
			Musica.GetComponent<Image> ().enabled = true;
			guardado.musica = false;
		}else{
			Musicawav.Play ();
			Musica.GetComponent<Image> ().enabled = false;
			guardado.musica = true;
		}
	}

	public void PulsaSonidoMenu(){
		if(guardado.sonido){
			Sonido.GetComponent<Image>().enabled = true;
			guardado.sonido = false;
		}else{
			Sonido.GetComponent<Image> ().enabled = false;
			guardado.sonido = true;
		}
	}

	public void PulsaBorrarDatos(){
		SonidoBoton (1);
		cartelPregunta.SetActive (true);
	}
	public void PulsaBorrarSi(){
		SonidoBoton (1);
		// When entry 9 of level is 1, it survives the erase: the data is wiped and reloaded, the
		// entry is set back to 1, and everything is saved again.
		if (guardado.level [9] == 1) {
			guardado.BorrarDatos ();
			guardado.Cargar ();
			guardado.level [9] = 1;
			guardado.Guardar ();
		} else {
			guardado.BorrarDatos (); 
		}
		cartelPregunta.SetActive (false);
		// Reloading the menu scene makes every button reread the erased data.
		async = SceneManager.LoadSceneAsync ("menu");
	}
	public void PulsaBorrarNo(){
		SonidoBoton (1);
		cartelPregunta.SetActive (false);
	}

	public void PulsaTwitterMenu(){
		Application.OpenURL("https://twitter.com/Example_Studio");
	}
	public void PulsaFaceMenu(){
		Application.OpenURL("https://es-es.facebook.com/Example-Studio-000000000000000/");
	}
	public void PulsaWebMenu(){
		Application.OpenURL("https://studio.example/");
	}

	public void PulsaRateMenu(){
		Application.OpenURL("market://details?id=com.example.game");
	}

	public void CargarMenu(){
		guardado.Cargar ();
		if(guardado.musica){
			Musicawav.Play ();
			Musica.GetComponent<Image> ().enabled = false;
		}else{
			Musica.GetComponent<Image> ().enabled = true;
		}
		if(guardado.sonido){
			Sonido.GetComponent<Image>().enabled = false;
		}else{
			Sonido.GetComponent<Image> ().enabled = true;
		}
		// When coming back from a level with menuNieveles set, level selection opens directly, and
		// the flag is cleared and saved so this happens only once.
		if (guardado.menuNieveles && this.name == "botonJugar") {
			PulsaJugarMenu ();
			guardado.menuNieveles = false;
			guardado.Guardar ();
		}
	}

	public void PulsaPerfilMenu(){
		SonidoBoton (1);
		googlePlay2 scriptGoogleplay = GameObject.Find("GooglePlay2").GetComponent (typeof(googlePlay2)) as googlePlay2;
		// Shows achievements when the user is signed in; otherwise starts the tiempo coroutine on
		// the GooglePlay2 object.
		if (Social.localUser.authenticated) {
			Social.ShowAchievementsUI ();
		} else {
			StartCoroutine (scriptGoogleplay.tiempo ());
		}
	}

	/// <summary>
	/// 1 plays the click and 2 the rejection sound, and nothing plays while sound is off.
	/// </summary>
	void SonidoBoton(int l){
		if (guardado.sonido) {
			if (l == 1) {
				sonidoBoton.Play ();
			} else if (l == 2) {
				sonidoNoBoton.Play ();
			}
		}
	}
}
