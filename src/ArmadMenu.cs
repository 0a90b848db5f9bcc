/*
 * Handles one armor slot image in the menu or profile HUD. The slot named "armadura0" also runs
 * the player-level display. Start reads the slot index from the name digit and picks which
 * object's SaveLoads to read, depending on whether the slot sits under "HUDPerfil". It then starts
 * ponerPieza to colour the slot. On armadura0, Update turns experience thresholds (1000, 4000,
 * 10000, 20000) into level text and plays the subirNivel effect. While the profile canvas is
 * enabled, it also fills the stat texts and the experience slider.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ArmadMenu : MonoBehaviour {
	
	private SaveLoads guardado;
	private int pieza;
	private int hueco;

	public Text textoArmad;
	public Text textoVida;
	public Text textoMatanzas;
	public Text textoOro;
	public ArmadMenu pieza2;
	public ArmadMenu pieza3;
	public ArmadMenu pieza4;
	public Text textoArmadTotal;

	public Canvas perfil;

	public GameObject prefabSubirNivel;
	public GameObject prefabSubirNivel2;
	public GameObject haloSubirNivel;
	private SpriteRenderer haloSubir;


	public GameObject pj;
	/// <summary>
	/// Kept true while a subirNivel coroutine runs, so Update cannot start a second level-up effect
	/// on top of it.
	/// </summary>
	private bool subiendoNivel = false;  
	private string textoTemp3;

	SpriteRenderer imgEspada;

	public Text textoNivel2;
	public Text textoExp;
	public Slider sliderExp;
	
	private int nivel;
	public bancoSonidos bancoS;
	private contadorLogros scriptLogros;
	private miVida scriptvida;


	// Use this for initialization
	void Start () {
		// Same digit-from-name trick: the ninth character minus 48 gives the slot index into
		// guardado.armadura.
		hueco = name[8];
		hueco -= 48;
		pieza = -1;
		scriptvida = (miVida)GameObject.Find ("corazones").GetComponent (typeof(miVida));
		// Walks three parents up; bancoS and scriptLogros are only found in the HUDPerfil case,
		// and subirNivel needs both.
		if (transform.parent.parent.parent.name == "HUDPerfil") {
			guardado = (SaveLoads)GameObject.Find ("Generador").GetComponent (typeof(SaveLoads));
			bancoS = (bancoSonidos)GameObject.Find ("BancoSonidos").GetComponent (typeof(bancoSonidos));
			scriptLogros = (contadorLogros)GameObject.Find ("Generador").GetComponent (typeof(contadorLogros));
		} else {
			guardado = (SaveLoads)GameObject.Find ("HUDMenu").GetComponent (typeof(SaveLoads));
		}

		if (name == "armadura0") {
			haloSubirNivel = GameObject.Find("haloSubidaLvl");
			haloSubir = haloSubirNivel.GetComponent<SpriteRenderer>();
			pj = GameObject.Find("iman");
			if(guardado.exp < 1000){
				textoNivel2.text = "1";
			}
		}
		// The coroutine waits 0.02 s before reading guardado.armadura, while comprobarPieza does
		// the same work at once.
		StartCoroutine (ponerPieza ());

	
	}
	
	// Update is called once per frame
	void Update () {	


		// For each exp bracket, the level text moves up only from the level just below it, and
		// that step plays the effect. From "-" it jumps straight to the bracket's level with no
		// effect. Example: exp 4500 with text "2" becomes "3" and starts subirNivel. The same exp
		// with text "1" matches nothing and stays as it is.
		if (name == "armadura0" && !subiendoNivel) {
			if (guardado.exp >= 20000) {
				if (textoNivel2.text == "4") {
					textoTemp3 = textoNivel2.text;
					textoNivel2.text = "5";
					subiendoNivel = true;
					StartCoroutine (subirNivel ());
				} else if (textoNivel2.text == "-") {
					textoTemp3 = textoNivel2.text;
					textoNivel2.text = "5";
				}
			} else if (guardado.exp >= 10000) {
				if (textoNivel2.text == "3") {
					textoTemp3 = textoNivel2.text;
					textoNivel2.text = "4";
					subiendoNivel = true;
					StartCoroutine (subirNivel ());
				} else if (textoNivel2.text == "-") {
					textoTemp3 = textoNivel2.text;
					textoNivel2.text = "4";
				}
			} else if (guardado.exp >= 4000) {
				if (textoNivel2.text == "2") {
					textoTemp3 = textoNivel2.text;
					textoNivel2.text = "3";
					subiendoNivel = true;
					StartCoroutine (subirNivel ());
				} else if (textoNivel2.text == "-") {
					textoTemp3 = textoNivel2.text;
					textoNivel2.text = "3";
				}
			} else if (guardado.exp >= 1000) {
				if (textoNivel2.text == "1") {
					textoTemp3 = textoNivel2.text;
					textoNivel2.text = "2";
					subiendoNivel = true;
					StartCoroutine (subirNivel ());
				} else if (textoNivel2.text == "-") {
					textoTemp3 = textoNivel2.text;
					textoNivel2.text = "2";
				}
			}
				
		}
		
		if(perfil.enabled && name == "armadura0"){
			textoNivel2.text = textoTemp3;
			// Each pieza counts 0 to 2, and the starting value is -1. The total is (sum + 4) * 7.
			// Example: all four at 2 gives (8 + 4) * 7 = 84%, and all at 0 gives 28%.
			textoArmadTotal.text = (((pieza + pieza2.pieza + pieza3.pieza + pieza4.pieza + 4)*7).ToString()) + "%";
			textoOro.text = guardado.dineroTotal.ToString();
			textoMatanzas.text = guardado.enemiMuertos.ToString();
			textoVida.text = scriptvida.maxVidas.ToString();
			// Each level maps to its own slider band. Example: exp 6000 gives level 3, a band of
			// 4000 to 10000 and the text "6000/10000". At 20000 or more the slider is pinned full
			// in the 10000 to 20000 band.
			if (guardado.exp >= 20000){
				textoNivel2.text = "5";
				sliderExp.maxValue = 20000;
				sliderExp.minValue = 10000;
				sliderExp.value = 20000;

			}else if(guardado.exp >= 10000){
				textoNivel2.text = "4";
				sliderExp.maxValue = 20000;
				sliderExp.minValue = 10000;
				sliderExp.value = guardado.exp;

			}else if(guardado.exp >= 4000){
				textoNivel2.text = "3";
				sliderExp.maxValue = 10000;
				sliderExp.minValue = 4000;
				sliderExp.value = guardado.exp;

			}else if(guardado.exp >= 1000){
				textoNivel2.text = "2";
				sliderExp.maxValue = 4000;
				sliderExp.minValue = 1000;
				sliderExp.value = guardado.exp;

			}else{
				textoNivel2.text = "1";
				sliderExp.maxValue = 1000;
				sliderExp.minValue = 0;
				sliderExp.value = guardado.exp;
			}
			textoExp.text = sliderExp.value + "/" + sliderExp.maxValue;
		
		}
	}

	/// <summary>
	/// nivel is parsed from the new level text, and the achievement counter gets nivel - 2. Two
	/// effect prefabs are then parented to pj. The first sits 0.25 up and 0.1 lower in z, and takes
	/// the colour of the "arma" sprite.
	/// </summary>
	private IEnumerator subirNivel(){
		int.TryParse (textoNivel2.text, out nivel);
		scriptLogros.SubeEspada (4, nivel - 2);
		bancoS.PlaySonidoBoss (18);
		SpriteRenderer tempEspada = GameObject.Find ("arma").GetComponent<SpriteRenderer> ();
		GameObject tempEsp = (GameObject)Instantiate (prefabSubirNivel, new Vector3(pj.transform.position.x, pj.transform.position.y + 0.25f,pj.transform.position.z - 0.1f), transform.rotation);
		GameObject tempEsp2 = (GameObject)Instantiate (prefabSubirNivel2, pj.transform.position, pj.transform.rotation);
		imgEspada = tempEsp.GetComponent<SpriteRenderer> ();
		imgEspada.color = tempEspada.color;
		tempEsp.transform.SetParent (pj.transform);
		tempEsp2.transform.SetParent (pj.transform);
		// The halo alpha rises by 0.04 every 0.07 s until it reaches 0.5, taking about 13 steps
		// from zero. It then falls the same way to 0. A one-second wait follows before
		// subiendoNivel is cleared.
		while(haloSubir.color.a < 0.5){
			Color c = haloSubir.color;
			c.a += 0.04f;
			haloSubir.color = c;
			yield return new WaitForSeconds(0.07f);
		}
		while(haloSubir.color.a > 0.0){
			Color c = haloSubir.color;
			c.a -= 0.04f;
			haloSubir.color = c;
			yield return new WaitForSeconds(0.07f);
		}
		yield return new WaitForSeconds(1f);
		subiendoNivel = false;

	}

	/// <summary>
	/// Values 0, 1 and 2 map to white, yellow and red. Under a parent named "recuadro3b" the alpha
	/// is 0.3 instead of 1. Any other value leaves the colour unchanged.
	/// </summary>
	private IEnumerator ponerPieza(){
		yield return new WaitForSeconds(0.02f);
		pieza = guardado.armadura [hueco];
		if (pieza == 0) {//blanco
			if (transform.parent.name == "recuadro3b") {
				GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.3f);
			} else {
				GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
			}
		} else if (pieza == 1) {//amarillo
			if (transform.parent.name == "recuadro3b") {
				GetComponent<Image> ().color = new Color (1f, 1f, 0f, 0.3f);
			} else {
				GetComponent<Image> ().color = new Color (1f, 1f, 0f, 1f);
			}
		} else if (pieza == 2) {//rojo
			if (transform.parent.name == "recuadro3b") {
				GetComponent<Image> ().color = new Color (1f, 0f, 0f, 0.3f);
			} else {
				GetComponent<Image> ().color = new Color (1f, 0f, 0f, 1f);
			}
		}
	}

	/// <summary>
	/// Re-reads the slot value with no delay and applies the same colour table as ponerPieza.
	/// </summary>
	public void comprobarPieza(){
		pieza = guardado.armadura [hueco];
		if (pieza == 0) {//blanco
			if (transform.parent.name == "recuadro3b") {
				GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.3f);
			} else {
				GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
			}
		} else if (pieza == 1) {//amarillo
			if (transform.parent.name == "recuadro3b") {
				GetComponent<Image> ().color = new Color (1f, 1f, 0f, 0.3f);
			} else {
				GetComponent<Image> ().color = new Color (1f, 1f, 0f, 1f);
			}
		} else if (pieza == 2) {//rojo
			if (transform.parent.name == "recuadro3b") {
				GetComponent<Image> ().color = new Color (1f, 0f, 0f, 0.3f);
			} else {
				GetComponent<Image> ().color = new Color (1f, 0f, 0f, 1f);
			}
		}
	}
}
