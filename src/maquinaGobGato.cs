/*
 * Mirrors a PersigueBossGato behaviour into Animator parameters every frame, and enables
 * estadoInicial once at Start. Velocity drives VelX/VelY, while the remembered direction drives
 * VelXrec/VelYrec, so movement and facing can differ.
 */
using UnityEngine;

public class maquinaGobGato : MonoBehaviour {

	AnimatorStateInfo estado;
	private Animator anim;

	private MonoBehaviour estadoActual;
	public MonoBehaviour estadoInicial;
	public PersigueBossGato estadoPersecucion;
	
	Vector2 temp;

	public enemyVida vida;
	
	void Start () {
		anim   = gameObject.GetComponent<Animator>();
		estadoPersecucion = (PersigueBossGato) GetComponent (typeof(PersigueBossGato));
		
		ActivarEstado (estadoInicial);
	}
	
	void Update () {

		// temp is reused: first the normalized velocity, then the remembered direction. A zero
		// velocity normalizes to a zero vector.
		temp = estadoPersecucion.body.velocity.normalized;


		anim.SetFloat("VelX", temp.x);
		anim.SetFloat("VelY", temp.y);

		temp = estadoPersecucion.recuerdaDirec.normalized;
		anim.SetFloat ("VelXrec", temp.x);
		anim.SetFloat ("VelYrec", temp.y);

		anim.SetBool("ataca", estadoPersecucion.atacando);
		anim.SetBool("ataca2", estadoPersecucion.atacando2);
		anim.SetBool("envainando", estadoPersecucion.envainando);
		anim.SetBool("invocando", estadoPersecucion.invocando);
		anim.SetBool("parado", estadoPersecucion.parado);
		anim.SetBool("muere", vida.muerto);
		anim.SetBool("recibe", estadoPersecucion.recibiendo);
		anim.SetBool("envistiendo", estadoPersecucion.envistiendo);
		anim.SetBool("quieto", estadoPersecucion.quieto);

	}
	
	public void ActivarEstado (MonoBehaviour nuevoEstado){
		if (estadoActual != null) {
			estadoActual.enabled = false;
		}
		
		estadoActual = nuevoEstado;
		estadoActual.enabled = true;
	}
}
