/*
 * Advances the tutorial through one-way steps in Update: move, attack, destroy the dummy, open the
 * skills book, buy a skill, equip it, open the profile, close both canvases, then roll. Each step
 * sets its flag, hides the current hints and shows the next ones. Because the checks form an
 * else-if chain, at most one step advances per frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class tutorial : MonoBehaviour {

	bool pulsaAtaque, mataEnemi, pulsaMover, pulsaPausa, pulsaLibro, comprada, equipada, armaduras, continua, rodando;
	public GameObject enemigo, Tutmoverse, Tutespada, Tutenemigo, Tutlibro, TutCompraSkill00, TutCompraSkill01, TutCompraSkill02, TutCompraSkill2, TutCompraSkill21, TutCompraSkill22, TutContinuar, TutContinuar01, TutContinuar02, TutContinuar03, TutRodela, TutArmaduras, TutArmaduras00, TutArmaduras01;
	movimiento pj;
	public GameObject pause, libro;
	public Canvas skills;
	public Canvas perfil;
	public Canvas menu;
	public Canvas opciones;
	public GameObject enemiObject;
	public GameObject fondoNegroMini, fondoNegroMayor, botonSkill, equipadaSkill, flechaSalida;
	public crearenemigos scriptGenerador;
	public puerta scriptPuerta;
	void Start () {
		pause.GetComponent<Button>().enabled = false;
		libro.GetComponent<Button>().enabled = false;
		pj = (movimiento)GameObject.Find("guerrero").GetComponent (typeof(movimiento));

	}
	
	// Update is called once per frame
	void Update () {
			// GameObject.Find skips inactive objects, so this is null whenever no active "dummy"
			// exists. The kill step also needs pulsaAtaque, so a null before the attack step does
			// not count as a kill.
			enemiObject = GameObject.Find ("dummy");


		if ((pj.keyX!=0f || pj.keyY!=0f) && !pulsaMover) {
				pulsaMover=true;
				Tutmoverse.SetActive (false);
				Tutespada.SetActive (true);
		}else
		if (pulsaMover && pj.atacando && !pulsaAtaque) {
			pulsaAtaque=true;
			Tutespada.SetActive(false);
			Tutenemigo.SetActive(true);
			enemigo.SetActive(true);
				enemiObject = GameObject.Find("dummy");
			} else
			if (pulsaAtaque && enemiObject == null && !mataEnemi) {
			mataEnemi=true;
			Tutenemigo.SetActive(false);
			Tutlibro.SetActive(true);
			libro.GetComponent<Button>().enabled = true;
			} else
			if (skills.enabled && !pulsaLibro) {
			pulsaLibro=true;
			Tutlibro.SetActive(false);
			fondoNegroMayor.SetActive(true);
			TutCompraSkill00.SetActive(true);
			TutCompraSkill01.SetActive(true);
			TutCompraSkill02.SetActive(true);
			} else
			if (skills.enabled && botonSkill.GetComponent<Image>().enabled && !comprada) {
			comprada=true;
			TutCompraSkill00.SetActive(false);
			TutCompraSkill01.SetActive(false);
			TutCompraSkill02.SetActive(false);
			TutCompraSkill2.SetActive(true);
			TutCompraSkill21.SetActive(true);
			TutCompraSkill22.SetActive(true);
			} else
			if (skills.enabled && equipadaSkill.GetComponent<Image>().enabled && !equipada) {
			equipada=true;
			TutCompraSkill2.SetActive(false);
			TutCompraSkill21.SetActive(false);
			TutCompraSkill22.SetActive(false);
			TutArmaduras.SetActive(true);
			TutArmaduras00.SetActive(true);
			TutArmaduras01.SetActive(true);
			} else
			if (perfil.enabled && !armaduras){
			armaduras=true; 
			TutArmaduras.SetActive(false);
			TutArmaduras00.SetActive(false);
			TutArmaduras01.SetActive(false);
			TutContinuar.SetActive(true);
			TutContinuar01.SetActive(true);
			TutContinuar02.SetActive(true);
			TutContinuar03.SetActive(true);
			} else
			if (!skills.enabled && !perfil.enabled && armaduras && !continua) {
			continua=true;
			TutContinuar.SetActive(false);
			TutContinuar01.SetActive(false);
			TutContinuar02.SetActive(false);
			TutContinuar03.SetActive(false);
			fondoNegroMayor.SetActive(false);
			TutRodela.SetActive(true);
			} else
			if (continua && pj.rodando && !rodando && !menu.enabled) {
			rodando=true;
			TutRodela.SetActive(false);
			scriptGenerador.aparecerFlecha();
			scriptPuerta.abrir();
			pause.GetComponent<Button>().enabled = true;
			fondoNegroMini.SetActive(false);
			}
	}
}
