/*
 * Copies PersiguePulpo's abajo and hit flags and enemyVida's death flag into the Animator each
 * frame.
 */
using UnityEngine;

public class maquinaPulpo : MonoBehaviour {

	public Animator anim;

	public PersiguePulpo estadoPersecucion;
	public enemyVida vida;

	void Start () {
		estadoPersecucion = (PersiguePulpo) GetComponent (typeof(PersiguePulpo));
	}
	
	void Update () {
		anim.SetBool("abajo", estadoPersecucion.abajo);
		anim.SetBool("recibe", estadoPersecucion.recibiendo);
		anim.SetBool("muere", vida.muerto);
	}
}
