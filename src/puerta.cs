using UnityEngine;
using System.Collections;

/// <summary>
/// The exit door: once open, the hero walking into it ends the level with the victory poster.
/// </summary>
public class puerta : MonoBehaviour {

	public bool abierta;
	public float radio = 0.1f;
	bool terminada;

	public void abrir () {
		abierta = true;
		GetComponent<Animator> ().SetBool ("abierta", true);
	}

	void FixedUpdate () {
		if (!abierta || terminada) {
			return;
		}
		foreach (Collider2D otro in Physics2D.OverlapCircleAll (transform.position, radio)) {
			if (otro.gameObject.name == "guerrero") {
				terminada = true;
				movimiento pj = (movimiento)otro.GetComponent (typeof(movimiento));
				pj.terminado = true;
				miVida vida = (miVida)GameObject.Find ("corazones").GetComponent (typeof(miVida));
				StartCoroutine (vida.finalizar ());
			}
		}
	}
}
