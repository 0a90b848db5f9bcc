/*
 * Works like the general enemy state machine, but for PersigueRango, and it starts in
 * estadoInicial. Each Update derives a facing vector from the active state's flags and writes the
 * animator parameters with no per-name filtering. It then switches between patrol and pursuit
 * using the detector.
 */
using UnityEngine;

public class maquinaRango : MonoBehaviour{

	public Patrulla estadoPatrulla;
	public PersigueRango estadoPersecucion;
	public Escapa estadoEscape;
	public MonoBehaviour estadoInicial;
	public detector detector;

	private MonoBehaviour estadoActual;
	public enemyVida vida;
	public movimiento scriptGerrero;
	public GameObject pj;
	public bool quieto;
	AnimatorStateInfo estado;
	Animator anim;

	public Vector2 temp;

	void Start(){
		pj = GameObject.Find("guerrero");
		scriptGerrero = (movimiento)pj.GetComponent(typeof(movimiento));
		anim   = gameObject.GetComponent<Animator>();
		estadoPatrulla = (Patrulla) GetComponent (typeof(Patrulla));
		estadoPersecucion = (PersigueRango) GetComponent (typeof(PersigueRango));
		estadoEscape = (Escapa) GetComponent (typeof(Escapa));

		ActivarEstado(estadoInicial);
	}

	void Update(){
		// The priority is: colliding or hit gives zero, then attacking uses the remembered
		// direction, aiming uses the target direction, and otherwise velocity is used.
		if (estadoActual == estadoPersecucion) {
			if (estadoPersecucion.chocando || estadoPersecucion.recibiendo) {
				temp.x = 0;
				temp.y = 0;
			}
			else if (estadoPersecucion.atacando){
				
					temp = estadoPersecucion.recuerdaDirec.normalized;
				
			}else if (estadoPersecucion.apuntando) {
				temp = estadoPersecucion.direccion.normalized;
			}
			else {
				temp = estadoPersecucion.body.velocity.normalized;
			}

			estadoPatrulla.andando = false;
			estadoPatrulla.quieto = false;

		}else if (estadoActual == estadoPatrulla) {
			// Stale pursuit action flags are cleared during patrol, so they cannot drive the
			// animator.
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

		anim.SetBool("ataca", estadoPersecucion.atacando);
		anim.SetBool("parado", estadoPersecucion.parado);
		anim.SetBool("muere", vida.muerto);
		anim.SetBool("recibe", estadoPersecucion.recibiendo);
		
		anim.SetBool("envainando", estadoPersecucion.envainando);
		anim.SetBool("apunta", estadoPersecucion.apuntando);
		anim.SetBool("envistiendo", estadoPersecucion.envistiendo);

		if (estadoActual == estadoPatrulla) {
			temp = estadoPatrulla.recuerdaDireccion.normalized;
			anim.SetBool ("quieto", estadoPatrulla.quieto);
		}
		else if (estadoActual == estadoPersecucion){
			temp = estadoPersecucion.recuerdaDirec.normalized;
			if (estadoPersecucion.body.velocity.x == 0 && estadoPersecucion.body.velocity.y == 0) {
				quieto = true;
			}else{
				quieto = false;
			}
			anim.SetBool("quieto", quieto);
		}
		
		// Unlike VelX/VelY, these take the active state's remembered direction, computed just
		// above.
		anim.SetFloat("VelXrec", temp.x);
		anim.SetFloat("VelYrec", temp.y);

		if (estadoActual == estadoPatrulla && detector.detectado && !estadoPersecucion.parpadeando) {
			ActivarEstado(estadoPersecucion);
		}
		else if (estadoActual == estadoPersecucion && !detector.detectado || scriptGerrero.muerto) {
			if(!vida.muerto){
				detector.detectado = false;
				estadoPersecucion.apuntando = false;
				estadoPersecucion.envainando = false;
				ActivarEstado(estadoPatrulla);
			}
		}
	}

	public void ActivarEstado (MonoBehaviour nuevoEstado){
		if (estadoActual != null) {
			estadoActual.enabled = false;
		}

		estadoActual = nuevoEstado;
		estadoActual.enabled = true;
	}
}
