/*
 * Copies a gnome enemy's Persigue state into its Animator each frame. Facing comes from the
 * remembered direction while it collides, is hit or attacks, and from velocity otherwise. It also
 * sets the attack, hit and death flags.
 */
using UnityEngine;

public class maquinaGnomo : MonoBehaviour {

	private Animator anim;

	public Persigue estadoPersecucion;
	public enemyVida vida;
	Vector2 temp;

	void Start () {
		anim   = gameObject.GetComponent<Animator>();
		estadoPersecucion = (Persigue) GetComponent (typeof(Persigue));
	}
	
	void Update () {
		if (estadoPersecucion.chocando || estadoPersecucion.recibiendo || estadoPersecucion.atacando) {
			temp = estadoPersecucion.recuerdaDirec.normalized;
		}else {
			temp = estadoPersecucion.body.velocity.normalized;
		}

		anim.SetFloat ("VelX", temp.x);
		anim.SetFloat ("VelY", temp.y);
		anim.SetBool ("ataca", estadoPersecucion.atacando);

		anim.SetBool("muere", vida.muerto);
		anim.SetBool ("recibe", estadoPersecucion.recibiendo);

	}

}
