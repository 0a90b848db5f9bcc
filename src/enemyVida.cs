/*
 * Holds an enemy's health on a canvas child of that enemy and handles its death. Start sets
 * maximum health from the parent's name and the saved difficulty. Update mirrors health into the
 * slider and starts morir once health reaches zero. danioEnemigo subtracts damage, plays a hit
 * sound and, on the boss canvas, calls for helpers. morir drops loot, grants experience and
 * removes the enemy, or for a boss records progress and saves.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class enemyVida : MonoBehaviour {
	public float BarraVida, barraVidaMax;
	public bool muerto;
	public GameObject prefabPocion, prefabMana, prefabMoneda, prefabMoneda2, prefabCofre, prefabExplo;
	public Slider vidaSlider;
	public maquinaGobBoss scriptMaquina;
	private SaveLoads scriptGuardado;
	private crearenemigos scriptGenerador;
	private int dific;
	private contadorLogros scriptLogros;
    /// <summary>
    /// Start sets only one of padre and padreS, chosen by the parent's name, and morir calls
    /// Destruir on that one.
    /// </summary>
    public Persigue padre;
    public PersigueSlime padreS;
	private movimiento scriptPj;
	private int mundo, invocaciones;
    public bancoSonidos bancoS;

	void Start () {
		scriptPj = (movimiento)GameObject.Find("guerrero").GetComponent(typeof(movimiento));
        if(transform.parent.name == "SlimXS(Clone)"){
            padreS = (PersigueSlime)(transform.parent.GetComponent(typeof(PersigueSlime)));
        }else{
            padre = (Persigue)(transform.parent.GetComponent(typeof(Persigue)));
        }
		scriptLogros = (contadorLogros)GameObject.Find ("Generador").GetComponent (typeof(contadorLogros));
		scriptGuardado = (SaveLoads)GameObject.Find("Generador").GetComponent(typeof(SaveLoads));
		scriptGenerador = (crearenemigos)GameObject.Find("Generador").GetComponent(typeof(crearenemigos));
        bancoS = (bancoSonidos)GameObject.Find("BancoSonidos").GetComponent(typeof(bancoSonidos));
		// Each parent name has maximum health for difficulty 0, difficulty 1 and anything else.
		// For example, goblinEspada2 on difficulty 1 gets 10, and an unlisted name gets 3, 6 or 9.
		dific = scriptGuardado.dificultad;
		if(transform.parent.name == "gnomo(Clone)"){
			barraVidaMax = 1;
		}else if(transform.parent.name == "Bossgoblin(Clone)"){
			if(dific == 0){
				barraVidaMax = 60f;
			}else if(dific == 1){
				barraVidaMax = 120f;
			}else{
				barraVidaMax = 240f;
			}
		}else if(transform.parent.name == "BossGato(Clone)"){
			if(dific == 0){
				barraVidaMax = 40f;
			}else if(dific == 1){
				barraVidaMax = 80f;
			}else{
				barraVidaMax = 120f;
			}
		}else if(transform.parent.name == "BossPulpo(Clone)"){
			if(dific == 0){
				barraVidaMax = 70f;
			}else if(dific == 1){
				barraVidaMax = 140f;
			}else{
				barraVidaMax = 210f;
			}
		}else if(transform.parent.name == "BossMari(Clone)"){
			if(dific == 0){
				barraVidaMax = 60f;
			}else if(dific == 1){
				barraVidaMax = 120f;
			}else{
				barraVidaMax = 180f;
			}
		}else if(transform.parent.name == "SlimS(Clone)"){
			if(dific == 0){
				barraVidaMax = 2f;
			}else if(dific == 1){
				barraVidaMax = 4;
			}else{
				barraVidaMax = 6;
			}
		}else if(transform.parent.name == "SlimXS(Clone)"){
			if(dific == 0){
				barraVidaMax = 1;
			}else if(dific == 1){
				barraVidaMax = 2;
			}else{
				barraVidaMax = 3;
			}
		}else if(transform.parent.name == "goblinEspada2(Clone)"){
			if(dific == 0){
				barraVidaMax = 5;
			}else if(dific == 1){
				barraVidaMax = 10;
			}else{
				barraVidaMax = 15;
			}
		}else if(transform.parent.name == "gusano(Clone)" || transform.parent.name == "enano(Clone)"){
			if(dific == 0){
				barraVidaMax = 7;
			}else if(dific == 1){
				barraVidaMax = 14;
			}else{
				barraVidaMax = 21;
			}
		}else if(transform.parent.name == "maripo(Clone)" || transform.parent.name == "hieloMan(Clone)"){
			if(dific == 0){
				barraVidaMax = 9;
			}else if(dific == 1){
				barraVidaMax = 18;
			}else{
				barraVidaMax = 27;
			}
		}else if(transform.parent.name == "maripo2(Clone)"){
			if(dific == 0){
				barraVidaMax = 11;
			}else if(dific == 1){
				barraVidaMax = 22;
			}else{
				barraVidaMax = 33;
			}
		}else{
			if(dific == 0){
				barraVidaMax = 3;
			}else if(dific == 1){
				barraVidaMax = 6;
			}else{
				barraVidaMax = 9;
			}
		}
		BarraVida = barraVidaMax;
		vidaSlider.maxValue = barraVidaMax;
	}

	void Update () {
		vidaSlider.value = BarraVida;
		// muerto latches so morir starts only once. Health is clamped at 0 for the slider.
		if(BarraVida <= 0 && muerto == false){
			muerto = true;
			GetComponent<Canvas>().enabled = false;
			BarraVida = 0;
			StartCoroutine(morir());
		}
	}
	public void danioEnemigo(int a){
        // The sound bank is fetched here when still null, as when a hit arrives before Start has
        // run.
        if(bancoS == null){
		bancoS = (bancoSonidos)GameObject.Find("BancoSonidos").GetComponent(typeof(bancoSonidos));
        }
        bancoS.PlaySonidoEneRec();
		// The health bar appears on the first hit only, while health is still full, and only on
		// the canvas named CanvasVida.
		if(BarraVida == barraVidaMax && name == "CanvasVida"){
			GetComponent<Canvas>().enabled = true;
		}
		BarraVida = BarraVida - a;
		// The boss calls for help at most twice, at 2/3 and 1/3 of its full health. On difficulty
		// 0 that is at 40 and 20 out of 60. A killing blow summons nothing.
		if(dific == 0 && name == "CanvasBoss" && BarraVida > 0){
			if((BarraVida <= 40 && invocaciones == 0) || (BarraVida <= 20 && invocaciones <= 1)){
				scriptMaquina.invocar();
				invocaciones++;
			}	
		}else if(dific == 1 && name == "CanvasBoss" && BarraVida > 0){
			if((BarraVida <= 80 && invocaciones == 0) || (BarraVida <= 40 && invocaciones <= 1)){
				scriptMaquina.invocar();
				invocaciones++;
			}	
		}else if(dific == 2 && name == "CanvasBoss" && BarraVida > 0){
			if((BarraVida <= 160 && invocaciones == 0) || (BarraVida <= 80 && invocaciones <= 1)){
				scriptMaquina.invocar();
				invocaciones++;
			}	
		}
	}
	public IEnumerator morir(){
		// The dummy drops five coins 0.1 s apart after 1.5 s and is removed 4 s later. A gnomo
		// just vanishes after 0.6 s. Neither counts as a kill.
		if(transform.parent.name == "dummy"){
			yield return new WaitForSeconds(1.5f);
			for(int c = 0; c < 5; c++){
				Instantiate (prefabMoneda, transform.parent.position, transform.rotation);
				yield return new WaitForSeconds(0.1f);
			}
			yield return new WaitForSeconds(4f);
				Destroy(transform.parent.gameObject);
		}else if(transform.parent.name == "gnomo(Clone)"){
			yield return new WaitForSeconds(0.6f);
				Destroy(transform.parent.gameObject);
		}else if(transform.parent.name == "Bossgoblin(Clone)" || transform.parent.name == "BossMari(Clone)" || transform.parent.name == "BossGato(Clone)" || transform.parent.name == "BossPulpo(Clone)"){
			// The world number is the ninth character of the scene name read as a digit, so
			// "pantalla2" gives 2. level[mundo - 1] is raised to difficulty + 1 if it is lower,
			// and a clear on difficulty 0 turns a -1 in the next world's slot into 0.
			mundo = (int)SceneManager.GetActiveScene().name[8] - 48;
			scriptLogros.BossMatado(mundo - 1, dific);
			if(scriptGuardado.level[mundo - 1] < (dific + 1)){
				scriptGuardado.level[mundo - 1] = dific + 1;
			}
			if(dific == 0 && scriptGuardado.level[mundo] == -1){
				scriptGuardado.level[mundo] = dific;
			}
			//Cambiar musica
			crearenemigos camaraScript = (crearenemigos)GameObject.Find("Generador").GetComponent(typeof(crearenemigos));
			StartCoroutine(camaraScript.acercarCamara());
			StartCoroutine(camaraScript.cambiarMusica2());
			//-----GUARDAR
			scriptGuardado.Guardar();
			GameObject cofreClone;
			// The chest appears at the world origin and is parented to this canvas only after the
			// 4 s wait.
			cofreClone = Instantiate (prefabCofre, new Vector3(0, 0, 0), transform.rotation);
			yield return new WaitForSeconds(4f);
			cofreClone.transform.parent = transform;
		}else{
			mundo = (int)SceneManager.GetActiveScene().name[8] - 48;
			if(transform.parent.name == "SlimXS(Clone)"){
				yield return new WaitForSeconds(0.1f);
			}else{
				yield return new WaitForSeconds(1.5f);
			}

			//Instanciar recompensa de pocion
			int randomPocion;
			// Integer Random.Range excludes its upper bound, so an item drops when the roll hits
			// 3. That is one chance in 10 for SlimXS and one in 5 otherwise, and nothing drops
			// when the generator's level is 10.
			if(transform.parent.name == "SlimXS(Clone)"){
				randomPocion = Random.Range(0, 10);
			}else{
				randomPocion = Random.Range(0, 5);
			}
			if(randomPocion == 3 && scriptGenerador.level != 10){
				Instantiate (prefabPocion, transform.parent.position, transform.rotation);
				yield return new WaitForSeconds(0.05f);
			}
			//orbe
			int randomOrbe;
			if(transform.parent.name == "SlimXS(Clone)"){
				randomOrbe = Random.Range(0, 10);
			}else{
				randomOrbe = Random.Range(0, 5);
			}
			if(randomOrbe == 3 && scriptGenerador.level != 10){
				Instantiate (prefabMana, transform.parent.position, transform.rotation);
				yield return new WaitForSeconds(0.05f);
			}
			// Base gold is 1 to 2, widened by skill 11 to 1 to 3, 1 to 4 or 2 to 4. It is then
			// shifted by world and scaled by difficulty, and SlimXS keeps a quarter plus one. For
			// example, base 2 in world 2 on difficulty 1 gives (2 + 1) * 2 = 6.
			int randomOro = Random.Range(1, 3);
			if(scriptGuardado.estadoSkills[11] == 1){
				randomOro = Random.Range(1, 4);
			}else if(scriptGuardado.estadoSkills[11] == 2){
				randomOro = Random.Range(1, 5);
			}else if(scriptGuardado.estadoSkills[11] == 3){
				randomOro = Random.Range(2, 5);
			}
			randomOro = randomOro + mundo - 1;
			randomOro = randomOro * (dific + 1);
			if(transform.parent.name == "SlimXS(Clone)"){
				randomOro = randomOro / 4 + 1;
			}
			// Gold is paid as one large coin per 5 and small coins for the rest, so 6 gives one
			// large and one small, and 13 gives two large and three small.
			int randomMoneda2 = randomOro / 5;
			int randomMoneda = randomOro % 5;
			for(int c = 0; c < randomMoneda2; c++){
			Instantiate (prefabMoneda2, transform.parent.position, transform.rotation);
			yield return new WaitForSeconds(0.1f);
			}
			for(int a = 0; a < randomMoneda; a++){
			Instantiate (prefabMoneda, transform.parent.position, transform.rotation);
			yield return new WaitForSeconds(0.1f);
			}
			
			
			
			// The enano ends with a blast at its position and three more jittered up to 0.2 units,
			// 0.3 s apart. It is then removed without a kill count or experience.
			if(transform.parent.name == "enano(Clone)"){
				yield return new WaitForSeconds(1f);
				
				Instantiate (prefabExplo, transform.parent.position, transform.rotation);
				yield return new WaitForSeconds(0.3f);
				for(int tiempo = 0; tiempo < 3; tiempo++){
					float randomdireccionX = Random.Range(-0.2f, 0.2f);
					float randomdireccionY = Random.Range(-0.2f, 0.2f);
					randomdireccionX = transform.position.x - randomdireccionX;
					randomdireccionY = transform.position.y - randomdireccionY;
					Instantiate (prefabExplo, new Vector3(randomdireccionX, randomdireccionY, -4f), transform.rotation);
					yield return new WaitForSeconds(0.3f);
				}
				Destroy(transform.parent.gameObject);
			}else{
			// Other enemies count a kill and give 10 experience per difficulty step, so 30 on
			// difficulty 2. The parent's script then removes the enemy, and this canvas goes 0.1 s
			// later.
			scriptLogros.sumarMuerte();
			scriptGuardado.exp = scriptGuardado.exp + (1 + dific) * 10;
			scriptPj.comprobarEspada();
			if(transform.parent.name == "SlimXS(Clone)"){
				padreS.Destruir();
			}else{
				padre.Destruir();
			}
			yield return new WaitForSeconds(0.1f);
			Destroy(gameObject);
			}
		}
	}
}
