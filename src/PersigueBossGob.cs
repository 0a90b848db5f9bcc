/*
 * A boss enemy that chases the player and, once close, picks one of three attacks at random,
 * steering its Rigidbody2D every physics step. The boolean flags are the shared state. FixedUpdate
 * reads them in a fixed priority order to choose this step's velocity, while the coroutines set
 * and clear them on timers. Damage comes in through recibir, which forwards it to the health
 * component and starts a short blink; the blink keeps the boss standing still and stops new
 * attacks. On spawn, apareciendo drops the boss into place and sets choca, so the chase and attack
 * logic stays off until the intro ends.
 */
using UnityEngine;
using System.Collections;

public class PersigueBossGob : MonoBehaviour {

	//player
	private GameObject pj;

	//posiciones inicio y fin
	private Vector3 puntoInicio;
	public Vector3 puntoFin;
	public Vector3 direccion;
	public Vector3 direccionNorm;
	public Vector3 recuerdaDirec;
	public Vector3 recuerdaDirec2;

	//velocidad
	private float velocidad=25f;

	//movimiento fisico
	public Rigidbody2D body;

	//ataque
	public GameObject prefabEspadazo, prefabEspadazo2, prefabEspadazo3;

	//sangre
	public GameObject prefabSangre;

	//estados
	public bool atacando, apuntando, envainando, envistiendo, esperando, pensando, recibiendo, recibe, chocando, choca,parado,quieto,parpadeando,gnomeando; 

	/// <summary>
	/// Distance to the player below which an attack is chosen; set to 2.2 in Awake.
	/// </summary>
	private float rango;

	public Vector3 temp;

	//cogiendo sitio para ataque
	public Vector3 sitioAtaque;

	//fuerza de impacto
	private Vector3 fuerzaInicio;
	public Vector3 fuerzaFin;
	private Vector3 fuerza;

	//vida
	public enemyVida vida;

	//polvo
	public GameObject polvo,sombra;

	//sensor de deteccion
	public detector detector;

	//camara

	private smothCamara camaraRig;

	//corutinas
	private Coroutine CoAtacar;
	private Coroutine CoParar;


	void Awake () {
		camaraRig = (smothCamara)GameObject.Find ("cameraRig").GetComponent(typeof(smothCamara));
		StartCoroutine (apareciendo());
		rango = 2.2f;
		pj = GameObject.Find ("guerrero");
		body = GetComponent<Rigidbody2D>();
		puntoFin = pj.transform.position;
	}

	void FixedUpdate () {
		
		// An exact zero velocity makes the body kinematic, so physics contacts can't shove the
		// boss while it idles; any nonzero velocity set later turns physics back on.
		if (body.velocity.x == 0 && body.velocity.y == 0) {
			quieto = true;
			puntoInicio = transform.position;
			recuerdaDirec = (puntoFin - puntoInicio).normalized;
			body.isKinematic = true;
		} else {
			quieto = false;
			body.isKinematic = false;
		}

		//muere
		if (vida.muerto == true) {
			// On death the running attack is stopped, and velocidad 0 makes direccion, and so the
			// velocity, zero.
			if (CoAtacar != null) {
				StopCoroutine(CoAtacar);
			}
			envistiendo = false;
			gameObject.GetComponent<Collider2D>().enabled = false;
			velocidad = 0f;
			puntoInicio = transform.position;
			puntoFin = pj.transform.position;
			direccion = (puntoFin-puntoInicio).normalized * velocidad * Time.deltaTime;
			body.velocity = direccion;
		} else {
			var vectorHaciaPj = (pj.transform.position - transform.position).normalized;
			temp = transform.position - pj.transform.position;
			// New decisions happen only when no action flag is set; while any flag is set, one of
			// the branches below handles that action.
			if (atacando == false && recibiendo == false && parado == false && envainando == false && apuntando == false && envistiendo == false && choca == false) {
				puntoInicio = transform.position;
				puntoFin = pj.transform.position;
				direccionNorm = (puntoFin-puntoInicio).normalized;
				if (temp.magnitude < rango && pensando == false && parpadeando == false && gnomeando == false) {
					if (detector.detectado ) {
						// The integer Random.Range excludes its upper bound, so di is 0, 1 or 2,
						// each with one chance in three.
						int di = Random.Range (0, 3);
						if (di < 1) {
							apuntando = true;
							atacando = true;
							CoAtacar = StartCoroutine(atacarBoss());
						} else if (di < 2) {
							atacando = true;
							CoAtacar = StartCoroutine(atacar());
						} else if (di < 3) {
							envistiendo = true;
							parado = true;
							// gnomeando makes atacarBoss2 chain into atacar when it lands. The
							// charge itself follows direccionNorm, not puntoFin.
							puntoFin = new Vector3(0,0,0);
							gnomeando=true;
							CoAtacar = StartCoroutine(atacarBoss2());
						}
					} else if (detector.detectado == false && parpadeando==false) {
						// di is 0 to 4: 0–1 melee (2/5), 2–3 pause for two seconds (2/5), 4 jump
						// attack (1/5).
						int di = Random.Range (0, 5);
						if (di < 2) {
							atacando = true;
							CoAtacar = StartCoroutine(atacar());
						} else if (di < 4) {
							pensando = true;
							StartCoroutine (pensar ());
						} else if (di < 5) {
							envistiendo = true;
							parado = true;
							CoAtacar = StartCoroutine(atacarBoss2());
						}
					} else {
						puntoInicio = transform.position;
						puntoFin = pj.transform.position;
						velocidad = 7f;
						direccion = (puntoFin-puntoInicio).normalized * velocidad * Time.deltaTime;
						body.velocity = direccion;
					}
				} else {
					puntoInicio = transform.position;
					if (parpadeando == true) {
						puntoFin = transform.position;
					} else {
						puntoFin = pj.transform.position;
					}
					velocidad = 7f;
					// Time.deltaTime inside FixedUpdate is the fixed step, so with the default
					// 0.02 s the speed is 7 × 0.02 = 0.14 units per second.
					direccion = (puntoFin-puntoInicio).normalized * velocidad * Time.deltaTime;
					body.velocity = direccion;
				}

				// Kept up to date on each idle step so a charge that starts on the next step heads
				// toward where the player was last seen.
				direccionNorm = (puntoFin-puntoInicio).normalized;

			} else if (recibiendo == true) {
				if (recibe == false) {
					recibe = true;
				}
				velocidad = 0f;
				fuerza = (fuerzaInicio-fuerzaFin).normalized * velocidad * Time.deltaTime;
				body.velocity = fuerza;
			} else if (atacando == true && recibiendo == false && parado == false && envainando == false) {
				velocidad = 20f;
				direccion = (puntoFin-puntoInicio).normalized * velocidad * Time.deltaTime;
				// The boss stays still during the wind-up; direccion is computed but multiplied by
				// zero.
				body.velocity = direccion*0f;
			} else if (parado == true || envainando == true) {
				puntoInicio = transform.position;
				direccion = (puntoFin-puntoInicio).normalized * velocidad * Time.deltaTime;
				body.velocity = direccion*0f;

			} else if (esperando == true) {
				// While waiting after landing, the boss only drifts very slightly along its last
				// direccion.
				body.velocity = (direccion.normalized*0.01f) * Time.deltaTime;
			} else if (apuntando == true) {

				// The debug ray shows only in the editor's Scene view.
				Ray ray2 = new Ray (new Vector2 (transform.position.x, transform.position.y + 0.15f), recuerdaDirec);
				Debug.DrawRay (ray2.origin, ray2.direction, Color.red);

				velocidad = 20f;
				puntoInicio = transform.position;
				puntoFin = pj.transform.position;
				direccion = (puntoFin-puntoInicio).normalized * velocidad * Time.deltaTime;
				direccionNorm = (puntoFin-puntoInicio).normalized;
				body.velocity = direccion*0f;
				direccion = (puntoFin-puntoInicio).normalized;

			} else if (envistiendo == true) {
				// Charge speed: 100 × 0.02 = 2 units per second along the direction frozen on the
				// last idle step.
				velocidad = 100f;
				body.velocity = direccionNorm * velocidad * Time.deltaTime;
			}
		}
	}

	public IEnumerator pensar(){
		yield return new WaitForSeconds (2f);
		pensando = false;
	}

	/// <summary>
	/// Public entry point for hits; it wraps the coroutine so callers don't have to start it.
	/// </summary>
	public void recibir(int danioEnemi){
		StartCoroutine (recibir2 (danioEnemi));
	}

	public IEnumerator recibir2(int danioEnemi2){
		vida.danioEnemigo (danioEnemi2);
		if (vida.muerto == false) {
			StartCoroutine (parpadeo());
		}
		// Blood appears 0.2 above the boss and 0.1 nearer on z, parented so it follows the boss,
		// and is removed after 0.15 s.
		var sangreClone = (GameObject)Instantiate (prefabSangre, new Vector3(transform.position.x,transform.position.y+0.2f,transform.position.z-0.1f), prefabSangre.transform.rotation);
		sangreClone.transform.parent = transform;
		yield return new WaitForSeconds (0.15f);
		Destroy (sangreClone);
		// Clearing recibe matters because atacar and atacarBoss2 cancel their strike if recibe is
		// still true when their wind-up ends.
		recibe = false;
		recibiendo = false;
	}

	//corutina de ataque
	private IEnumerator atacar(){
		// The direction is frozen at the start, and the strike spawns 1/25 of a unit (0.04) ahead
		// of the boss.
		recuerdaDirec = direccionNorm;
		recuerdaDirec2 = direccionNorm;
		Vector3 sitioAtaque = transform.position + recuerdaDirec/25;
		yield return new WaitForSeconds (1f);
		if (recibe == false && envainando == false) {
			var Clone4 = (GameObject)Instantiate (prefabEspadazo, sitioAtaque, transform.rotation);
			Clone4.transform.parent = transform;
			// envainar clears atacando after 0.9 s but keeps envainando for 3.5 s in all, which
			// acts as the cooldown before the next decision.
			StartCoroutine (envainar ());	
			gnomeando = false;
		} else {
			atacando = false;
			gnomeando = false;
		}
	}

	private IEnumerator atacarBoss(){
		yield return new WaitForSeconds (1.33f);
		// This strike is spawned one unit further on z and isn't parented, so it stays where the
		// boss was.
		var Clone4 = (GameObject)Instantiate (prefabEspadazo2, new Vector3(transform.position.x,transform.position.y,transform.position.z+1f), transform.rotation);
		StartCoroutine (envainar ());	
	}

	private IEnumerator atacarBoss2(){
		gameObject.tag = "torres";
		gameObject.layer = 15;
		yield return new WaitForSeconds (1f);
		// Clearing parado lets FixedUpdate's envistiendo branch move the boss during the hop.
		parado = false;
		if (recibe == false && envainando == false) {
			sombra.GetComponent<SpriteRenderer>().enabled = true;
			// The boss rises 5 × 0.05 = 0.25 units while the shadow drops by the same amount, so
			// the shadow stays at ground level; the second loop reverses both.
			for (int sube = 0; sube < 5; sube++) {
				transform.position = new Vector2(transform.position.x,transform.position.y+ 0.05f);
				sombra.transform.position = new Vector2(sombra.transform.position.x,sombra.transform.position.y- 0.05f);
				yield return new WaitForSeconds (0.05f);
			}
			for (int sube = 0; sube < 5; sube++) {
				transform.position = new Vector2(transform.position.x,transform.position.y- 0.05f);
				sombra.transform.position = new Vector2(sombra.transform.position.x,sombra.transform.position.y+ 0.05f);
				yield return new WaitForSeconds (0.05f);
			}
			polvo.SetActive(true);

			sombra.GetComponent<SpriteRenderer>().enabled = false;
			var Clone4 = (GameObject)Instantiate (prefabEspadazo3, new Vector3(transform.position.x,transform.position.y,transform.position.z+1f), transform.rotation);
			Clone4.transform.parent = transform;
			yield return new WaitForSeconds (0.5f);
			polvo.SetActive(false);
			gameObject.tag = "enemigos";
			gameObject.layer = 13;
			esperando = true;
			yield return new WaitForSeconds (0.5f);
			esperando = false;
			envistiendo = false;
			// When the jump came from the detected branch, a melee attack follows right away,
			// aimed at the player's current position.
			if (gnomeando == true) {
				atacando = true;
				puntoInicio = transform.position;
				puntoFin = pj.transform.position;
				direccionNorm = (puntoFin-puntoInicio).normalized;
				CoAtacar = StartCoroutine (atacar ());	
			} else {
				// Otherwise the boss holds still for 0.5 s before it can decide again.
				StartCoroutine (parar ());	
			}

		} else {
			gameObject.tag = "enemigos";
			gameObject.layer = 13;
			gnomeando = false;
			envistiendo = false;
		}
	}

	private IEnumerator envainar(){
		envainando = true;
		yield return new WaitForSeconds (0.9f);
		atacando = false;
		apuntando = false;
		yield return new WaitForSeconds (2.6f);
		envainando = false;
		puntoFin = pj.transform.position;
	}

	/// <summary>
	/// Also clears recibe, so a pending hit flag can't cancel the next strike.
	/// </summary>
	private IEnumerator parar(){
		parado = true;
		yield return new WaitForSeconds (0.5f);
		recibe = false;
		parado = false;
	}

	//corutina de parpadeo cuando recive golpe
	private IEnumerator parpadeo(){
		parpadeando = true;
		// The loop body runs once: a 0.1 s red tint, then 0.05 s back to white.
		for (int a = 0; a < 1; a++) {
			GetComponent<SpriteRenderer> ().color = new Color (1f, 0.5f, 0.5f, 1f);
			yield return new WaitForSeconds (0.1f);
			GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
			yield return new WaitForSeconds (0.05f);
		}
		parpadeando = false;
	}

	private IEnumerator apareciendo(){
		parpadeando = true;
		choca = true;
		// The boss descends 20 × 0.1 = 2 units over about 0.4 s before the landing strike.
		for (int a = 0; a < 20; a++) {
			transform.position = new Vector3(transform.position.x,transform.position.y-0.1f,transform.position.z);
			yield return new WaitForSeconds (0.02f);
		}
		var Clone4 = (GameObject)Instantiate (prefabEspadazo2, new Vector3(transform.position.x,transform.position.y,transform.position.z+1f), transform.rotation);

		StartCoroutine(camaraRig.Shake(-1f,20f,1f,0.05f));
		yield return new WaitForSeconds (1.5f);
		// Briefly sets envainando before the boss is released.
		envainando = true;
		yield return new WaitForSeconds (0.1f);
		envainando = false;
		parpadeando = false;
		choca = false;
	}
}
