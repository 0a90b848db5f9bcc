/*
 * Controls an enemy that has patrol and pursuit behaviours, enabling only one behaviour component
 * at a time. It feeds the Animator from whichever one is active. Start finds the player
 * "guerrero", takes the Patrulla, Persigue and Escapa components from this object, and begins in
 * pursuit. Each Update first works out a facing vector temp from the active state's flags. It then
 * writes animator parameters, many of them only for certain prefab clone names, and finally checks
 * the detector flags.
 */
using UnityEngine;

public class maquinaEstados : MonoBehaviour{

	public Patrulla estadoPatrulla;
	public Persigue estadoPersecucion;
	public Escapa estadoEscape;
	public MonoBehaviour estadoInicial;
	public detector detector;

	private MonoBehaviour estadoActual;
	public enemyVida vida;
	public movimiento scriptGerrero;
	public GameObject pj;
	public bool quieto;
	AnimatorStateInfo estado;
	public Animator anim;
	public Animator animAlas;

	public Vector2 temp;

	void Start(){
		pj = GameObject.Find("guerrero");
		scriptGerrero = (movimiento)pj.GetComponent(typeof(movimiento));
		estadoPatrulla = (Patrulla) GetComponent (typeof(Patrulla));
		estadoPersecucion = (Persigue) GetComponent (typeof(Persigue));
		estadoEscape = (Escapa) GetComponent (typeof(Escapa));

		ActivarEstado(estadoPersecucion);
	}

	void Update(){
		// Flags are checked in order: colliding or being hit gives zero, then attacking,
		// sheathing, aiming, and otherwise velocity. A clone name missing from a branch keeps temp
		// from the previous frame.
		if (estadoActual == estadoPersecucion) {
			if (estadoPersecucion.chocando || estadoPersecucion.recibiendo) {
				temp.x = 0;
				temp.y = 0;
			}
			else if (estadoPersecucion.atacando){
				if (name == "goblin(Clone)" || name == "goblinEspada(Clone)" || name == "goblinEspada2(Clone)" || name == "gusano(Clone)") {
					temp = estadoPersecucion.recuerdaDirec.normalized;
				}else if (name == "gato(Clone)" || name == "gato2(Clone)" || name == "maripo(Clone)" || name == "maripo2(Clone)" || name == "goblinArco(Clone)" || name == "enano(Clone)") {
					temp = estadoPersecucion.recuerdaDirec.normalized;
				}
			}
			else if (estadoPersecucion.envainando){
				if (name == "goblin(Clone)" || name == "goblinEspada(Clone)" || name == "goblinEspada2(Clone)") {
					temp = estadoPersecucion.direccion.normalized;
				}else if (name == "gato(Clone)" || name == "gato2(Clone)" || name == "maripo(Clone)" || name == "maripo2(Clone)") {
					temp = estadoPersecucion.recuerdaDirec.normalized;
				}
				
			}else if (estadoPersecucion.apuntando) {
				if (name == "gato(Clone)" || name == "gato2(Clone)" || name == "maripo(Clone)" || name == "maripo2(Clone)") {
					temp = estadoPersecucion.recuerdaDirec.normalized;
				}else{
					temp = estadoPersecucion.direccion.normalized;
				}
			}
			else {
				temp = estadoPersecucion.body.velocity.normalized;
			}

			// Patrol flags are cleared on every pursuit frame, so that Patrulla's andando and
			// quieto are both false when control passes back to it.
			estadoPatrulla.andando = false;
			estadoPatrulla.quieto = false;

		}else if (estadoActual == estadoPatrulla) {
			estadoPersecucion.atacando = false;
			estadoPersecucion.recibiendo = false;
			estadoPersecucion.escape = false;
			if (estadoPatrulla.andando && estadoPatrulla.quieto){
				temp.x = 0;
				temp.y = 0;
			}
			else {
				temp = estadoPatrulla.direccion.normalized;
			}
		}


		anim.SetFloat("VelX", temp.x);
		anim.SetFloat("VelY", temp.y);

		// Only the maripo clones have a second Animator for wings, and it gets the same movement,
		// attack, sheathe and death values.
		if(name == "maripo(Clone)" || name == "maripo2(Clone)"){
			animAlas.SetFloat("VelX", temp.x);
			animAlas.SetFloat("VelY", temp.y);
			animAlas.SetBool("ataca", estadoPersecucion.atacando);
			animAlas.SetBool("envainando", estadoPersecucion.envainando);
			animAlas.SetBool("muere", vida.muerto);
		}

		anim.SetBool("ataca", estadoPersecucion.atacando);
		if (name == "goblin(Clone)" || name == "gusano(Clone)" || name == "goblinEspada(Clone)" || name == "goblinEspada2(Clone)") {
			anim.SetBool("parado", estadoPersecucion.parado);
		}
		anim.SetBool("muere", vida.muerto);
		anim.SetBool("recibe", estadoPersecucion.recibiendo);
		if(name == "gato(Clone)" || name == "gato2(Clone)" || name == "maripo(Clone)" || name == "maripo2(Clone)" || name == "goblin(Clone)" || name == "goblinEspada(Clone)" || name == "goblinEspada2(Clone)" || name == "goblinArco(Clone)" || name == "enano(Clone)"){
			anim.SetBool("envainando", estadoPersecucion.envainando);
		}
		if(name == "gato(Clone)" || name == "gato2(Clone)" || name == "maripo(Clone)" || name == "maripo2(Clone)" || name == "gusano(Clone)" || name == "goblinArco(Clone)" || name == "enano(Clone)"){
			anim.SetBool("apunta", estadoPersecucion.apuntando);
		}
		if(name == "goblinArco(Clone)" || name == "enano(Clone)"){
			anim.SetBool("envistiendo", estadoPersecucion.envistiendo);
		}
		// temp is reassigned here to the remembered direction. It only reaches the next frame's
		// VelX/VelY when the branches above leave it untouched.
		if (estadoActual == estadoPatrulla) {
			temp = estadoPatrulla.recuerdaDireccion.normalized;
			anim.SetBool ("quieto", estadoPatrulla.quieto);
		}
		else if (estadoActual == estadoPersecucion){
			temp = estadoPersecucion.recuerdaDirec.normalized;
			// quieto is set only when both velocity components are exactly zero.
			if (estadoPersecucion.body.velocity.x == 0 && estadoPersecucion.body.velocity.y == 0) {
				quieto = true;
			}else{
				quieto = false;
			}
			anim.SetBool("quieto", quieto);
		}

		if(name == "maripo(Clone)" || name == "maripo2(Clone)"){
			animAlas.SetFloat("VelXrec", estadoPersecucion.direccionNorm.x);
			animAlas.SetFloat("VelYrec", estadoPersecucion.direccionNorm.y);
			anim.SetFloat("VelXrec", estadoPersecucion.direccionNorm.x);
			anim.SetFloat("VelYrec", estadoPersecucion.direccionNorm.y);
		}else{
			anim.SetFloat("VelXrec", estadoPersecucion.direccionNorm.x);
			anim.SetFloat("VelYrec", estadoPersecucion.direccionNorm.y);
		}
		
		// && binds tighter than ||, so stuneado alone forces pursuit from any state. Detection, by
		// contrast, only switches from patrol when the enemy is not parpadeando.
		if (estadoActual == estadoPatrulla && detector.detectado && !estadoPersecucion.parpadeando || estadoPersecucion.stuneado) {
			ActivarEstado(estadoPersecucion);
		}
		else if (estadoActual == estadoPersecucion && !detector.detectado && !estadoPersecucion.stuneado || scriptGerrero.muerto && !estadoPersecucion.atacando && !estadoPersecucion.apuntando && !estadoPersecucion.envainando && !estadoPersecucion.stuneado) {
			if(!vida.muerto){
				detector.detectado = false;
				estadoPersecucion.apuntando = false;
				estadoPersecucion.envainando = false;
			}
		}
	}

	/// <summary>
	/// The null check covers the first call, when no state is active yet. Otherwise the old
	/// component is disabled before the new one is enabled.
	/// </summary>
	public void ActivarEstado (MonoBehaviour nuevoEstado){
		if (estadoActual != null) {
			estadoActual.enabled = false;
		}

		estadoActual = nuevoEstado;
		estadoActual.enabled = true;
	}
}
