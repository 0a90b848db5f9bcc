/*
 * Runs a boss that alternates between hidden and exposed phases through chained coroutines. Awake
 * starts it hidden (tag "invisible", layer 17) and runs apareciendo, which hands off to
 * meneoAbajo. After a delay, meneoAbajo starts the tentacle volley in atacar, and envainar then
 * waits for the spawned worms before meneoArriba exposes the boss. meneoArriba runs the rune loop
 * atacar2 for 6 s and then returns to meneoAbajo. The shared abajo flag ends atacar2's loop, and
 * Update only stops the stored coroutines once vida reports death.
 */
using System.Collections;
using UnityEngine;

public class PersiguePulpo : MonoBehaviour {
	
	GameObject pj;
	public GameObject prefabTentaculo;
	public GameObject prefabTentaculo2;
	public GameObject prefabMagia;
	public GameObject prefabSangre;

	public bool atacando;
	public bool apuntando;
	public bool envainando;
	public bool envistiendo;
	public bool recibiendo;
	public bool recibe;
	public bool invocando;
	public bool volando;
	public bool plantando;
	public bool parado;
	public bool parpadeando;
	public bool descansando;
	public bool abajo;
	public bool ojos;

	public Vector3 temp;
	public Vector3 sitioAtaque;

	Vector3 fuerzaInicio;
	public Vector3 fuerzaFin;
	Vector3 fuerza;
	public enemyVida vida;

	public int direcRandom;

	SaveLoads scriptGuardado;
	public bancoSonidos bancoS;

	public GameObject patasTraseras;
	public GameObject Runa;
	public GameObject Ojotes;

	Coroutine CoEnvainar;
	Coroutine CoAtacar;
	Coroutine CoAtacar2;
	Coroutine CoApuntar;
	

	
	
	void Awake(){
		// Both lookups go by object name, so "Generador" and "BancoSonidos" must exist in the
		// scene before Awake runs.
		scriptGuardado = GameObject.Find("Generador").GetComponent(typeof(SaveLoads)) as SaveLoads;
		bancoS = GameObject.Find("BancoSonidos").GetComponent(typeof(bancoSonidos)) as bancoSonidos;
		StartCoroutine(apareciendo());
		pj = GameObject.Find("guerrero");
		gameObject.tag = "invisible";
		gameObject.layer = 17;
	}
	
	void Update () {
		// On death the stored attack and sheath coroutines are stopped every frame and the
		// collider is disabled; while alive, the only state change is setting recibe during
		// recibiendo.
		if (vida.muerto == true) {
			if(CoAtacar != null){
				StopCoroutine(CoAtacar);
			}
			if(CoAtacar2 != null){
				StopCoroutine(CoAtacar2);
			}
			if(CoEnvainar != null){
				StopCoroutine(CoEnvainar);
			}
			envistiendo = false;
			gameObject.GetComponent<Collider2D>().enabled = false;
		}else{
			if (!(atacando || recibiendo || parado || envainando || apuntando || envistiendo || invocando || plantando || volando || descansando)) {
			
			}else if (recibiendo) {
				if(recibe == false){
					recibe = true;
				}
			}else if ((atacando && !recibiendo) || parado || envainando || apuntando || envistiendo || invocando || plantando){
			
			}else if(descansando){
			}	
		}
	}
	public void recibir(int danioEnemi){
		StartCoroutine(recibir2(danioEnemi));
	}
	
	public IEnumerator recibir2(int danioEnemi2){
		StartCoroutine(parpadeo());
		vida.danioEnemigo(danioEnemi2);
		
		yield return new WaitForSeconds(.15f);
		
		recibiendo = false;
		recibe = false;
	}
	
	IEnumerator descansar(){
		yield return new WaitForSeconds(0.5f);
		descansando = true;
		this.gameObject.tag = "enemigos";
		this.gameObject.layer = 13;
		// The boss is exposed for 8 s (tag "enemigos", layer 13) before hiding again and
		// restarting the cycle at meneoArriba.
		yield return new WaitForSeconds(8f);
		this.gameObject.tag = "invisible";
		this.gameObject.layer = 17;
		descansando = false;
		StartCoroutine(meneoArriba());

	}
	
	IEnumerator atacar() {
		int tent;
		// Lower health means more tentacles: below a third of the maximum gives 4, below two
		// thirds 3, otherwise 2. For example, max 30 and health 8 gives 30 / 3 = 10 > 8, so 4.
		if(vida.barraVidaMax / 3f > vida.BarraVida){
			tent = 4;
		}else if(vida.barraVidaMax / 3f * 2f > vida.BarraVida){
			tent = 3;
		}else{
			tent = 2;
		}
		// One tentacle spawns per second at a random corner of the (±1, ±1) square in world space.
		while (tent > 0) {
			int ataqueTent = Random.Range(0, 4);
			if(ataqueTent == 0){
				Instantiate(prefabTentaculo, new Vector3(1f,1f), transform.rotation);
			}else if(ataqueTent == 1){			
				Instantiate(prefabTentaculo, new Vector3(-1f,-1f), transform.rotation);
			}else if(ataqueTent == 2){
				Instantiate(prefabTentaculo, new Vector3(1f,-1f), transform.rotation);
			}else{
				Instantiate(prefabTentaculo, new Vector3(-1f,1f), transform.rotation);
			}
			yield return new WaitForSeconds(1f);
			tent--;
		}
		CoEnvainar = StartCoroutine(envainar());
	}
	IEnumerator atacar2() {
		yield return new WaitForSeconds(0.5f);
		// Difficulty sets the spell period: 5 s, 4.5 s or 4 s for dificultad 0, 1 or any other
		// value. abajo is only checked after each wait.
		while(!abajo){
			StartCoroutine(atacar3());
			if(scriptGuardado.dificultad == 0){
				yield return new WaitForSeconds(5f);
			}else if(scriptGuardado.dificultad == 1){
				yield return new WaitForSeconds(4.5f);
			}else{
				yield return new WaitForSeconds(4f);
			}
		}

	}
	IEnumerator atacar3() {
		Runa.GetComponent<SpriteRenderer>().enabled = true;
		yield return new WaitForSeconds(0.2f);

		Runa.GetComponent<SpriteRenderer>().enabled = false;
		Instantiate(prefabMagia, new Vector3(0.037f, 2f, -1f), transform.rotation);
	}

	IEnumerator expandir() {
		// The radius grows by 0.05 every 0.05 s for ten steps (0.5 in total), then snaps back to
		// 0.1.
		for(int h = 0; h < 10;h++){
			gameObject.layer = 11;
			gameObject.GetComponent<CircleCollider2D>().radius += 0.05f;
			yield return new WaitForSeconds(0.05f);
		}
		gameObject.GetComponent<CircleCollider2D>().radius = 0.1f;
	}
	IEnumerator envainar(){
		envainando = true;
		GameObject tentacul = GameObject.Find("gusano(Clone)");
		// The exposed phase is held back until no object named "gusano(Clone)" remains, with a
		// second tentacle dropped at the player's x and y every 5 s meanwhile.
		while(tentacul != null){
			Instantiate(prefabTentaculo2, new Vector3(pj.transform.position.x, pj.transform.position.y, 4), transform.rotation);
			yield return new WaitForSeconds(5f);
			tentacul = GameObject.Find("gusano(Clone)");
		}



		gameObject.layer = 17;
		StartCoroutine(meneoArriba());


		atacando = false;
		envainando = false;
	}
	
	IEnumerator parpadeo() {
		parpadeando = true;
		int parpadeos = 0;
		// parpadeos is 0, so the loop runs once: a 0.1 s tint on the body and back legs, then 0.05
		// s of white.
		for (int i = 0; i <= parpadeos; i++) {
			GetComponent<SpriteRenderer>().color = new Color(1f, 0.8f, 0.8f, 1f);
			patasTraseras.GetComponent<SpriteRenderer>().color = new Color(1f, 0.8f, 0.8f, 1f);
			yield return new WaitForSeconds(0.1f);
			GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			patasTraseras.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			yield return new WaitForSeconds(0.05f);
		}
		parpadeando = false;
	}
	IEnumerator apareciendo(){
		parpadeando = true;

		bancoS.PlaySonidoBoss(17);
		yield return new WaitForSeconds(.8f);
		parpadeando = false;
		ojos = false;
		abajo = false;	
		
		yield return new WaitForSeconds(2f);

		StartCoroutine(meneoAbajo());
	}
	IEnumerator meneoAbajo(){	

		// Setting abajo here ends the atacar2 loop started by meneoArriba.
		abajo = true;
		gameObject.tag = "invisible";
		gameObject.layer = 17;
		yield return new WaitForSeconds(0.6F);
		ojos = true;
		yield return new WaitForSeconds(2f);
		// If the boss died during the wait, no attack starts and the cycle stops.
		if(!vida.muerto){
			CoAtacar = StartCoroutine(atacar());

		}
	}
	IEnumerator meneoArriba(){
		ojos = false;
		abajo = false;

		bancoS.PlaySonidoBoss(17);
		// CoAtacar2 is kept so that Update can stop the rune loop on death.
		CoAtacar2 = StartCoroutine(atacar2());
		gameObject.tag = "enemigos";
		gameObject.layer = 13;
		yield return new WaitForSeconds(6f);
		StartCoroutine(meneoAbajo());
	}
	
	
}
