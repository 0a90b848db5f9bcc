/*
 * Launcher that aims at the warrior and spawns one projectile. After waiting 0.5 s it drives that
 * projectile's velocity each physics step, and it destroys only itself 3 s later.
 */
using UnityEngine;
using System.Collections;

public class ataqueLanzas : MonoBehaviour {
	
	private Vector3 direccionEnemi;
	private GameObject guerrero;
	public GameObject prefabProyectil;
	public GameObject Proyectil1;
	public Vector3 direccion1;
	public Vector3 enemigoDireccion;
	private bool apuntando;
	
	void Start () {
		apuntando = true;
		guerrero = GameObject.Find ("guerrero");
		// The aim is fixed once at Start; z is dropped so that transform.up stays in the 2D plane.
		direccionEnemi = guerrero.transform.position - transform.position;
		direccionEnemi = new Vector3 (direccionEnemi.x, direccionEnemi.y);
		transform.up = direccionEnemi;
		Vector3 Rotacion = transform.rotation.eulerAngles;
		Rotacion = new Vector3 (0f, 0f, Rotacion.z);
		Proyectil1 = Instantiate(prefabProyectil, new Vector2(transform.position.x,(transform.position.y + 0.1f)), Quaternion.identity) as GameObject;
		Proyectil1.transform.GetChild (0).rotation = transform.rotation;
		Proyectil1.transform.GetChild (1).rotation = transform.rotation;
		StartCoroutine (apuntar());
	}
	
	void FixedUpdate () {
		// Inside FixedUpdate Time.deltaTime is the fixed step, so with a 0.02 s step the speed is
		// 100 × 0.02 = 2 units per second.
		direccion1 = direccionEnemi.normalized * 100 * Time.deltaTime;
		if (Proyectil1 && !apuntando) {
			Proyectil1.GetComponent<Rigidbody2D>().velocity = direccion1;
		}
	}

	IEnumerator apuntar() {
		yield return new WaitForSeconds (0.5f);
		apuntando = false;
		StartCoroutine (desapareciendo());
	}
	
	IEnumerator desapareciendo() {
		yield return new WaitForSeconds (3f);
		Destroy (gameObject);
	}
}
