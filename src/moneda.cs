/*
 * Runs a dropped coin that drifts for 1.3 s and then stops. It blinks after 4 s more and destroys
 * its grandparent 3 s later. When the "guerrero" object touches it, its value is added to the
 * dinero counter on "textoDinero".
 */
using UnityEngine;
using System.Collections;

public class moneda : MonoBehaviour {
	float velocidad;
	Vector2 puntoInicio, puntoFin, direccion, floatRange;
	public Rigidbody2D body;
	float floatRangeX, floatRangeY;
	public bool quieto, parpadea;
	bool cojida;
	WaitForSeconds shortWait = new WaitForSeconds(1.3f);
	WaitForSeconds longWait = new WaitForSeconds(4.0f);
	WaitForSeconds mediumWait = new WaitForSeconds(3.0f);
	public Animator anim;
	dinero cantidadDinero;
	public GameObject dinero;
	void Start () {
		anim = gameObject.GetComponent<Animator> ();
		dinero = GameObject.Find ("textoDinero");
		cantidadDinero = (dinero)this.dinero.GetComponent (typeof (dinero));
		floatRangeX = UnityEngine.Random.Range (-1f,1f);
		floatRangeY = UnityEngine.Random.Range (-1f,1f);
		floatRange = new Vector2(floatRangeX, floatRangeY);
		puntoInicio = transform.localPosition;
		anim.SetBool ("parpadea", parpadea);
		velocidad = 10f;
		StartCoroutine(contador());
	}
	void FixedUpdate () {
		if (!quieto) {
			// puntoFin minus puntoInicio is just -floatRange, so the drift direction is fixed at
			// Start. With a 0.02 s fixed step, the speed is 0.2 units per second.
			puntoFin = puntoInicio - floatRange;
			direccion = (puntoFin - puntoInicio).normalized;
			direccion = direccion * velocidad * Time.deltaTime;
			body.velocity = direccion;
		}
	}
	void OnTriggerEnter2D(Collider2D other){
		// Si toca el player desaparece mas dinero
		if (other.gameObject.name == "guerrero" && !cojida) {
			cojida=true;
			// The value comes from the object's name: "monedaPeq" gives 1 and "moneda" gives 5.
			// Any other name adds nothing.
			if (gameObject.name == "monedaPeq") {
				cantidadDinero.subeDinero(1);
			Destroy (transform.parent.parent.gameObject);
			} else if (gameObject.name == "moneda") {
				cantidadDinero.subeDinero(5);
			Destroy (transform.parent.parent.gameObject);
			}
		}
	}
	IEnumerator contador() {
		yield return shortWait;
		this.gameObject.GetComponent<Collider2D> ().enabled = true;
		quieto = true;
		// Zeroing the velocity and making the body kinematic leaves the coin resting where it
		// stopped.
		body.velocity = new Vector2(0,0);
		body.isKinematic = true;
		yield return longWait;
		parpadea = true;
		anim.SetBool ("parpadea", parpadea);
		yield return mediumWait;
		Destroy (transform.parent.parent.gameObject);
	}
}
