using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class miVida : MonoBehaviour {
	public int BarraVida;
	public int maxVidas;
	public SaveLoads guardado;
	public crearenemigos scritpGenerador;
	public botones scriptBotones;
	public GameObject carteMuerte;
	public GameObject carteVictoria;
	public Slider vidaSlider;
	public RectTransform transformSlider;
	public RectTransform DanioTexto;
	public Text numEnemigos;
	public Text numOro;
	public Text numEnemigos1;
	public Text numOro1;
	public RectTransform vidaMuestra; //Transform del texto de vida
	public contadorLogros scriptLogros;
	public dinero scriptDinero;
	public bancoSonidos bancoS;
	public recompensas publicidad;


	// Use this for initialization
	void Start () { //usamos el stat para establecer las vidas.
		// Each skill level adds 20 to a base of 100. Any value outside 0..5 leaves maxVidas at its
		// Inspector value.
		if (guardado.estadoSkills[10] == 0) {
			maxVidas = 100;
		
		} else if (guardado.estadoSkills[10] == 1) {
			maxVidas = 120;

		
		} else if (guardado.estadoSkills[10] == 2) {
			maxVidas = 140;

		}else if (guardado.estadoSkills[10] == 3) {
			maxVidas = 160;

		}else if (guardado.estadoSkills[10] == 4) {
			maxVidas = 180;

		
		}else if (guardado.estadoSkills[10] == 5) {
			maxVidas = 200;
		}

		BarraVida = maxVidas;
		vidaSlider.maxValue = maxVidas;
		// The bar width in pixels equals the maximum health, so a higher maximum draws a longer
		// bar.
		transformSlider.sizeDelta = new Vector2(maxVidas,30f);
		vidaSlider.value = BarraVida;
		vidaMuestra.GetComponent<Text>().text = BarraVida.ToString()  + "/" + maxVidas.ToString();
		bancoS = (bancoSonidos)GameObject.Find("BancoSonidos").GetComponent(typeof(bancoSonidos));
	}
	
	public void danioMio(int a){
		bancoS.PlaySonidoPJ(1);
				
		//calculo para la armadura
		int resistencia = (guardado.armadura[0]+1 + guardado.armadura[1]+1 + guardado.armadura[2]+1 + guardado.armadura[3]+1) * 5;
		if (resistencia != 0) {
			// Integer division rounds down and the extra 1 always takes off one more point.
			// Example: a=30, resistance 50 gives 30-(15+1) = 14. Resistance above 100 makes the
			// damage negative and heals.
			a = a - ((a * resistencia)/100  + 1);
		}

		BarraVida = BarraVida - a; //se resta de la barra de vida
		vidaSlider.value = BarraVida; // Se actualiza la barra

		RectTransform clon = (RectTransform)Instantiate(DanioTexto, transform.position, transform.rotation); //Instanciar y actualizar
		clon.transform.SetParent(transform);
		clon.localScale = new Vector3(1f,1f,1f);
		// The damage number sits past the right end of the bar, whose length is maxVidas.
		clon.anchoredPosition = new Vector2(maxVidas + 60,-40);
		clon.GetComponent<Text>().text = "-" + a.ToString();
		vidaMuestra.GetComponent<Text>().text = BarraVida.ToString()  + "/" + maxVidas.ToString();

		// Health can go below zero. Only the hit that takes it to zero or below starts salir.
		if (BarraVida <= 0 && BarraVida + a > 0) {
		StartCoroutine(salir());
		}
	}
	
	public void pocionVida(int a){
		bancoS.PlaySonidoPoc();
		// At full health nothing is added, but the sound and the "+a" text still appear.
		if(BarraVida != maxVidas){ //Solo se activa si no estas al maximo de vida
			BarraVida += a;
		}

		if(BarraVida > maxVidas){//Limites
			BarraVida = maxVidas;
		}

		vidaSlider.value = BarraVida;

		RectTransform clon1 = (RectTransform)Instantiate(DanioTexto, transform.position, transform.rotation);
		clon1.GetComponent<Text>().color = new Color(0, 1, 0);
		clon1.transform.SetParent(transform);
		clon1.localScale = new Vector3(1f,1f,1f);
		// The heal number is placed by current health, so it follows the filled part of the bar.
		clon1.anchoredPosition = new Vector2(BarraVida + 70,-40);
		clon1.GetComponent<Text>().text = "+" + a.ToString(); //Mostrar el texto de +vida
		vidaMuestra.GetComponent<Text>().text = BarraVida.ToString()  + "/" + maxVidas.ToString(); 
	}


	public void subidaSkill(){
		maxVidas = maxVidas + 20;
		// Current health rises by the same 20, so the missing amount stays the same after the
		// upgrade.
		BarraVida = BarraVida + 20;
		guardado.vidaMax = maxVidas;
		guardado.Guardar();

		vidaSlider.maxValue = maxVidas;
		vidaSlider.value = BarraVida;
		transformSlider.sizeDelta = new Vector2(maxVidas, 30f);
		vidaMuestra.anchoredPosition = new Vector2(0f,0f);
		vidaMuestra.GetComponent<Text>().text = BarraVida.ToString() + "/" + maxVidas.ToString() ;

	}

	IEnumerator salir(){ //muestra el cartel de muerte
		guardado.Guardar();
		StartCoroutine(scritpGenerador.cambiarMusica3());
		yield return new WaitForSeconds(2);
		// level[9] equal to 1 marks nightmare, where no interstitial is shown.
		if (guardado.level[9] != 1) {//ve si no esta en nightmare
			publicidad = (recompensas)GameObject.FindGameObjectWithTag("Google").GetComponent(typeof(recompensas));
			publicidad.mostrarInter(); //muestra la publicidad
		}
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(scriptBotones.apagar0()); //ponemos a 0
		carteMuerte.SetActive(true);
		numEnemigos.text = scriptLogros.enemigosMuertos.ToString();
		numOro.text = scriptDinero.dineroTemp.ToString();

	}

	public void guardarTutorial(){
		guardado.tutorial = true;
	}



	public IEnumerator finalizar(){//muestra el cartel de victoria
		guardado.Guardar();
		yield return new WaitForSeconds(2);
		if (guardado.level[9] != 1) { //revisa que no este en nightmare
			if (SceneManager.GetActiveScene().name != "tutorial") { //revisa que no sea el tutorial
			publicidad = (recompensas)GameObject.FindGameObjectWithTag("Google").GetComponent(typeof(recompensas));
			publicidad.mostrarInter();//muestra la publicidad
			}
		}
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(scriptBotones.apagar0()); //ponemos a 0
		carteVictoria.SetActive(true);
		numEnemigos1.text = scriptLogros.enemigosMuertos.ToString();
		numOro1.text = scriptDinero.dineroTemp.ToString();
	}
}
