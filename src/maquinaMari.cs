/*
 * Feeds a body Animator and a wing Animator from PersigueMari each frame. Only the horizontal VelX
 * is sent.
 */
using UnityEngine;

public class maquinaMari : MonoBehaviour {

	public Animator anim;
	public Animator animAlas;
	public PersigueMari estadoPersecucion;

	Vector2 temp;
	public enemyVida vida;

	void Start () {
		estadoPersecucion = (PersigueMari) GetComponent (typeof(PersigueMari));
	}
	
	void Update () {

		// While it collides, is hit or attacks, the remembered direction stands in for velocity.
		if (estadoPersecucion.chocando || estadoPersecucion.recibiendo || estadoPersecucion.atacando) {
			temp = estadoPersecucion.recuerdaDirec.normalized;
		}else {
			temp = estadoPersecucion.body.velocity.normalized;
		}

		anim.SetFloat("VelX", temp.x);

		anim.SetBool("ataca", estadoPersecucion.atacando);
		anim.SetBool("apunta", estadoPersecucion.apuntando);
		anim.SetBool("muere", vida.muerto);
		anim.SetBool("recibe", estadoPersecucion.recibiendo);
		anim.SetBool("planta", estadoPersecucion.plantando);
		anim.SetBool("invoca", estadoPersecucion.invocando);
		anim.SetBool("descansando", estadoPersecucion.descansando);
		animAlas.SetBool("quietas", estadoPersecucion.alasQuietas);
		// The wings' "rotas" flag follows the enemy's death flag.
		animAlas.SetBool("rotas", vida.muerto);

	}

}
