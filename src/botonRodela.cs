using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// HUD skill button ("botonSkill0".."botonSkill2", digit at index 10). Pressing it uses the
/// equipped skill if it is bought, its cooldown on movimiento is over and the hero is free; its
/// slider then fills back over the cooldown.
/// </summary>
public class botonRodela : MonoBehaviour, IPointerDownHandler {

	public int skill = -1; //0 rodar, 1 electro, 2 embestida, 3 fuego, 4 stun; -1 ninguna
	public Slider cdSlider, cdSlider2, cdSlider3; //los sliders de los botones 0, 1 y 2
	Slider miSlider;
	float duracion = 1f; //segundos que tarda en llenarse el slider
	float[] duraciones = { 1.2f, 2f, 1.55f, 3f, 1f }; //lo que dura cada skill hasta poder repetirla
	movimiento pj;
	SaveLoads guardado;

	void Start () {
		pj = (movimiento)GameObject.Find ("guerrero").GetComponent (typeof(movimiento));
		guardado = (SaveLoads)GameObject.Find ("Generador").GetComponent (typeof(SaveLoads));
		int num = name [10];
		num -= 48; //48 es el caracter '0'
		if (num == 0) {
			miSlider = cdSlider;
		} else if (num == 1) {
			miSlider = cdSlider2;
		} else {
			miSlider = cdSlider3;
		}
		miSlider.value = miSlider.maxValue;
	}

	void Update () {
		if (miSlider.value < miSlider.maxValue) {
			miSlider.value += Time.deltaTime / duracion;
		}
	}

	public void OnPointerDown (PointerEventData ped) {
		if (skill < 0 || guardado.estadoSkills [skill] < 1) {
			return;
		}
		if (pj.muerto || pj.atacando || pj.recibiendo || pj.usandoSkill || pj.rodando || pj.electrificando || pj.envistiendo || pj.ardiendo || pj.stuneando) {
			return;
		}
		if (skill == 0 && !pj.cdRodar) {
			pj.rodando = true;
			pj.StartCoroutine (pj.rodar ());
		} else if (skill == 1 && !pj.cdElectrificar) {
			pj.electrificando = true;
			pj.StartCoroutine (pj.electrificar ());
		} else if (skill == 2 && !pj.cdEnvestir) {
			pj.envistiendo = true;
			pj.StartCoroutine (pj.envestir ());
		} else if (skill == 3 && !pj.cdArder) {
			pj.ardiendo = true; //movimiento empieza arder
		} else if (skill == 4) {
			pj.stuneando = true; //movimiento empieza stunear
		} else {
			return;
		}
		// Roll waits 2 s more at level 1 and 1 s at level 2; fire lasts 4, 5 or 6 s by level.
		int nivel = guardado.estadoSkills [skill];
		duracion = duraciones [skill];
		if (skill == 0 && nivel < 3) {
			duracion += 3 - nivel;
		} else if (skill == 3) {
			duracion += nivel;
		}
		miSlider.value = miSlider.minValue;
	}
}
