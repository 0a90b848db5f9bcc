/*
 * Handles the in-game pause menu: opening the pause, options, skills, shop and profile canvases,
 * toggling music and sound, and confirming quit or restart. Opening a menu saves through guardado,
 * hides the control pads and freezes time, and PulsaContinuar undoes all of that and restarts the
 * magnet check. Coroutines fade the black overlay image in before leaving or reloading a scene,
 * and fade it out at start, after which shop prices are computed. The music and sound flags live
 * on guardado, and the icons over Musica and Sonido are shown when a flag is off.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class botones : MonoBehaviour {	//si la tag del boton es botonSkill entonces es un boton de skills

	public bool pause;
	public bool abierto;
	public Canvas canvasMenu; //el canvas de los cuatro botones del menu de pausa
	public Canvas canvasSkills; //el canvas para las skills
	public Canvas canvasOpciones; //el canvas para las opciones
	public Canvas canvasPerfil; //el canvas para el perfil
	public Canvas canvasTienda; //el canvas para la tienda
	public GameObject pad1; //boton de ataque
	public GameObject pad2; //botones de movimiento
	public GameObject botonAtaque;
	public GameObject botonRodela;
	public GameObject botonRodela1;
	public GameObject botonRodela2;
	public GameObject libro; //boton de menu de pausa
	public Image fondoNegro;
	public SaveLoads guardado;
	private Image miImagen;
	public Sprite nuevoSprite;
	public botonSkills scriptBotonesSk;
	public botonSkills skill0;
	public Image Musica;
	public Image Sonido;
	public miVida scriptVida;
	public GameObject salirCartel, reiniciarCartel, hijo;
	iman scriptIman;
	public botonSkills scriptLanguage;
	public comprasApp scriptCompras;
	public AudioSource sonidoBoton;
	public AudioSource sonidoNoBoton;
	public AudioSource Musicawav;

	// Use this for initialization
	void Start () {
		// Both scripts are looked up by object name at start, so objects with these exact names
		// must exist in the scene; this also replaces any scriptBotonesSk set in the inspector.
		scriptIman = GameObject.Find("iman").GetComponent(typeof(iman)) as iman;
		scriptBotonesSk = GameObject.Find("comprar").GetComponent(typeof(botonSkills)) as botonSkills;
		StartCoroutine (encender ());

		if (this.tag == "botonSkill") {
			// For buttons tagged botonSkill, the sixth character of the object's name is read as a
			// single digit index into estadoSkills, e.g. '3' (code 51) minus 48 gives 3; a shorter
			// name throws on this index.
			int num = this.name [5];
			num -= 48; //48 es el primer caracter, en este caso '0'
			Debug.Log (num);
			// States 1, 2 and 3 count as unlocked and swap in the open sprite; any other value
			// leaves the button as it is.
			if (guardado.estadoSkills [num] == 1 || guardado.estadoSkills [num] == 2 || guardado.estadoSkills [num] == 3) { //si esta abierta
				abierto = true;
				//cargar imagen abierto
				miImagen = this.gameObject.GetComponent<Image>();
				miImagen.sprite = nuevoSprite;
			}
		}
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
	}

	public void PulsaOpciones () {
		// Ignored while already paused or once the life bar is at zero or below, so a dead player
		// cannot open the menu.
		if(!pause && scriptVida.BarraVida>0){
			SonidoBoton(1);
			pause = true;
			guardado.Guardar ();
			canvasMenu.enabled = true; //para que salgan los botones de skills, opciones y continuar
			canvasOpciones.enabled = true; //para que salgan los datos de opciones

			pad1.GetComponent<Image> ().enabled = false; //desactiva los de control de char
			pad2.GetComponent<Image> ().enabled = false;
			// With timeScale at 0, scaled-time gameplay stops, and coroutines waiting on
			// WaitForSeconds also stall until it is set back.
			Time.timeScale = 0;
			// Every menu switch resets the purchase script's selected skill to -1.
			scriptBotonesSk.skill = -1;
			// Alpha 0 hides the hijo image while paused; PulsaContinuar restores alpha 1.
			hijo.GetComponent<Image>().color = new Color(1, 1, 1, 0);
			scriptLanguage.textoSalir ();
		}
	}

	public void PulsaLibro () {
		if(!pause && scriptVida.BarraVida>0){
			SonidoBoton(1);
			pause = true;
			guardado.Guardar ();
			canvasSkills.enabled = true;
			canvasMenu.enabled = true;

			pad1.GetComponent<Image> ().enabled = false;
			pad2.GetComponent<Image> ().enabled = false;
			Time.timeScale = 0;
			scriptBotonesSk.skill = -1;
			skill0.CambiarSkill (0);
			hijo.GetComponent<Image>().color = new Color(1, 1, 1, 0);

			// Refreshes the covers only on objects named 0skill to 4skill and 10skill to 13skill;
			// PulsaSkills also includes 14skill.
			for (int i = 0; i < 15; i++) {
				if((i>=0 && i<=4)||(i>=10 && i<=13)){
					botonSkills otroScript = GameObject.Find ((i + "skill")).GetComponent (typeof(botonSkills)) as botonSkills;
					otroScript.CargarTapaderas ();
				}
			}
		}
	}

	public void PulsaContinuar () {
		SonidoBoton(1);
		pause = false;
		guardado.Guardar ();

		canvasSkills.enabled = false; 
		canvasOpciones.enabled = false;
		canvasTienda.enabled = false;
		canvasPerfil.enabled = false;
		canvasMenu.enabled = false; //vuelve el botonPausa y salen los controles de movimiento

		pad1.GetComponent<Image> ().enabled = true; //activa los de control de char
		pad2.GetComponent<Image> ().enabled = true;
		scriptBotonesSk.skill = -1;
		Time.timeScale = 1;
		// Magnet power is reread from skill slot 14 on resume, so purchases made while paused take
		// effect before the check coroutine restarts.
		scriptIman.potencia = guardado.estadoSkills[14];
		hijo.GetComponent<Image>().color = new Color(1, 1, 1, 1);
		StartCoroutine (scriptIman.comprobarIman());
	}

	public void PulsaSkills () {
		SonidoBoton(1);
		canvasSkills.enabled = true; //para que salgan los botones de skills
		canvasTienda.enabled = false;
		canvasPerfil.enabled = false;
		canvasOpciones.enabled = false;
		skill0.CambiarSkill (0);
		for (int i = 0; i < 15; i++) {
			if((i>=0 && i<=4)||(i>=10&&i<=14)){
				botonSkills otroScript = GameObject.Find ((i + "skill")).GetComponent (typeof(botonSkills)) as botonSkills;
				otroScript.CargarTapaderas ();
			}
		}		
	}

	public void PulsaOpciones2 () {
		SonidoBoton(1);
		canvasSkills.enabled = false; 
		canvasTienda.enabled = false;
		canvasPerfil.enabled = false;
		canvasOpciones.enabled = true; //para que salgan los datos de opciones
		scriptBotonesSk.skill = -1;
		scriptLanguage.textoSalir ();
	}

	public void PulsaTienda () {
		SonidoBoton(1);
		canvasSkills.enabled = false; 
		canvasTienda.enabled = true;
		canvasPerfil.enabled = false;
		canvasOpciones.enabled = false;
		scriptBotonesSk.skill = -1;
		scriptLanguage.textoTienda ();
		scriptCompras.CalculatePrices2 ();
	}

	/// <summary>
	/// The three gold buttons only forward to the purchase script.
	/// </summary>
	public void Pulsa50Oro()
	{
		scriptCompras.Buy50Gold ();
	}

	public void Pulsa100Oro()
	{
		scriptCompras.Buy100Gold ();
	}

	public void Pulsa200Oro()
	{
		scriptCompras.Buy200Gold ();
	}

	public void PulsaPerfil () {
		SonidoBoton(1);
		canvasSkills.enabled = false; 
		canvasTienda.enabled = false;
		canvasPerfil.enabled = true; //para que salgan los datos de perfil
		canvasOpciones.enabled = false;
		scriptBotonesSk.skill = -1;
		scriptLanguage.textosPerfil ();
	}

	public void PulsaSalir(){
		SonidoBoton(1);
		salirCartel.SetActive (true);
	}
	public void aceptarSalir(){
		SonidoBoton(1);
		// Hides the first active object tagged cartel, if there is one, before the fade starts.
		GameObject cartel = GameObject.FindGameObjectWithTag ("cartel");
		if (cartel != null) {
			cartel.SetActive (false);
		}
		StartCoroutine(apagar());
	}

	public void cancelarSalir(){
		SonidoBoton(1);
		salirCartel.SetActive (false);
	}

	public void PulsaReiniciar(){
		SonidoBoton(1);
		reiniciarCartel.SetActive (true);
	}
	public void aceptarReiniciar(){
		SonidoBoton(1);
		GameObject cartel = GameObject.FindGameObjectWithTag ("cartel");
		if (cartel != null) {
			cartel.SetActive (false);
		}
		StartCoroutine(reiniciar());
	}
	public void cancelarReiniciar(){
		SonidoBoton(1);
		reiniciarCartel.SetActive (false);
	}

	public void PulsaMusica(){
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

	public void PulsaSonido(){
		if(guardado.sonido){
			Sonido.GetComponent<Image>().enabled = true;
			guardado.sonido = false;
		}else{
			Sonido.GetComponent<Image> ().enabled = false;
			guardado.sonido = true;
		}
	}
	/// <summary>
	/// Hides every control and darkens the overlay to half opacity in 0.05 steps, about ten steps
	/// of 0.07 s each.
	/// </summary>
	public IEnumerator apagar0(){
		botonAtaque.SetActive (false);
		botonRodela.SetActive (false);
		botonRodela1.SetActive (false);
		botonRodela2.SetActive (false);
		pad1.SetActive (false);
		pad2.SetActive (false);
		while(fondoNegro.color.a<.5){
			Color nuevoColor = fondoNegro.color;
			nuevoColor.a += 0.05f;
			fondoNegro.color = nuevoColor;
			yield return new WaitForSeconds (.07f);
		}
	}

	public IEnumerator apagar(){
		// The tutorial scene has no level number, so the progress bookkeeping is skipped for it.
		if (SceneManager.GetActiveScene ().name != "tutorial") {
			// menuNieveles makes the main menu's CargarMenu go straight to level selection after
			// it loads.
			guardado.menuNieveles = true;
			// The ninth character of the scene name is the level digit: for pantalla3, '3' minus
			// 48 gives 3, so levelJugado[2] is the entry checked and set.
			int num = SceneManager.GetActiveScene ().name [8];
			num -= 48; //48 es el primer caracter, en este caso '0'
			if (guardado.levelJugado [num-1] < guardado.dificultad + 1) {
				guardado.levelJugado [num-1] = guardado.dificultad;
			}
		}
		guardado.Guardar ();
		// Time scale must be 1 before the fade loop, because WaitForSeconds uses scaled time and
		// would never finish at 0.
		Time.timeScale = 1;
		// Alpha rises by 0.05 every 0.07 s, so going from clear to opaque takes about 20 steps,
		// roughly 1.4 s, before the menu loads.
		while(fondoNegro.color.a<1){
			Color nuevoColor = fondoNegro.color;
			nuevoColor.a += 0.05f;
			fondoNegro.color = nuevoColor;
			yield return new WaitForSeconds (.07f);
		}
		yield return new WaitForSeconds (.1f);
		SceneManager.LoadScene ("menu");
	}

	public IEnumerator reiniciar(){
		guardado.Guardar ();
		Time.timeScale = 1;
		while(fondoNegro.color.a<1){
			Color nuevoColor = fondoNegro.color;
			// Steps of 0.1 make this fade about twice as fast as the one in apagar.
			nuevoColor.a += 0.1f;
			fondoNegro.color = nuevoColor;
			yield return new WaitForSeconds (.07f);
		}
		yield return new WaitForSeconds (.1f);
		// Reloads the current scene by name, which starts the level over.
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}

	IEnumerator encender(){
		while(fondoNegro.color.a>0){
			Color nuevoColor = fondoNegro.color;
			nuevoColor.a -= 0.1f;
			fondoNegro.color = nuevoColor;
			yield return new WaitForSeconds (.07f);
		}
		// Prices are computed only after the fade-in has finished.
		StartCoroutine (scriptCompras.CalculatePrices ());
	}

	/// <summary>
	/// 1 plays the normal click and 2 the rejection sound; any other value, or sound turned off,
	/// plays nothing.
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
