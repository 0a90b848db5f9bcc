using UnityEngine;
using System.Collections;

/// <summary>
/// Goblin swing; same clash and pillar logic as the other enemy swings, with damage chosen by the
/// parent's clone name.
/// </summary>
public class ataqueGob : MonoBehaviour {

	private Persigue scriptEnemigo;//DESACTIVAR MOVIMIENTO DEL ENEMIGO MIENTRAS ATACO
	private ataqueGladiator scriptAtaqueGlad;//PARA QUE ME ENCUENTRE ATAQUES GLAD
	private GameObject guerrero;
	private movimiento scriptGerrero;
	private Vector3 direccionEnemi;
	private Vector3 inicioAtaque;//AJUSTE DE DADO A SUPU DEL COLLIDER
	private GameObject ejes;
	public GameObject prefabChispas;
	private SaveLoads scriptGuardado;
	private int dific;

	public bool chocando;
	public bool columnando;
	public bool recibiendo;
	//SONIDO
	public bancoSonidos bancoS;

	void Start () {

		ejes = gameObject.transform.parent.gameObject;
		scriptEnemigo = ejes.GetComponent (typeof(Persigue)) as Persigue;
		guerrero = GameObject.Find ("guerrero");
		scriptGuardado = GameObject.Find ("Generador").GetComponent (typeof(SaveLoads)) as SaveLoads;
		//SONIDO ATAQUE
		bancoS = GameObject.Find ("BancoSonidos").GetComponent (typeof(bancoSonidos)) as bancoSonidos;
		bancoS.PlaySonidoEneAta();
		dific = scriptGuardado.dificultad;
		scriptGerrero = guerrero.GetComponent (typeof(movimiento)) as movimiento;
		StartCoroutine (desapareciendo ());
		// Direction is fixed at spawn; the origin, unlike ataqueGato, is also never updated, so it
		// stays where the swing started.
		direccionEnemi = new Vector3 ((scriptEnemigo.recuerdaDirec.x), (scriptEnemigo.recuerdaDirec.y));
		inicioAtaque = transform.position - ejes.transform.position;//DIRECCION ATAQUE
		inicioAtaque /= 2f;
		inicioAtaque = ejes.transform.position + inicioAtaque;//PUNTO MITAD DE COLLIDER Y DE DIR
	}

	void FixedUpdate () {
		//CONTROL DEL ATAQUE (LOGICA)
		if (chocando || recibiendo) {//SI YA HE IMPACTADO CON ALGO, NO INTERACTUO
		} else {
			// Smaller radius 0.08 but longer travel 0.1 than the other swings.
			RaycastHit2D[] hits = Physics2D.CircleCastAll ((Vector2)inicioAtaque, 0.08f, (Vector2)direccionEnemi, 0.1f);
			foreach (RaycastHit2D coliona in hits) {
				if (coliona.collider != null && !chocando && !recibiendo && !scriptEnemigo.recibiendo && !scriptEnemigo.chocando) {
					if (coliona.collider.gameObject.tag == "torres" && !columnando) {
						columnando = true;
						// Spark placed a tenth of the way from the goblin toward the pillar and
						// 0.1 higher.
						Vector3 mitadCuchillada = (coliona.transform.position - transform.parent.position);
						mitadCuchillada /= 10f;
						mitadCuchillada = transform.parent.position + mitadCuchillada;//PUNTO CERCANO AL CENTRO
						Instantiate(prefabChispas, new Vector3(mitadCuchillada.x, mitadCuchillada.y+0.1f, mitadCuchillada.z), transform.rotation);//CUANDO CHOCA LA ARMA CON LA TORRE
						break;
					} else if (coliona.collider.gameObject.name == "espadazo(Clone)") {
						scriptAtaqueGlad = coliona.collider.transform.GetComponent(typeof(ataqueGladiator)) as ataqueGladiator;//GLAD DE CHOQUE
						// Set first so the swing can no longer hit the hero after touching his
						// sword.
						chocando = true;//I'M CHOCANDO

						// Only the first side to see the clash pushes the hero and spawns sparks.
						if (!scriptAtaqueGlad.chocando && !scriptGerrero.chocando) {//IDENTIFICO SI OTRO A PASADO YA
							scriptGerrero.fuerzaFin = transform.parent.position;//DIRECCION EN SIMNUL DEL PJ
							scriptGerrero.chocando = true;
							//PARTICULAS CHOQUE

							Vector3 mitadCuchillada = (coliona.transform.position - transform.parent.position);
							// Halving and subtracting from the sword gives the clash midpoint,
							// e.g. goblin (0,0) and sword (0,1) gives (0,0.5).
							mitadCuchillada /= 2f;
							mitadCuchillada = coliona.transform.position - mitadCuchillada;//PUNTO MEDIO DEL CHOQUE
							Instantiate(prefabChispas, new Vector3(mitadCuchillada.x, mitadCuchillada.y+0.1f, mitadCuchillada.z), transform.rotation);//CUANDO CHOCA LA ARMA CON LA ESPADA
						}
						if (!scriptEnemigo.chocando) {//SI EL OTRO NO ME HA CHOCADO ANTES, SE ACTIVA EL ROUTIN
							scriptEnemigo.fuerzaFin = coliona.collider.transform.parent.position;
							scriptEnemigo.chocando = true;
						}
						break;//CUANDO PASA POR ARMA
					} else if (coliona.collider.gameObject.name == "guerrero" && !scriptGerrero.recibiendo && !scriptGerrero.parpadeando && !scriptGerrero.invul) {//EVENT(GESTION DE RECIBO) PASN 2 POR ESPADAZO Y 1 POR CUERPO
						recibiendo = true;//GESTION PA QUE NO ME PEGUE PASNDO POR TO EL CUERPO
						scriptGerrero.recibiendo = true;//(HACERLO EN MOVIMIENTO PARA QUE NO PUEDA CONTROLAR)
						// A parent with another name still hits, stuns and pushes the hero, but
						// deals no damage.
						if (transform.parent.name == "goblin(Clone)") {
							// Plain goblins deal 10, 20, then 30 for any other difficulty; the
							// sword variants deal double.
							if (dific == 0) {
								scriptGerrero.recibir (10);//LE RESTO X VIDA
							} else if (dific == 1) {
								scriptGerrero.recibir (20);//LE RESTO X VIDA
							} else {
								scriptGerrero.recibir (30);//LE RESTO X VIDA
							}
						}else if (transform.parent.name == "goblinEspada(Clone)") {
							if (dific == 0) {
								scriptGerrero.recibir (20);//LE RESTO X VIDA
							} else if (dific == 1) {
								scriptGerrero.recibir (40);//LE RESTO X VIDA
							} else {
								scriptGerrero.recibir (60);//LE RESTO X VIDA
							}
						}else if (transform.parent.name == "goblinEspada2(Clone)") {
							if (dific == 0) {
								scriptGerrero.recibir (20);//LE RESTO X VIDA
							} else if (dific == 1) {
								scriptGerrero.recibir (40);//LE RESTO X VIDA
							} else {
								scriptGerrero.recibir (60);//LE RESTO X VIDA
							}
						}
						scriptGerrero.atacando = false;//SI ME CHOCA ME QUITA EL ATAQUE
						Vector3 posicionEmpujado = transform.parent.position;
						// The goblin position is the point the hero is pushed away from.
						scriptGerrero.fuerzaFin = posicionEmpujado;//DIRECCION EN SIMNUL DEL PJ
					}
				}
			}
		}
	}

	void Update () {
		transform.position = new Vector3 (transform.position.x, transform.position.y, transform.parent.position.z - 0.01f);
	}

	IEnumerator desapareciendo() {
		yield return new WaitForSeconds (0.3f);
		Destroy (gameObject);
	}
}
