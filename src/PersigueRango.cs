/*
 * Drives an enemy that chases the player, aims, swings a melee attack, dodges and flees, using a
 * set of boolean state flags. FixedUpdate reads those flags in a fixed priority order and sets the
 * Rigidbody2D velocity for the active state. Timed coroutines set and clear the same flags:
 * apuntar leads to atacar and then envainar, tiempoEsconderse dodges and re-aims, and recibir2
 * handles hits. An airbag probe placed next to the enemy supplies the obstacle flags used for
 * sidestepping. Coroutines that may need cancelling are kept in the Co* fields so that a hit or
 * death can stop them.
 */
using System.Collections;
using UnityEngine;

public class PersigueRango : MonoBehaviour {
	
	GameObject pj;
	Vector3 puntoInicio;
	public Vector3 puntoFin;
	public Vector3 direccion;
	public Vector3 direccionNorm;
	public Vector3 recuerdaDirec;
	public Vector3 recuerdaDirec2;
	public Rigidbody2D body;
	public GameObject prefabEspadazo;
	public GameObject prefabEspadazo2;
	public GameObject prefabEspadazo3;
	public GameObject prefabEscudo;	
	public GameObject prefabEscudo2;	
	public GameObject prefabSangre;
	public bool atacando;
	public bool apuntando;
	public bool envainando;
	public bool envistiendo;
	public bool pensando;
	public bool recibiendo;
	public bool recibe;
	public bool chocando;
	public bool choca;
	public bool parado;
	public bool airbagOn;
	public bool escape;
	public bool parpadeando;
	public bool gnomeando;
	public bool airbag2;
	public bool airbag3;
	float rango;
	
	/// <summary>
	/// Speeds are multiplied by Time.deltaTime inside FixedUpdate, where it equals the fixed step.
	/// With Unity's default 0.02 s, a speed of 15 gives 0.3 units per second.
	/// </summary>
	float velocidad = 25f;
	Vector3 fuerzaInicio;
	public Vector3 fuerzaFin;
	Vector3 fuerza;
	public Vector3 temp;
	public Vector3 sitioAtaque;
	public enemyVida vida;

	public GameObject airbag;
	public GameObject polvo;
	airbager airb;
	public int contadorGnomo;
	public detector detector;

	public int direcRandom;

	GameObject alas;
	GameObject mariposa;
	
	public GameObject avisosHUD;
	public avisos avisosScript;

	Coroutine CoEnvainar;
	Coroutine CoAtacar;
	Coroutine CoApuntar;
	Coroutine CoParar;
	Coroutine CoEscapar;


	void Awake(){
		StartCoroutine(apareciendo());
		rango = 1.8f;
		pj = GameObject.Find ("guerrero");
		body = GetComponent<Rigidbody2D>();
		airb = airbag.GetComponent(typeof(airbager)) as airbager;
		
	}
	
	void FixedUpdate () {
		if (vida.muerto == true) {
			avisosScript.enabled = false;
			Destroy(avisosHUD);
			if(CoAtacar != null){
				StopCoroutine(CoAtacar);
			}
			if(CoApuntar != null){
				StopCoroutine(CoApuntar);
			}
			if(CoEscapar != null){
				StopCoroutine(CoEscapar);
			}
			envistiendo = false;
			gameObject.GetComponent<Collider2D>().enabled = false;
			
			velocidad = 0;
			// With velocidad at 0 the computed velocity is zero, so the body halts.
			puntoInicio = transform.position;
			puntoFin = pj.transform.position;
			direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
			body.velocity = direccion;
		}else{
			if(airb.detectado){
				airbagOn = true;
			}else{
				airbagOn = false;
			}
			// The airbag probe sits 0.1 units from the enemy toward the player each tick, and its
			// detector flags drive the sidesteps below.
			Vector2 dir = (pj.transform.position - transform.position);
			dir.Normalize();
			airbag.transform.position = new Vector2(transform.position.x, transform.position.y)+ dir/10;
			temp = transform.position - pj.transform.position;
			// The idle chase runs only when none of these flags is set. The other states follow in
			// order: recibiendo, atacando, envistiendo, escape, parado or envainando, airbag2,
			// apuntando.
			if (!(atacando || recibiendo || chocando || parado || envainando || apuntando || escape || envistiendo || airbag2)) {
				puntoInicio = transform.position;
				puntoFin = pj.transform.position;
				direccionNorm = (puntoFin - puntoInicio).normalized;
				// Inside rango, a clear airbag leads to a dodge when the player is closer than 1
				// unit and to aiming otherwise. While parpadeando or pensando, the enemy stays in
				// the chase.
				if(temp.magnitude < rango && !pensando && !parpadeando){
					if(!airb.detecta){
						if(temp.magnitude < 1 ){
							CoEscapar = StartCoroutine(tiempoEsconderse());
						}else{
							apuntando = true;
							CoApuntar = StartCoroutine(apuntar());
						}
					}
				}else{
					puntoInicio = transform.position;
					// While blinking, the target is the enemy's own position, whose normalized
					// difference is zero, so it stands still.
					if(parpadeando){
						puntoFin = transform.position;
					}else{
						puntoFin = pj.transform.position;
					}
					velocidad = 15;
					direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
					// An obstacle ahead turns the step 90 degrees, to a side chosen by the
					// airbag's intRandom.
					if(airbagOn){
						if(airb.intRandom == 0){
							direccion = Quaternion.Euler(0, 0, -90) * direccion;
						}else{
							direccion = Quaternion.Euler(0, 0, 90) * direccion;
							
						}
					}
					body.velocity = direccion;
				}
				direccionNorm = (puntoFin - puntoInicio).normalized;
			}else if (recibiendo) {
				// recibe makes recibir2 start only once per hit. recibir2 sets fuerzaInicio and
				// fuerzaFin before its first yield, so the knockback away from the player at speed
				// 25 uses them in the same tick.
				if(recibe == false){
					recibe = true;
					StartCoroutine(recibir2());
				}
				if(recibe){
					velocidad = 25f;
					fuerza = (fuerzaInicio - fuerzaFin).normalized * velocidad * Time.deltaTime;
					body.velocity = fuerza;
				}
			}else if (atacando && !recibiendo && !parado && !envainando) {
				velocidad = 20;
				puntoFin = pj.transform.position;
				direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
				body.velocity = direccion*0;
				direccionNorm = (puntoFin - puntoInicio).normalized;
			}else if(envistiendo){
				// Only these two names get speed 60 and an airbag facing away from the player;
				// others charge at the last velocidad set. direccion is the charge vector from
				// tiempoEsconderse and is normalized here.
				if(name == "goblinArco(Clone)" || name == "enano(Clone)"){
					dir = (transform.position - pj.transform.position);
					dir.Normalize();
					airbag.transform.position = new Vector2(transform.position.x, transform.position.y)+ dir/10;
					velocidad = 60;
				}
				body.velocity = direccion.normalized * velocidad * Time.deltaTime;
			}else if(escape && name != "Bossgoblin(Clone)"){
				dir = (transform.position - pj.transform.position);
				dir.Normalize();
				airbag.transform.position = new Vector2(transform.position.x, transform.position.y)+ dir/10;
				puntoInicio = pj.transform.position;
				puntoFin = transform.position;
				if(name == "goblin(Clone)" || name == "goblinEspada(Clone)"){
					velocidad = 20;
				}else if(name == "goblinArco(Clone)" || name == "enano(Clone)"){
					velocidad = 20;
				}else{
					velocidad = 40;
				}
				direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
				if(airb.detectadoPared || airb.detectado){
					if(airb.intRandom == 0){
						direccion = Quaternion.Euler(0, 0, -80) * direccion;
					}else{
						direccion = Quaternion.Euler(0, 0, 80) * direccion;
						
					}
				}
				body.velocity = direccion;
			}else if (parado || envainando){
				puntoInicio = transform.position;
				puntoFin = pj.transform.position;
				direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
				body.velocity = direccion*0;
				direccionNorm = (puntoFin - puntoInicio).normalized;
			}else if (airbag2){
				puntoInicio = transform.position;
				puntoFin = pj.transform.position;
				direccionNorm = (puntoFin - puntoInicio).normalized;
				float recepDistTorre = 0;
				float recepDistGuerrero = 0;
				// A circle cast of radius 0.1 from 0.15 above the position checks the path to the
				// player. If it finds no tower, or finds the player nearer than the first tower,
				// the enemy returns to aiming; a tower with no player keeps the strafe going.
				RaycastHit2D[] hits = Physics2D.CircleCastAll(new Vector2(transform.position.x, transform.position.y+0.15f), 0.1f, Quaternion.Euler(0, 0, 0) * direccionNorm);
				foreach(RaycastHit2D hit in hits){
					if(hit.collider != null){
						if(hit.collider.gameObject.tag == "torres" && recepDistTorre == 0){
							recepDistTorre = Vector3.Distance(transform.position, hit.transform.position);
						}else if(hit.collider.gameObject.name == "guerrero"){
							recepDistGuerrero = Vector3.Distance(transform.position, hit.transform.position);
						}
					}
				}
				if(recepDistTorre == 0){
					airbag2 = false;
					apuntando = true;
					CoApuntar = StartCoroutine(apuntar());
				}else if(recepDistGuerrero == 0){

				}else if(recepDistGuerrero != 0 && recepDistTorre != 0){
					if(recepDistGuerrero < recepDistTorre){
						airbag2 = false;
						apuntando = true;
						CoApuntar = StartCoroutine(apuntar());
					}
				}
				velocidad = 20;
				direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
				if(direcRandom == 0){
					direccion = Quaternion.Euler(0, 0, -80) * direccion;
				}else{
					direccion = Quaternion.Euler(0, 0, 80) * direccion;
					
				}
				body.velocity = direccion;
				
			}else if(apuntando){
				Ray ray = new Ray(new Vector2(transform.position.x, transform.position.y+0.15f), recuerdaDirec );
				Debug.DrawRay(ray.origin, ray.direction, Color.red);
				velocidad = 20;
				puntoInicio = transform.position;
				puntoFin = pj.transform.position;
				direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
				// The enemy stands still while aiming, and direccion is left as a unit vector
				// toward the player.
				body.velocity = direccion*0;
				direccion = (puntoFin - puntoInicio).normalized;
				direccionNorm = (puntoFin - puntoInicio).normalized;
			}
		}
		

	}

	public IEnumerator recibir2(){
		if(name != "gusano(Clone)"){
			polvo.SetActive(true);
		}

		fuerzaInicio = transform.position;
		fuerzaFin = pj.transform.position;
		// Each hit costs exactly 1 point of vida and cancels all five stored coroutines, so no
		// earlier action resumes after the stun.
		vida.danioEnemigo(1);
		if(vida.muerto == false){
			StartCoroutine(parpadeo());
		}
		GameObject sangreClone = Instantiate(prefabSangre, new Vector3(transform.position.x, transform.position.y + 0.2f, transform.position.z -0.1f), prefabSangre.transform.rotation);
		sangreClone.transform.parent = transform;


		apuntando = false;
		escape = false;
		if(CoEnvainar != null){
			StopCoroutine(CoEnvainar);
		}
		envainando = false;
		
		if(CoParar != null){
			StopCoroutine(CoParar);
		}
		parado = false;
		if(CoAtacar != null){
			StopCoroutine(CoAtacar);
		}
		if(CoApuntar != null){
			StopCoroutine(CoApuntar);
		}
		if(CoEscapar != null){
			StopCoroutine(CoEscapar);
		}
		envistiendo = false;
		gnomeando = false;

		// The stun lasts 0.5 s for gusano and 0.25 s for others, and then the blood is removed.
		if(name == "gusano(Clone)"){
			yield return new WaitForSeconds(0.5f);
		}else{
			yield return new WaitForSeconds(0.25f);
		}
		Destroy(sangreClone);
		// gato, goblinArco and enano always flee after a hit, and the boss always stops. Any other
		// enemy flees on a roll of 0 from Random.Range(0, 3), one chance in three, and stops
		// otherwise. When it stops, recibe stays true until parar clears it, which blocks atacar
		// meanwhile.
		int randomReaccion = Random.Range(0, 3);
		if(name == "gato(Clone)"  || name == "goblinArco(Clone)" || name == "enano(Clone)"){
			recibe = false;
			CoEscapar = StartCoroutine(tiempoEsconderse());
		}else if(name == "Bossgoblin(Clone)"){
			atacando = false;
			envistiendo = false;
			recibe = false;
			CoParar = StartCoroutine(parar());
		}else if(randomReaccion == 0){
			CoEscapar = StartCoroutine(tiempoEsconderse());
			if(name == "gusano(Clone)"){
				yield return new WaitForSeconds(1);
			}
			atacando = false;
			
			recibe = false;
		}else{
			if(name == "gusano(Clone)"){
				yield return new WaitForSeconds(1);
			}
			atacando = false;

			CoParar = StartCoroutine(parar());
		}
		recibiendo = false;
		if(name != "gusano(Clone)"){
			polvo.SetActive(false);
		}else{
			// A hit gusano ends hidden on layer 17 with its health canvas turned off.
			gameObject.tag = "invisible";
			gameObject.layer = 17;
			vida.GetComponent<Canvas>().enabled = false;
			envainando = false;
		}
		
	}
	IEnumerator apuntar() {
		// Aiming takes 1.1 s. The direction is locked at 0.4 s, the strafe side is drawn at 0.8 s,
		// and the path is checked at 1.1 s, so a moving player can leave the locked line.
		yield return new WaitForSeconds(0.4f);

		recuerdaDirec = direccionNorm;
		yield return new WaitForSeconds(0.4f);
		direcRandom = Random.Range(0, 2);
		yield return new WaitForSeconds(0.3f);
		
		float distTorre = 0;
		float distGuerrero = 0;
		RaycastHit2D[] hits = Physics2D.CircleCastAll(new Vector2(transform.position.x, transform.position.y+0.15f), 0.1f, recuerdaDirec );
		foreach(RaycastHit2D hit in hits){
			if(hit.collider != null){
				if(hit.collider.gameObject.tag == "torres" && distTorre == 0){
					distTorre = Vector3.Distance(transform.position, hit.transform.position);
				}else if(hit.collider.gameObject.name == "guerrero"){
					distGuerrero = Vector3.Distance(transform.position, hit.transform.position);
				}
			}
		}
		// A distance of zero means nothing was hit. For example, a tower at 1.2 and the player at
		// 0.8 leads to an attack, while a tower at 0.8 and the player at 1.2 switches to airbag2
		// strafing.
		if(distTorre == 0){
			atacando = true;
			apuntando = false;
			CoAtacar = StartCoroutine(atacar());
		}else if(distGuerrero == 0){
			apuntando = false;
			airbag2 = true;
		}else if(distGuerrero != 0 && distTorre != 0){
			if(distGuerrero < distTorre){
				atacando = true;
				apuntando = false;
				CoAtacar = StartCoroutine(atacar());
			}else{
				apuntando = false;
				airbag2 = true;
			}
		}
	}
	
	IEnumerator atacar() {

		if(!recibe && !choca){
			// The swing is aimed 0.05 lower than the locked direction, spawned an eighth of that
			// vector from the centre, and parented so it moves with the enemy.
			recuerdaDirec = new Vector2(direccionNorm.x, direccionNorm.y-0.05f);
			Vector3 sitioAtaque = new Vector3(transform.position.x + recuerdaDirec.x/8, transform.position.y + recuerdaDirec.y/8 , transform.position.z );
			GameObject Clone2 = Instantiate(prefabEspadazo, sitioAtaque , transform.rotation);
			Clone2.transform.parent = transform;
			
			
			yield return new WaitForSeconds(.3f);
			// envainar follows only if nothing cleared atacando during the 0.3 s swing.
			if(atacando == true){
				CoEnvainar = StartCoroutine(envainar());
			}
		}else{
			atacando = false;
		}
	}
	
	IEnumerator envainar(){
		
		// Recovery lasts 1.5 s, during which envainando holds the body still; atacando is cleared
		// at 0.5 s.
		envainando = true;

		yield return new WaitForSeconds(.5f);
		atacando = false;
		yield return new WaitForSeconds(.4f);
		atacando = false;
		yield return new WaitForSeconds(.6f);
	
		envainando = false;
		puntoFin = pj.transform.position;
		
	}
	
	IEnumerator parar(){
		parado = true;
		yield return new WaitForSeconds(.5f);
		choca = false;
		recibe = false;
		parado = false;
	}
	
	IEnumerator tiempoEsconderse() {
		// The dodge runs only when no earlier dodge is active and no wall is detected. gnomeando
		// stays set for 7 s after the charge, so calls in that window flee for 3 to 5 s instead,
		// because the integer Random.Range excludes 6.
		if(gnomeando == false && !airb.detectadoPared){
			gnomeando = true;
			envainando = true;
			yield return new WaitForSeconds(1f);
			envainando = false;
			puntoInicio = pj.transform.position;
			puntoFin = transform.position;
			// The charge heads away from the player, turned 50 degrees to the side given by
			// intRandom, and lasts 0.6 s before aiming restarts.
			direccion = (puntoFin - puntoInicio);
			if(airb.intRandom == 0){
				direccion = Quaternion.Euler(0, 0, -50) * direccion;
			}else{
				direccion = Quaternion.Euler(0, 0, 50) * direccion;
				
			}
			envistiendo = true;
			yield return new WaitForSeconds(0.6f);

			envistiendo = false;
			apuntando = true;
			if(CoApuntar != null){
				StopCoroutine(CoApuntar);
			}
			CoApuntar = StartCoroutine(apuntar());
			yield return new WaitForSeconds(7f);
			gnomeando = false;
		}else{
			escape = true;
			int randomEscape = Random.Range(3, 6);
			yield return new WaitForSeconds(randomEscape);
			escape = false;
		}
	}
	IEnumerator Gnomear() {
			contadorGnomo --;

		yield return new WaitForSeconds(.4f);
		gnomeando = false;

	}
	
	IEnumerator parpadeo() {
		parpadeando = true;
		int parpadeos = 0;
		// One red tint of 0.15 s, since parpadeos is 0.
		for (int i = 0; i <= parpadeos; i++) {
			GetComponent<SpriteRenderer>().color = new Color(1f, 0.5f, 0.5f, 1f);
			yield return new WaitForSeconds(0.1f);
			GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			yield return new WaitForSeconds(0.05f);
		}
		parpadeando = false;
	}
		IEnumerator apareciendo(){
		// For 1.5 s after spawning, the enemy holds still and cannot aim.
		parpadeando = true;
		yield return new WaitForSeconds(1.5f);

		parpadeando = false;
		
	}
	
	
}
