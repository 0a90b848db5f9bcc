using UnityEngine;
using System.Collections;

/// <summary>
/// Enemy sword swing spawned as a child of the attacking enemy; it lives 0.3 seconds and resolves
/// at most one hit, clash or pillar spark.
/// </summary>
public class ataqueGato : MonoBehaviour {

	private Persigue scriptEnemigo;//DESACTIVAR MOVIMIENTO DEL ENEMIGO MIENTRAS ATACO
	private ataqueGladiator scriptAtaqueGlad;//PARA QUE ME ENCUENTRE ATAQUES GLAD
	private GameObject guerrero;
	private movimiento scriptGerrero;
	private Vector3 direccionEnemi;
	private Vector3 inicioAtaque;//AJUSTE DE DADO A SUPU DEL COLLIDER
	private GameObject ejes;
	public GameObject prefabChispas;

	public bool chocando;
	public bool columnando;
	public bool recibiendo;

	private SaveLoads scriptGuardado;
	private int dific;
	//SONIDO
	public bancoSonidos bancoS;

	void Start () {

		// The parent must carry Persigue, since its recibiendo and chocando flags gate every hit.
		ejes = gameObject.transform.parent.gameObject;
		scriptEnemigo = ejes.GetComponent (typeof(Persigue)) as Persigue;
		guerrero = GameObject.Find ("guerrero");
		scriptGerrero = guerrero.GetComponent (typeof(movimiento)) as movimiento;
		scriptGuardado = GameObject.Find ("Generador").GetComponent (typeof(SaveLoads)) as SaveLoads;
		bancoS = GameObject.Find ("BancoSonidos").GetComponent (typeof(bancoSonidos)) as bancoSonidos;
		bancoS.PlaySonidoEneAta();
		dific = scriptGuardado.dificultad;
		StartCoroutine (desapareciendo ());
		// Cast direction is fixed at spawn from the enemy's remembered facing; later turns do not
		// change it.
		direccionEnemi = new Vector3 ((scriptEnemigo.recuerdaDirec.x), (scriptEnemigo.recuerdaDirec.y));
		// Cast origin is the midpoint between the enemy and this object, e.g. enemy at (0,0) and
		// swing at (0.4,0) gives (0.2,0).
		inicioAtaque = transform.position - ejes.transform.position;//DIRECCION ATAQUE
		inicioAtaque /= 2f;
		inicioAtaque = ejes.transform.position + inicioAtaque;//PUNTO MITAD DE COLLIDER Y DE DIR
	}

	void FixedUpdate () {
		//CONTROL DEL ATAQUE (LOGICA)
		if (chocando || recibiendo) {//SI YA HE IMPACTADO CON ALGO, NO INTERACTUO
		} else {
			// Short cast of radius 0.12 moved 0.06 along the facing from the midpoint.
			RaycastHit2D[] hits = Physics2D.CircleCastAll ((Vector2)inicioAtaque, 0.12f, (Vector2)direccionEnemi, 0.06f);
			foreach (RaycastHit2D coliona in hits) {
				if (coliona.collider != null && !chocando && !recibiendo && !scriptEnemigo.recibiendo && !scriptEnemigo.chocando) {
					if (coliona.collider.gameObject.tag == "torres" && !columnando) {
						columnando = true;
						// Spark sits a tenth of the way from the enemy toward the pillar, raised
						// 0.1, so it shows near the wielder rather than inside the pillar.
						Vector3 mitadCuchillada = (coliona.transform.position - transform.parent.position);
						mitadCuchillada /= 10f;
						mitadCuchillada = transform.parent.position + mitadCuchillada;//PUNTO CERCANO AL CENTRO
						Instantiate(prefabChispas, new Vector3(mitadCuchillada.x, mitadCuchillada.y+0.1f, mitadCuchillada.z), transform.rotation);//CUANDO CHOCA LA ARMA CON LA TORRE
						break;
					} else if (coliona.collider.gameObject.name == "espadazo(Clone)") {
						scriptAtaqueGlad = coliona.collider.transform.GetComponent(typeof(ataqueGladiator)) as ataqueGladiator;//GLAD DE CHOQUE
						// Set before the checks below so this swing never hits the hero after a
						// clash.
						chocando = true;//I'M CHOCANDO

						// Only the first side to detect the clash pushes the hero back and spawns
						// sparks, which avoids doubled effects when both swings see each other.
						if (!scriptAtaqueGlad.chocando && !scriptGerrero.chocando) {//IDENTIFICO SI OTRO A PASADO YA
							scriptGerrero.fuerzaFin = transform.parent.position;//DIRECCION EN SIMNUL DEL PJ
							scriptGerrero.chocando = true;
							//PARTICULAS CHOQUE

							Vector3 mitadCuchillada = (coliona.transform.position - transform.parent.position);
							// Halving and subtracting from the hero sword's position gives the
							// midpoint, e.g. enemy at (0,0) and sword at (1,0) gives (0.5,0).
							mitadCuchillada /= 2f;
							mitadCuchillada = coliona.transform.position - mitadCuchillada;//PUNTO MEDIO DEL CHOQUE

							Instantiate(prefabChispas, new Vector3(mitadCuchillada.x, mitadCuchillada.y+0.1f, mitadCuchillada.z), transform.rotation);//CUANDO CHOCA LA ARMA CON LA ESPADA
						}
						if (!scriptEnemigo.chocando) {//SI EL OTRO NO ME HA CHOCADO ANTES, SE ACTIVA EL ROUTIN
							scriptEnemigo.fuerzaFin = coliona.collider.transform.parent.position;
							scriptEnemigo.chocando = true;
						}
						break;//CUANDO PASA POR ARMA
					} else if (coliona.collider.gameObject.name == "guerrero" && !scriptGerrero.recibiendo && !scriptGerrero.parpadeando && !scriptGerrero.invul) {
						//EVENT(GESTION DE RECIBO) PASN 2 POR ESPADAZO Y 1 POR CUERPO
						recibiendo = true;//GESTION PA QUE NO ME PEGUE PASNDO POR TO EL CUERPO
						scriptGerrero.recibiendo = true;//(HACERLO EN MOVIMIENTO PARA QUE NO PUEDA CONTROLAR)
						// Difficulty 0 and 1 map to 20 and 40; any other value, not just 2, deals
						// 60.
						if (dific == 0) {
							scriptGerrero.recibir (20);//LE RESTO X VIDA
						} else if (dific == 1) {
							scriptGerrero.recibir (40);//LE RESTO X VIDA
						} else {
							scriptGerrero.recibir (60);//LE RESTO X VIDA
						}
						scriptGerrero.atacando = false;//SI ME CHOCA ME QUITA EL ATAQUE
						Vector3 posicionEmpujado = transform.parent.position;
						// The enemy position is handed over as the point the hero is pushed away
						// from.
						scriptGerrero.fuerzaFin = posicionEmpujado;//DIRECCION EN SIMNUL DEL PJ
					}
				}
			}
		}
	}

	void Update () {
		// Kept just in front of the parent in depth so it draws over the enemy.
		transform.position = new Vector3 (transform.position.x, transform.position.y, transform.parent.position.z - 0.01f);

		// Origin is recomputed every frame because the swing follows its parent while the
		// direction stays fixed.
		inicioAtaque = transform.position - ejes.transform.position;//DIRECCION ATAQUE
		inicioAtaque /= 2f;
		inicioAtaque = ejes.transform.position + inicioAtaque;//PUNTO MITAD DE COLLIDER Y DE DIR
	}

	IEnumerator desapareciendo() {
		yield return new WaitForSeconds (0.3f);
		Destroy (gameObject);
	}
}
