/*
 * Short-lived area attack tied to the warrior. Start reads the skill level and turns the two
 * children toward the warrior's sitioAtaque. Each physics step then damages every overlapping
 * enemy according to that level. A coroutine destroys the object 0.9 s after Start.
 */
using UnityEngine;
using System.Collections;

public class ataqueEmbiste : MonoBehaviour {

	//PARA GESTIONAR DAÑO GLADIATOR
	private Persigue otro;
	private PersigueSlime otro2;
	public bool chocando;
	public bool columnando;
	public bool recibiendo;
	private movimiento scriptGuerrero;

	private SaveLoads scriptGuardado;
	private int nivel;

	void Start () {

		//MIRAR NIVEL
		scriptGuardado = GameObject.Find("Generador").GetComponent<SaveLoads>();
		// The level comes from slot 2 of estadoSkills. FixedUpdate only deals damage for levels 1,
		// 2 and 3 (2, 3 and 5 points), so any other value makes the attack harmless.
		nivel = scriptGuardado.estadoSkills [2];

		scriptGuerrero = GameObject.Find ("guerrero").GetComponent<movimiento> ();

		transform.right = scriptGuerrero.sitioAtaque;
		transform.rotation = Quaternion.identity;

		// Only the children are turned toward sitioAtaque; the root keeps the identity rotation
		// set just above.
		transform.GetChild (0).right = scriptGuerrero.sitioAtaque;
		transform.GetChild (1).right = scriptGuerrero.sitioAtaque;

		StartCoroutine (desapareciendo ());
	}

	void FixedUpdate () {
		
		// A zero direction turns the cast into a plain overlap test of radius 0.18 around the
		// current position, repeated every physics step while the object lives.
		RaycastHit2D[] hits = Physics2D.CircleCastAll((Vector2)transform.position, 0.18f, new Vector2(0f, 0f));
		foreach (RaycastHit2D coliona in hits) {
			if ( coliona.collider != null && coliona.collider.gameObject.tag == "enemigos" ) {//DETECCION SI SON ENEMIGOS
				// Slimes are recognised by their clone name and reached through PersigueSlime;
				// every other enemy goes through Persigue.
				if ( coliona.collider.gameObject.name == "SlimG(Clone)" || coliona.collider.gameObject.name == "SlimM(Clone)" || coliona.collider.gameObject.name == "SlimS(Clone)" || coliona.collider.gameObject.name == "SlimXS(Clone)") {
					otro2 = coliona.collider.gameObject.GetComponent(typeof(PersigueSlime)) as PersigueSlime;
					if (!otro2.parpadeandoTornado) {//HACIA LA BOLA MIENTRAS ATACO
						if (nivel == 1) {
							otro2.recibir (2);
						} else if (nivel == 2) {
							otro2.recibir (3);
						} else if (nivel == 3){
							otro2.recibir (5);
						}
					}
				} else {
					otro = coliona.collider.gameObject.GetComponent(typeof(Persigue)) as Persigue;
					// Regular enemies are skipped while parpadeandoTornado or envistiendo is set;
					// on a hit their recibe and recibiendo flags change before damage is applied.
					if (!otro.parpadeandoTornado && !otro.envistiendo) {//HACIA LA BOLA MIENTRAS ATACO
						recibiendo = true;
						otro.recibe = false;
						otro.recibiendo = true;
						if (nivel == 1) {
							otro.recibir (2);
						} else if (nivel == 2) {
							otro.recibir (3);
						} else if (nivel == 3){
							otro.recibir (5);
						}
					}
				}
			}
		}
	}

	IEnumerator desapareciendo() {
		yield return new WaitForSeconds (0.9f);
		Destroy (gameObject);
	}
}
