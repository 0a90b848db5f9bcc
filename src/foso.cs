/*
 * Plays a pit opening. It switches the ice layer's animator to thawing, slides the circle collider
 * down while the camera shakes, and after one second activates the boss and hides the ice.
 * terminar reverses this, then swaps colliders.
 */
using UnityEngine;
using System.Collections;

public class foso : MonoBehaviour {
	public GameObject Boss;
	public GameObject Capahielo;
	public CircleCollider2D coliderCircular;

	private Animator hielo;
	private  bool deshielo;
	private smothCamara camaraRig;

	private SpriteRenderer tempHielo;

	// Use this for initialization
	void Start () {
		Capahielo = GameObject.Find ("CapaHielo");
		tempHielo = Capahielo.GetComponent<SpriteRenderer> ();
		camaraRig = GameObject.Find ("cameraRig").GetComponent (typeof(smothCamara)) as smothCamara;
		this.hielo = GameObject.Find ("CapaHielo").GetComponent<Animator>();
		StartCoroutine (empezar ());
	}

	IEnumerator empezar(){
		deshielo = true;
		this.hielo.SetBool ("deshielo",deshielo);
		coliderCircular.enabled = true;
		StartCoroutine (moverColider ());
		StartCoroutine (camaraRig.Shake (-1, 20, 1, 0.05f));
		yield return new WaitForSeconds (1);
		Boss.SetActive (true);
		tempHielo.color = new Color (1,1,1, 0);
	}

	IEnumerator moverColider(){
		// The offset drops 0.1 every 0.05 s until it is at or below 0.5; starting from 1.5 that
		// takes 10 steps.
		while (coliderCircular.offset.y > 0.5f) {
			coliderCircular.offset = coliderCircular.offset - new Vector2 (0, 0.1f);
			yield return new WaitForSeconds (0.05f);
		}
	}
	public IEnumerator terminar(){
		deshielo = false;
		this.hielo.SetBool ("deshielo",deshielo);
		while (tempHielo.color.a < 1f) // better to not compare floats for equality
		{
			Color c = tempHielo.color;
			c.a += 0.1f;
			tempHielo.color = c;
			yield return new WaitForSeconds (0.07f);
		}
		// Colliders are swapped only after the ice is opaque again; starting from alpha 0 that
		// takes 10 steps, about 0.7 s.
		GetComponent<CircleCollider2D> ().enabled = false;
		GetComponent<BoxCollider2D> ().enabled = true;
	}


}
