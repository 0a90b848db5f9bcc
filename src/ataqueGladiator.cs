using UnityEngine;
using System.Collections;

/// <summary>
/// Hero sword strike; the whole cast runs once in Start, and the object only stays 0.2 seconds to
/// animate.
/// </summary>
public class ataqueGladiator : MonoBehaviour {

	private movimiento scriptPj;
	//PARA GESTIONAR DAÑO GLADIATOR
	private Persigue otro;
	private PersigueMari otro2;
	private PersigueBossGato otro4;
	private PersiguePulpo otro1;
	private PersigueBossGob otro3;
	private PersigueSlime otroSlime;
	private Vector3 direccionPj;
	private Vector3 inicioAtaque;//AJUSTE DE DADO A SUPU DEL COLLIDER
	private GameObject ejes;
	public GameObject prefabChispas;
	private Animator anim;
	private int estado;

	public bool chocando;
	public bool columnando;
	public bool recibiendo;

	private SaveLoads scriptGuardado;
	private int nivel;
	//SONIDO
	public bancoSonidos bancoS;

	void Start () {

		//CALCULO DEL NIVEL ACTUAL TODO ESTE ROLLO
		scriptGuardado = GameObject.Find("Generador").GetComponent<SaveLoads>();
		//SONIDO ATAQUE
		bancoS = GameObject.Find ("BancoSonidos").GetComponent (typeof(bancoSonidos)) as bancoSonidos;
		bancoS.PlaySonidoPJ (0);
		// Damage level from experience thresholds 1000, 4000, 10000 and 20000, giving 0 to 4;
		// damage dealt is level plus one.
		if (scriptGuardado.exp >= 20000) {
			nivel = 4;
		} else if (scriptGuardado.exp >= 10000) {
			nivel = 3;
		} else if (scriptGuardado.exp >= 4000) {
			nivel = 2;
		} else if (scriptGuardado.exp >= 1000) {
			nivel = 1;
		} else {
			nivel = 0;
		}

		ejes = GameObject.Find ("guerrero");//BUSCO OBJETO ATACADO PARA SABER POSICIONES
		scriptPj = ejes.GetComponent (typeof(movimiento)) as movimiento;
		// Reparenting to the hero happens before the origin is computed, and later code uses
		// transform.parent as the hero position.
		transform.SetParent (ejes.transform);//ME HAGO HIJO PARA RETERNER MEJOR EL MOVIMIENTO
		anim = gameObject.GetComponent<Animator> ();
		StartCoroutine (desapareciendo ());
		// Direction is the hero's last remembered facing, and the cast goes 0.09 along it from the
		// midpoint between hero and sword.
		direccionPj = new Vector3 ( (scriptPj.recuerdaX),(scriptPj.recuerdaY));
		inicioAtaque = transform.position - ejes.transform.position;//DIRECCION ATAQUE DEL PJ
		inicioAtaque /= 2f;
		inicioAtaque = ejes.transform.position + inicioAtaque;//PUNTO MITAD DE COLLIDER Y DE DIR DEL ATAQUE DEL PJ
		atacar1 ();
	}

	void atacar1 () {
		// If the hero is already clashing or being hit when swinging, the strike does nothing at
		// all.
		if (chocando || scriptPj.recibiendo) {//SI YA HE IMPACTADO CON ALGO, NO INTERACTUO
		} else {
			RaycastHit2D[] hits = Physics2D.CircleCastAll ((Vector2)inicioAtaque, 0.14f, (Vector2)direccionPj, 0.09f);
			foreach (RaycastHit2D coliona in hits) {
				if (coliona.collider != null && !chocando && !scriptPj.recibiendo && !scriptPj.chocando) {
					if (coliona.collider.gameObject.tag == "torres"  && !columnando) {//SI SON TORRES
						//PRODUCIR EFECTO CHOQUE CON TORRE
						columnando = true;
						Vector3 mitadCuchillada = (coliona.transform.position - transform.parent.position);
						mitadCuchillada /= 10f;
						mitadCuchillada = transform.parent.position + mitadCuchillada;//DISTANCIA DESDE EL CENTRO
						Instantiate(prefabChispas, new Vector3(mitadCuchillada.x, mitadCuchillada.y+0.1f, mitadCuchillada.z), transform.rotation);//PREFAB CHISPAS CUANDO CHOCA LA ESPADA CON LA TORRE

					} else if (coliona.collider.gameObject.tag == "proyectil") {
						// Projectiles are assumed to carry homing; Destriur runs before the object
						// is destroyed.
						homing hijoPuta = coliona.collider.gameObject.GetComponent(typeof(homing)) as homing;
						hijoPuta.Destriur ();
						Destroy(coliona.collider.gameObject);
					}else if (coliona.collider.gameObject.tag == "armasEnemigas") {

						scriptPj.fuerzaFin = coliona.collider.transform.parent.position;//DIRECCION EN SIMNUL DEL PJ
						scriptPj.chocando = true;//MI ATAQUE DESACTIVO MOVIMIENTO DEL OTRO
						// Breaking after a weapon clash stops the strike from also damaging
						// anything later in the hit list.
						chocando = true;//I'M CHOCANDO

						//PARTICULAS CHOQUE

						Vector3 mitadCuchillada = (coliona.transform.position - transform.parent.position);
						mitadCuchillada /= 2f;
						mitadCuchillada = coliona.transform.position - mitadCuchillada;//PUNTO MEDIO DEL CHOQUE

						Instantiate(prefabChispas, new Vector3(mitadCuchillada.x, mitadCuchillada.y+0.1f, mitadCuchillada.z), transform.rotation);//CUANDO CHOCA LA ARMA CON LA ESPADA

						// The boss goblin and slime attacks have no Persigue on their parent, so
						// they are excluded from the knockback of the other wielder.
						if (coliona.collider.gameObject.name != "Bossgoblin(Clone)" && coliona.collider.gameObject.name != "ataqueSlime(Clone)" && coliona.collider.gameObject.name != "ataqueSlimeM(Clone)" && coliona.collider.gameObject.name != "ataqueSlimeS(Clone)" && coliona.collider.gameObject.name != "ataqueSlimeXS(Clone)") {
							otro = coliona.collider.transform.parent.GetComponent(typeof(Persigue)) as Persigue;

							if (!otro.chocando) {//IDENTIFICO SI OTRO A PASADO YA
								otro.fuerzaFin = transform.parent.position;//DIRECCION EN SIMNUL DEL PJ
								otro.chocando = true;//I'M CHOCANDO
							}
						}

						break;//CUANDO PASA POR ARMA

					} else if (coliona.collider.gameObject.tag == "enemigos") {
						// Each boss has its own chase script type, so each needs its own branch;
						// they all check only the normal blink flag.
						if (coliona.collider.gameObject.name == "BossMari(Clone)") {//ayuda
							otro2 = coliona.collider.gameObject.GetComponent(typeof(PersigueMari)) as PersigueMari;
							if (!otro2.parpadeando) {//HACIA LA BOLA MIENTRAS ATACO
								recibiendo = true;
								otro2.recibiendo = true;
								otro2.recibir (nivel + 1);
							}
						}else if (coliona.collider.gameObject.name == "Bossgoblin(Clone)") {//ayuda
							otro3 = coliona.collider.gameObject.GetComponent(typeof(PersigueBossGob)) as PersigueBossGob;
							if (!otro3.parpadeando) {//HACIA LA BOLA MIENTRAS ATACO
								recibiendo = true;
								otro3.recibiendo = true;
								otro3.recibir (nivel + 1);
							}
						}else if (coliona.collider.gameObject.name == "BossGato(Clone)") {//ayuda
							otro4 = coliona.collider.gameObject.GetComponent(typeof(PersigueBossGato)) as PersigueBossGato;
							if (!otro4.parpadeando) {//HACIA LA BOLA MIENTRAS ATACO
								recibiendo = true;
								otro4.recibiendo = true;
								otro4.recibir (nivel + 1);
							}
						}else if (coliona.collider.gameObject.name == "BossPulpo(Clone)") {//ayuda
							otro1 = coliona.collider.gameObject.GetComponent(typeof(PersiguePulpo)) as PersiguePulpo;
							if (!otro1.parpadeando) {//HACIA LA BOLA MIENTRAS ATACO
								recibiendo = true;
								otro1.recibiendo = true;
								otro1.recibir (nivel + 1);
							}
						}else if (coliona.collider.gameObject.name == "SlimG(Clone)" || coliona.collider.gameObject.name == "SlimM(Clone)" || coliona.collider.gameObject.name == "SlimS(Clone)" || coliona.collider.gameObject.name == "SlimXS(Clone)") {
							otroSlime = coliona.collider.gameObject.GetComponent(typeof(PersigueSlime)) as PersigueSlime;
							// Slimes are not given a recibiendo flag, unlike the other enemies.
							if (!otroSlime.parpadeandoSkill) {
								otroSlime.recibir (nivel+1);
							}
						} else {
							// Fallback for any other enemy-tagged object, assumed to carry
							// Persigue.
							otro = coliona.collider.gameObject.GetComponent(typeof(Persigue)) as Persigue;
							if (!otro.parpadeandoSkill && !otro.envistiendo) {//HACIA LA BOLA MIENTRAS ATACO
								recibiendo = true;
								otro.recibe = false;
								otro.recibiendo = true;
								otro.recibir (nivel+1);
							}
						}
					}//IF ENEMIGOS
				}
			}
		}
	}

	void Update() {

		//ANIMACIONES SPRITES GLADIATOR
		if (scriptPj.animEstado == 1 || scriptPj.animEstado == 2) {
			estado = 1;//NORTE
		} else if (scriptPj.animEstado == 3 || scriptPj.animEstado == 4) {
			estado = 2;//OESTE
		} else if (scriptPj.animEstado == 5 || scriptPj.animEstado == 6) {
			estado = 3;//SUR
		} else if (scriptPj.animEstado == 7 || scriptPj.animEstado == 8) {
			estado = 4;//ESTE
		}
		anim.SetInteger ("estado", estado);			
	}

	IEnumerator desapareciendo() {
		yield return new WaitForSeconds (0.2f);
		Destroy (gameObject);
	}
}
