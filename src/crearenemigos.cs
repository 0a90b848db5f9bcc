/*
 * Runs the wave loop of a level scene: it loads save data, plays an intro banner, then spawns
 * enemies wave by wave up to a boss wave at level 10. Update polls every frame, by object name,
 * for bosses and for any object named CanvasVida. When none remain it starts cambiarNivel, which
 * raises level and clears creando so that the next Update launches elegirEnemigos. elegirEnemigos
 * picks enemy names by scene, level and dificultad and hands each one to crear, which chooses a
 * free spawn point, flashes, instantiates the prefab and clears cambiandoNivel. Before the boss
 * wave ChuparMana drains mana and zooms the camera out; other scripts can start the public music
 * and camera coroutines.
 */
using  UnityEngine;
using System.Collections;
// usar sceneManager
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class crearenemigos : MonoBehaviour {
	public GameObject prefabGobArco;
	public GameObject prefabGobEspada;
	public GameObject prefabGobEspada2;
	public GameObject prefabGob;
	public GameObject prefabMari;
	public GameObject prefabMari2;
	public GameObject prefabEnano;
	public GameObject prefabHieloMan;
	public GameObject prefabGato;
	public GameObject prefabGato2;
	public GameObject prefabGus;
	public GameObject prefabGnomo;
	public GameObject prefabBossGob;
	public GameObject prefabBossGato;
	public GameObject prefabBossMari;
	public GameObject prefabPulpo;
	public GameObject prefabSlimG;
	public GameObject prefabSlimM;
	public GameObject chupaMana;
	public GameObject invocacion;
	public GameObject fondoBlanco;
	public GameObject flechaPuerta;
	public GameObject prefabBoteVida;

	public Image cuadroDific;

	/// <summary>
	/// One flag per spawn point, spawn0 to spawn7. crear avoids true entries when drawing, sets
	/// spawnActivo[a] after spawning, and clears all eight once all are set, so points are used in
	/// a shuffled round before any repeats.
	/// </summary>
	public bool[] spawnActivo = new bool[8];
	/// <summary>
	/// A false value is the signal for Update to start elegirEnemigos; Update sets it back to true
	/// at once, so each clear starts one wave.
	/// </summary>
	private bool creando;
	private GameObject BossGob;
	private GameObject BossMari;
	private GameObject BossPulpo;
	private GameObject BossGato;
	private GameObject enemigo;
	/// <summary>
	/// Wave number, starting at 0 so the first cambiarNivel makes it 1. Waves only advance while it
	/// is below 10, and 10 is the boss wave.
	/// </summary>
	public float level;
	/// <summary>
	/// Keeps Update from starting a second cambiarNivel. Update sets it and only the end of a crear
	/// call clears it, so it stays true until the first enemy of the new wave has been placed.
	/// </summary>
	private bool cambiandoNivel;
	/// <summary>
	/// Stays true until the intro banner in iniciarNivel finishes, which holds back the first level
	/// change.
	/// </summary>
	private bool iniciando;
	public Text textoLvl;
	/// <summary>
	/// Spawn index drawn by the latest crear call; all running crear coroutines share this one
	/// field.
	/// </summary>
	public int a = 0;
	public int dineroActual;
	/// <summary>
	/// The saved difficulty is doubled in Awake, so a saved 1 becomes 2. elegirEnemigos adds it to
	/// each wave's budget and uses it to pick the first-wave pair.
	/// </summary>
	public int dificultad;
	//torres
	public GameObject torres1;
	public GameObject torres2;
	public GameObject torres3;
	public GameObject torres4;

	private Torres ScriptTorres1;
	private Torres ScriptTorres2;
	private Torres ScriptTorres3;
	private Torres ScriptTorres4;

	public Camera miCamara;
	public miMana scriptMana;

	//UI
	public RectTransform bandaNegra;
	public RectTransform textOleada;
	public Text Zona1;

	//musica
	private AudioSource musica;
	public AudioClip musicaBoss;
	public AudioClip musicaBossMuerto;
	public AudioClip musicaMuerto;

	//guardado
	private SaveLoads guardado;

	//anuncio
	public recompensas publicidad;

	//cargar todo
	void Awake () {
		miCamara = GameObject.Find ("Main Camera").GetComponent<Camera> ();
		musica = miCamara.GetComponent<AudioSource> ();
		guardado = GetComponent<SaveLoads> ();
		// Cargar has to run before dinero and dificultad are read, since both come from the loaded
		// save.
		guardado.Cargar();
		dineroActual = guardado.dinero;
		dificultad = guardado.dificultad;
		dificultad *= 2;
	}
//
	void Start () {
		//coger torres
		if (guardado.level [9] != 1) {
			publicidad = GameObject.FindGameObjectWithTag ("Google").GetComponent (typeof(recompensas)) as recompensas;
			publicidad.createAdRequest ();
		}
		fondoBlanco = GameObject.Find ("fondoBlanco");
		creando = true;
		iniciando = true;
		// Tower scripts are cached only on pantalla1, which is why alejarCamara lowers towers only
		// on that scene.
		if (SceneManager.GetActiveScene ().name == "pantalla1") {
			ScriptTorres1 = torres1.GetComponent (typeof(Torres)) as Torres;
			ScriptTorres2 = torres2.GetComponent (typeof(Torres)) as Torres;
			ScriptTorres3 = torres3.GetComponent (typeof(Torres)) as Torres;
			ScriptTorres4 = torres4.GetComponent (typeof(Torres)) as Torres;
		}
		StartCoroutine(iniciarNivel());
	}
	
	// Update is called once per frame
	void Update () {
		// Bosses are found by their clone names and ordinary enemies by any object named
		// CanvasVida; all five lookups run every frame.
		BossGob = GameObject.Find ("Bossgoblin(Clone)");
		BossMari = GameObject.Find ("BossMari(Clone)");
		BossPulpo = GameObject.Find ("foso(Clone)");
		BossGato = GameObject.Find ("BossGato(Clone)");
		enemigo = GameObject.Find ("CanvasVida");

		if (creando == false) {
			creando = true;
			StartCoroutine (elegirEnemigos ());
		}
		// A level change needs no boss, no CanvasVida object, no change already in progress, a
		// finished intro and a level below 10, so this never starts anything after the boss wave.
		if (BossPulpo == null && BossGato == null && BossGob == null && BossMari == null && enemigo == null && cambiandoNivel == false && level < 10 && iniciando == false) {
			cambiandoNivel = true;
			StartCoroutine(cambiarNivel());
		}
	}
	//iniciar nivel
	IEnumerator iniciarNivel(){
		yield return new WaitForSeconds (0.5f);
		if (SceneManager.GetActiveScene ().name == "pantalla1") {
			Zona1.text = "Verdino 1";
		}else if (SceneManager.GetActiveScene ().name == "pantalla2") {
			Zona1.text = "Verdino 2";
		}else if (SceneManager.GetActiveScene ().name == "pantalla3") {
			Zona1.text = "Helaris 1";
		}else if (SceneManager.GetActiveScene ().name == "pantalla4") {
			Zona1.text = "Helaris 2";
		}
		// Six turns of 15 degrees, 0.05 s apart, tip the banner 90 degrees in 0.3 s; it holds for
		// two seconds and the second loop turns it back.
		for (int i = 0; i < 6; i++) {
			bandaNegra.Rotate (-15,0,0);
			yield return new WaitForSeconds (0.05f);
		}
		yield return new WaitForSeconds (2);

		for (int i = 0; i < 6; i++) {
			bandaNegra.Rotate (15,0,0);
			yield return new WaitForSeconds (0.05f);
		}
		iniciando = false;
	}

	//cambiarnivel
	IEnumerator cambiarNivel(){
		// Example: at level 9 this makes 10, which takes the boss branch. Otherwise creando is
		// cleared after 0.1 s so the next Update calls elegirEnemigos.
		level++;
		StartCoroutine (CambiarNumLevel ());
		if (level == 10) {
			StartCoroutine(cambiarMusica());
			StartCoroutine(ChuparMana());
		} else {
			yield return new WaitForSeconds (0.1f);
			creando = false;
		}
	}

	IEnumerator CambiarNumLevel(){
		textoLvl.text = "" + level;
		textoLvl.fontSize = 60;
		textoLvl.color = new Color (1, 1, 0, 1);
		// Only on the first wave is the wave label moved down, by Screen.height/5.5; on a screen
		// 1100 pixels tall that is 200 units.
		if (level == 1) {
			textOleada.position = (textOleada.position) - new Vector3(0,Screen.height/5.5f,0);
		}
		yield return new WaitForSeconds (1f);
		textoLvl.fontSize = 40;
		textoLvl.color = new Color (1, 1, 1, 1);
	}

	//musicaboss
	IEnumerator cambiarMusica(){
		// Fades by 0.02 every 0.05 s, so from full volume it takes about 50 steps or 2.5 s; the
		// clip is swapped only once the source is silent. AudioSource keeps volume between 0 and
		// 1, so both loops end.
		while (musica.volume > 0) {
			musica.volume -= 0.02f;
			yield return new WaitForSeconds (0.05f);
		}
		musica.clip = musicaBoss;
		// With music off in the save the clip is set but not played, while the fade-in below still
		// runs.
		if(guardado.musica){
			musica.Play ();
		}
		while (musica.volume < 1) {
			musica.volume += 0.02f;
			yield return new WaitForSeconds (0.05f);
		}
	}

	//mateboss
	public IEnumerator cambiarMusica2(){
		// Same fade-out as cambiarMusica, but the boss-defeated clip then starts at full volume
		// with no fade-in.
		while (musica.volume > 0) {
			musica.volume -= 0.02f;
			yield return new WaitForSeconds (0.05f);
		}
		musica.clip = musicaBossMuerto;
		musica.volume = 1;
		if (guardado.musica) {
			musica.Play ();
		}
	}
	//mateheroe
	public IEnumerator cambiarMusica3(){
		// Faster fade of 0.05 every 0.02 s, about 20 steps or 0.4 s from full volume; the clip
		// after it is set not to loop.
		while (musica.volume > 0) {
			musica.volume -= 0.05f;
			yield return new WaitForSeconds (0.02f);
		}
		musica.clip = musicaMuerto;
		musica.loop = false;
		musica.volume = 1;
		if (guardado.musica) {
			musica.Play ();
		}
	}

	//chupar mana
	IEnumerator ChuparMana(){
		Transform tempSitio = GameObject.Find("guerrero").transform;
		// Two health bottles appear at the world origin before the boss wave.
		Instantiate (prefabBoteVida, new Vector3 (0, 0, 0), this.transform.rotation);
		Instantiate (prefabBoteVida, new Vector3 (0, 0, 0), this.transform.rotation);
		// The effect is placed 0.45 above the object named guerrero and 3 units lower on z, then
		// parented to it so that it follows.
		GameObject tempChupaMana = Instantiate(chupaMana,new Vector3(tempSitio.position.x,tempSitio.position.y+0.45f,tempSitio.position.z-3),tempSitio.rotation);
		//parentar el ataque
		tempChupaMana.transform.parent = GameObject.Find("guerrero").transform;
		//destruir orbes
		GameObject tempOrbe = GameObject.Find ("orbe(Clone)");
		// Removes orb clones one at a time, 0.01 s apart, looking the next one up each time
		// because Find returns a single object.
		while (tempOrbe != null){
			Destroy(tempOrbe);
			tempOrbe = GameObject.Find ("orbe(Clone)");
			yield return new WaitForSeconds (0.01f);
		}
		// Drains one mana point every 0.2 s; for example, 10 points take 2 s.
		while (scriptMana.BarraMana > 0) {
			scriptMana.BarraMana--;
			yield return new WaitForSeconds (0.2f);
		}
		// The zoom-out runs alongside the 3 s wait. Clearing creando afterwards has Update start
		// elegirEnemigos at level 10, which spawns the boss.
		StartCoroutine (alejarCamara ());
		yield return new WaitForSeconds (3);
		creando = false;
	}
	
//ELEGIR ENEMIGOS
	IEnumerator elegirEnemigos(){
		// Each scene has four cases: a fixed pair on level 1, budgeted random waves for levels 2
		// to 5 and for 6 to 9, and a single boss at 10.
		if (SceneManager.GetActiveScene ().name == "pantalla1") {
			//pantalla1
			if (level == 1) {
				// dificultad 0 and 2 get their own pairs; any other value, such as 4, takes the
				// else pair.
				if (dificultad == 0) {
					StartCoroutine (crear ("goblin"));
					yield return new WaitForSeconds (0.4f);
					StartCoroutine (crear ("goblin"));
				} else if (dificultad == 2) {
					StartCoroutine (crear ("goblin"));
					yield return new WaitForSeconds (0.4f);
					StartCoroutine (crear ("goblinEspada"));
				} else {
					StartCoroutine (crear ("goblinEspada"));
					yield return new WaitForSeconds (0.4f);
					StartCoroutine (crear ("goblinEspada"));
				}

			}else if (level < 6) {
				// i is the budget already spent: each spawn adds its cost, and spawning continues
				// while i is at most level+1+dificultad. Example: level 3 with dificultad 0 gives
				// a limit of 4, choosing between goblin (cost 1) and goblinEspada (cost 2). Five
				// goblins stop at i=5, or swords spawned at i=0, 2 and 4 give three. Because the
				// check comes before each pick, the last pick can overshoot the limit.
				for (int i = 0; i <= (level + 1) + dificultad;) {
					int RandomEnemi;
					// Difficulties 2 and 4 add a third choice; Random.Range with int bounds
					// excludes the upper bound.
					if (dificultad == 2 || dificultad == 4) {
						RandomEnemi = UnityEngine.Random.Range (0, 3);
					} else {
						RandomEnemi = UnityEngine.Random.Range (0, 2);
					}
					if (RandomEnemi == 0) {
						if (dificultad == 4) {
							StartCoroutine(crear("goblinEspada2"));
							i+=2;
						}else{
							StartCoroutine(crear("goblin"));
							i+=1;
						}
					}else if (RandomEnemi == 1) {
						StartCoroutine(crear("goblinEspada"));
						i+=2;
					}else{
						StartCoroutine(crear("goblinEspada2"));
						i+=2;
					}
					yield return new WaitForSeconds(0.4f);
				}
			} else if (level < 10) {
				// From level 6 the limit drops the +1 but archers, at cost 4, join the mix; for
				// example, level 7 with dificultad 2 gives a limit of 9.
				for (int i = 0; i <= level + dificultad;) {
					int RandomEnemi = UnityEngine.Random.Range (0, 3);
					if (RandomEnemi == 0) {
						if (dificultad == 2 || dificultad == 4) {
							StartCoroutine (crear ("goblinEspada2"));
							i+=3;
						} else {
							StartCoroutine (crear ("goblin"));
							i+=1;
						}
					} else if (RandomEnemi == 1) {
						StartCoroutine( crear("goblinEspada"));
						i+=2;
					} else if (RandomEnemi == 2) {
						StartCoroutine(crear("goblinArco"));
						i+=4;
					}
					yield return new WaitForSeconds (0.4f);
				}
			} else if (level == 10) {
				// A single boss spawns, and since Update only changes level below 10, no wave
				// follows it.
				StartCoroutine (crear ("BossGob")); 
			}
		} else if (SceneManager.GetActiveScene ().name == "pantalla2") {
			//pantalla2
			if (level == 1) {
				if (dificultad == 0) {
					StartCoroutine (crear ("gato"));
					yield return new WaitForSeconds (0.4f);
					StartCoroutine (crear ("gato"));
				} else if (dificultad == 2) {
					StartCoroutine (crear ("gato"));
					yield return new WaitForSeconds (0.4f);
					StartCoroutine (crear ("gato2"));
				} else {
					StartCoroutine (crear ("gato2"));
					yield return new WaitForSeconds (0.4f);
					StartCoroutine (crear ("gato2"));
				}

			}else if (level < 6) {
				// Same scheme with cats, but the costs differ: goblinEspada costs 1, gato 2 and
				// gato2 3.
				for (int i = 0; i <= (level + 1) + dificultad;) {
					int RandomEnemi;
					if (dificultad == 2 || dificultad == 4) {
						RandomEnemi = UnityEngine.Random.Range (0, 3);
					} else {
						RandomEnemi = UnityEngine.Random.Range (0, 2);
					}
					if (RandomEnemi == 0) {
						if (dificultad == 2 || dificultad == 4) {
							StartCoroutine(crear("gato2"));
							i+=3;
						}else{
							StartCoroutine(crear("gato"));
							i+=2;
						}
					}else if (RandomEnemi == 1) {
						StartCoroutine(crear("goblinEspada"));
						i+=1;
					}else{
						StartCoroutine(crear("gato2"));
						i+=3;
					}
					yield return new WaitForSeconds(0.4f);
				}
			} else if (level < 10) {
				for (int i = 0; i <= level + dificultad;) {
					int RandomEnemi = UnityEngine.Random.Range (0, 3);
					if (RandomEnemi == 0) {
						if (dificultad == 2 || dificultad == 4) {
							StartCoroutine (crear ("gato2"));
							i+=3;
						} else {
							StartCoroutine (crear ("gato"));
							i+=2;
						}
					} else if (RandomEnemi == 1) {
						StartCoroutine( crear("goblinEspada"));
						i+=1;
					} else if (RandomEnemi == 2) {
						StartCoroutine(crear("goblinArco"));
						i+=4;
					}
					yield return new WaitForSeconds (0.4f);
				}
			} else if (level == 10) {
				StartCoroutine (crear ("BossGato")); 
			}
		} else if (SceneManager.GetActiveScene ().name == "pantalla3") {
			//pantalla3
			if (level == 1) {
				if (dificultad == 0) {
					StartCoroutine (crear ("tentaculo"));
					yield return new WaitForSeconds (0.4f);
					StartCoroutine (crear ("tentaculo"));
				} else if (dificultad == 2) {
					StartCoroutine (crear ("SlimM"));
					yield return new WaitForSeconds (0.4f);
					StartCoroutine (crear ("tentaculo"));
				} else {
					StartCoroutine (crear ("tentaculo"));
					yield return new WaitForSeconds (0.4f);
					StartCoroutine (crear ("SlimG"));
				}

			}else if (level < 6) {
				// Both branches draw from three choices here; slimes and tentaculo cost 1 to 3.
				for (int i = 0; i <= (level + 1) + dificultad;) {
					int RandomEnemi;
					if (dificultad == 2 || dificultad == 4) {
						RandomEnemi = UnityEngine.Random.Range (0, 3);
					} else {
						RandomEnemi = UnityEngine.Random.Range (0, 3);
					}
					if (RandomEnemi == 0) {
						if (dificultad == 2 || dificultad == 4) {
							StartCoroutine(crear("SlimG"));
							i+=2;
						}else{
							StartCoroutine(crear("SlimM"));
							i+=1;
						}
					}else if (RandomEnemi == 1) {
						StartCoroutine(crear("tentaculo"));
						i+=2;
					}else{
						StartCoroutine(crear("SlimM"));
						i+=2;
					}
					yield return new WaitForSeconds(0.4f);
				}
			} else if (level < 10) {
				for (int i = 0; i <= level + dificultad;) {
					int RandomEnemi = UnityEngine.Random.Range (0, 3);
					if (RandomEnemi == 0) {
						if (dificultad == 2 || dificultad == 4) {
							StartCoroutine (crear ("SlimG"));
							i+=3;
						} else {
							StartCoroutine (crear ("SlimM"));
							i+=2;
						}
					} else if (RandomEnemi == 1) {
						StartCoroutine( crear("tentaculo"));
						i+=2;
					} else if (RandomEnemi == 2) {
						// enano costs 4 and only appears from level 6.
						StartCoroutine(crear("enano"));
						i+=4;
					}
					yield return new WaitForSeconds (0.4f);
				}
			} else if (level == 10) {
				StartCoroutine (crear ("BossPulpo")); 
			}
		} else if (SceneManager.GetActiveScene ().name == "pantalla4") {
			//pantalla4
			if (level == 1) {
				if (dificultad == 0) {
					StartCoroutine (crear ("mariposa"));
					yield return new WaitForSeconds (0.4f);
					StartCoroutine (crear ("mariposa"));
				} else if (dificultad == 2) {
					StartCoroutine (crear ("mariposa"));
					yield return new WaitForSeconds (0.4f);
					StartCoroutine (crear ("mariposa2"));
				} else {
					StartCoroutine (crear ("mariposa2"));
					yield return new WaitForSeconds (0.4f);
					StartCoroutine (crear ("mariposa2"));
				}
			}else if (level < 6) {
				// On this scene the limit for levels 2 to 5 is level+dificultad, one less than on
				// the other scenes.
				for (int i = 0; i <= level + dificultad;) {
					int RandomEnemi;
					if (dificultad == 2 || dificultad == 4) {
						RandomEnemi = UnityEngine.Random.Range (0, 3);
					} else {
						RandomEnemi = UnityEngine.Random.Range (0, 3);
					}
					if (RandomEnemi == 0) {
						if (dificultad == 2 || dificultad == 4) {
							StartCoroutine(crear("mariposa2"));
							i+=3;
						}else{
							StartCoroutine(crear("mariposa"));
							i+=2;
						}
					} else if (RandomEnemi == 1) {
						StartCoroutine(crear("hieloMan"));
						i+=2;
					}else{
						StartCoroutine(crear("SlimG"));
						i+=3;
					}
					yield return new WaitForSeconds(0.4f);
				}
			}else if (level < 10) {
				for (int i = 0; i <= level + dificultad;) {
					int RandomEnemi = UnityEngine.Random.Range (0, 3);
					if (RandomEnemi == 0) {
						if (dificultad == 2 || dificultad == 4) {
							StartCoroutine(crear("mariposa2"));
							i+=3;
						}else{
							StartCoroutine(crear("mariposa"));
							i+=2;
						}
					} else if (RandomEnemi == 1) {
						StartCoroutine(crear("hieloMan"));
						i+=2;
					} else if (RandomEnemi == 2){
						StartCoroutine(crear("enano"));
						i+=4;
					}
					yield return new WaitForSeconds(0.4f);
				}
			}else if(level == 10){
				StartCoroutine (crear ("BossMari")); 
			}
		}

	}

	//SPAWNEAR ENEMIGOS
	IEnumerator crear(string enemigo){
		// Redraws until it finds a false entry. This relies on at least one free point, which the
		// reset at the end restores after each finished call.
		a = UnityEngine.Random.Range (0,8);
		while (spawnActivo [a]) {
			a = UnityEngine.Random.Range (0, 8);
		}
		string b = "spawn" + a;
		Transform spawn;
		// At level 20 every enemy uses spawn1 instead of the drawn point.
		if (level == 20) {
			spawn = GameObject.Find ("spawn1").transform;
		} else {
			spawn = GameObject.Find (b).transform;
		}
		// A white flash lasts 0.05 s before the enemy appears; the summoning effect is skipped for
		// bosses and tentaculo.
		fondoBlanco.GetComponent<Image> ().enabled = true;
		if (enemigo != "BossGob" && enemigo != "BossGato" && enemigo != "BossPulpo" && enemigo != "BossMari" && enemigo != "tentaculo") {
			Instantiate (invocacion, new Vector2 (spawn.position.x, spawn.position.y - 0.01f), Quaternion.identity);
		}
		yield return new WaitForSeconds (0.05f);
		fondoBlanco.GetComponent<Image> ().enabled = false;
		// An unrecognised name instantiates nothing but still marks the drawn point as used.
		if (enemigo == "goblin") {
			Instantiate (prefabGob, spawn.position, Quaternion.identity);
		} else if (enemigo == "goblinArco") {
			Instantiate (prefabGobArco, spawn.position, Quaternion.identity);
		} else if (enemigo == "goblinEspada") {
			Instantiate (prefabGobEspada, spawn.position, Quaternion.identity);
		}else if(enemigo == "goblinEspada2"){
			Instantiate (prefabGobEspada2, spawn.position, Quaternion.identity);
		} else if (enemigo == "tentaculo") {
			Instantiate (prefabGus, spawn.position, Quaternion.identity);
		} else if (enemigo == "gato") {
			Instantiate (prefabGato, spawn.position, Quaternion.identity);
		} else if (enemigo == "gato2") {
			Instantiate (prefabGato2, spawn.position, Quaternion.identity);
		} else if (enemigo == "SlimM") {
			Instantiate (prefabSlimM, spawn.position, Quaternion.identity);
		} else if (enemigo == "SlimG") {
			Instantiate (prefabSlimG, spawn.position, Quaternion.identity);
		} else if (enemigo == "enano") {
			Instantiate (prefabEnano, spawn.position, Quaternion.identity);
		} else if (enemigo == "mariposa") {
			Instantiate (prefabMari, spawn.position, Quaternion.identity);
		} else if (enemigo == "mariposa2") {
			Instantiate (prefabMari2, spawn.position, Quaternion.identity);
		} else if (enemigo == "hieloMan") {
			Instantiate (prefabHieloMan, spawn.position, Quaternion.identity);
		} else if (enemigo == "BossGob") {
			// Bosses use fixed positions and ignore the drawn spawn point.
			Instantiate (prefabBossGob, new Vector3 (0, 3.7f, 0), Quaternion.identity);
		}else if (enemigo == "BossMari") {
			Instantiate (prefabBossMari, new Vector3 (0, 3.7f, 0), Quaternion.identity);
		}else if (enemigo == "BossPulpo") {
			Instantiate (prefabPulpo, new Vector3 (0.032f, 1.227f, 0), Quaternion.identity);
		}else if (enemigo == "BossGato") {
			Instantiate (prefabBossGato, new Vector3 (-1.75f, 0, 0), Quaternion.identity);
		}
		yield return new WaitForSeconds (0.1f);
		spawnActivo [a] = true;
		// Once all eight points are taken the whole array is cleared, so the next draw starts a
		// fresh round.
		if (spawnActivo [0] && spawnActivo [1] && spawnActivo [2] && spawnActivo [3] && spawnActivo [4] && spawnActivo [5] && spawnActivo [6] && spawnActivo [7]) {
			spawnActivo [0] = false;
			spawnActivo [1] = false;
			spawnActivo [2] = false;
			spawnActivo [3] = false;
			spawnActivo [4] = false;
			spawnActivo [5] = false;
			spawnActivo [6] = false;
			spawnActivo [7] = false;
		}
		// Each finished crear clears this, so Update may start the next level change as soon as it
		// finds no boss and no CanvasVida object.
		cambiandoNivel = false;
	}

	//torres
	IEnumerator bajarTorres(){
		// bajar is started through this component, so the towers' coroutines run under this
		// object's lifetime.
		ScriptTorres1.escondido = true;
		StartCoroutine (ScriptTorres1.bajar());
		ScriptTorres2.escondido = true;
		StartCoroutine (ScriptTorres2.bajar());
		ScriptTorres3.escondido = true;
		StartCoroutine (ScriptTorres3.bajar());
		ScriptTorres4.escondido = true;
		StartCoroutine (ScriptTorres4.bajar());
		yield return new WaitForSeconds (0.05f);
	}
//boss camara
	IEnumerator alejarCamara(){
		// Grows by 0.01 every 0.05 s; from size 1 to 1.5 that is about 50 steps or 2.5 s.
		while(miCamara.orthographicSize < 1.5f){
			miCamara.orthographicSize += 0.01f;
			yield return new WaitForSeconds (0.05f);
		}
		// The guard matters because the tower scripts are assigned only on pantalla1.
		if (SceneManager.GetActiveScene ().name == "pantalla1") {
			StartCoroutine (bajarTorres ());
		}
	}
//boss camara
	public IEnumerator acercarCamara(){
		// Reverses alejarCamara, shrinking back to size 1 at the same rate.
		while(miCamara.orthographicSize > 1f){
			miCamara.orthographicSize -= 0.01f;
			yield return new WaitForSeconds (0.05f);
		}
	}
	//animacion flecha
	public void aparecerFlecha(){
		StartCoroutine (aparecerFlecha2 ());
	}
	IEnumerator aparecerFlecha2(){
		GameObject textoWave = GameObject.Find ("textoWave");
		Destroy (textoWave);
		flechaPuerta.GetComponent<Image> ().enabled = true;
		// Bobs 20 units up and down every 0.25 s for as long as the SaveLoads component exists,
		// since a destroyed Unity object reference tests false.
		while (guardado) {
			flechaPuerta.GetComponent<RectTransform> ().position += new Vector3 (0, 20, 0);
			yield return new WaitForSeconds (0.25f);
			flechaPuerta.GetComponent<RectTransform> ().position -= new Vector3 (0, 20, 0);
			yield return new WaitForSeconds (0.25f);
		}
	}
}
