using UnityEngine;
using System.Collections;

/// <summary>
/// Worm or boss bite; an overlap check around its own position, with no clash or pillar handling.
/// </summary>
public class ataqueGusano : MonoBehaviour {

	private Persigue scriptEnemigo;//DESACTIVAR MOVIMIENTO DEL ENEMIGO MIENTRAS ATACO
	private GameObject guerrero;
	private movimiento scriptGerrero;
	private Vector3 direccionEnemi;
	private GameObject ejes;
	public GameObject prefabChispas;
	public int estado;

	private SaveLoads scriptGuardado;
	private int dific;

	public bool chocando;
	public bool recibiendo;
	//SONIDO
	public bancoSonidos bancoS;

	/// <summary>
	/// Parent must carry Persigue even for the boss branch, which never reads it.
	/// </summary>
	void Start () {

		ejes = gameObject.transform.parent.gameObject;
		scriptEnemigo = ejes.GetComponent (typeof(Persigue)) as Persigue;
		guerrero = GameObject.Find ("guerrero");
		scriptGerrero = guerrero.GetComponent (typeof(movimiento)) as movimiento;
		scriptGuardado = GameObject.Find ("Generador").GetComponent (typeof(SaveLoads)) as SaveLoads;
		//SONIDO ATAQUE
		bancoS = GameObject.Find ("BancoSonidos").GetComponent (typeof(bancoSonidos)) as bancoSonidos;
		bancoS.PlaySonidoEneAta();
		dific = scriptGuardado.dificultad;
		StartCoroutine (desapareciendo ());
	}

	void FixedUpdate () {
		//CONTROL DEL ATAQUE (LOGICA)
		if (transform.parent.name == "BossMari(Clone)") {
			if (chocando || recibiendo) {//SI YA HE IMPACTADO CON ALGO, NO INTERACTUO
			} else {
				// Zero direction makes this a plain overlap test.
				RaycastHit2D[] hits = Physics2D.CircleCastAll ((Vector2)transform.position, 0.3f, new Vector2(0f,0f));
				foreach (RaycastHit2D coliona in hits) {
					if (coliona.collider != null && coliona.collider.gameObject.name == "guerrero" && !scriptGerrero.recibiendo && !scriptGerrero.parpadeando && !scriptGerrero.invul) {
						// recibiendo on the bite itself is never set, so the hero's recibiendo
						// flag alone prevents repeated hits.
						scriptGerrero.recibiendo = true;//(HACERLO EN MOVIMIENTO PARA QUE NO PUEDA CONTROLAR)
						// 20, 40, then 60 for any difficulty other than 0 or 1.
						if (dific == 0) {
							scriptGerrero.recibir (20);//LE RESTO X VIDA
						} else if (dific == 1) {
							scriptGerrero.recibir (40);//LE RESTO X VIDA
						} else {
							scriptGerrero.recibir (60);//LE RESTO X VIDA
						}
						scriptGerrero.atacando = false;//SI ME CHOCA ME QUITA EL ATAQUE
						// Knockback comes from the bite's own position, not the parent's.
						Vector3 posicionEmpujado = transform.position;
						scriptGerrero.fuerzaFin = posicionEmpujado;//DIRECCION EN SIMNUL DEL PJ
					}
				}
			}
		} else {
			if (chocando || recibiendo) {//SI YA HE IMPACTADO CON ALGO, NO INTERACTUO
			} else {
				// Ordinary worms use a 0.13 radius and skip the check while their owner is stunned
				// or clashing.
				RaycastHit2D[] hits = Physics2D.CircleCastAll ((Vector2)transform.position, 0.13f, new Vector2(0f,0f));
				foreach (RaycastHit2D coliona in hits) {
					if (coliona.collider != null && !chocando && !recibiendo && !scriptEnemigo.recibiendo && !scriptEnemigo.chocando) {
						if (coliona.collider.gameObject.name == "guerrero" && !scriptGerrero.recibiendo && !scriptGerrero.parpadeando && !scriptGerrero.invul) {
							scriptGerrero.recibiendo = true;//(HACERLO EN MOVIMIENTO PARA QUE NO PUEDA CONTROLAR)
							if (dific == 0) {
								scriptGerrero.recibir (20);//LE RESTO X VIDA
							} else if (dific == 1) {
								scriptGerrero.recibir (40);//LE RESTO X VIDA
							} else {
								scriptGerrero.recibir (60);//LE RESTO X VIDA
							}
							scriptGerrero.atacando = false;//SI ME CHOCA ME QUITA EL ATAQUE
							Vector3 posicionEmpujado = transform.position;
							scriptGerrero.fuerzaFin = posicionEmpujado;//DIRECCION EN SIMNUL DEL PJ
						}
					}
				}
			}
		}
	}

	void Update () {
		transform.position = new Vector3 (transform.position.x, transform.position.y, transform.parent.position.z - 0.01f);
	}

	IEnumerator desapareciendo() {
		yield return new WaitForSeconds (0.25f);
		Destroy (gameObject);
	}
}
