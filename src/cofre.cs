/*
 * Runs a chest that opens once when the "guerrero" object touches it, at least 3 seconds after
 * Start. It spills coins and then either drops an armour piece or opens the door. The contar timer
 * sets cojible, and the trigger handlers set cojida so that crearObjetos runs only once.
 * crearObjetos reads skill, difficulty and armour values from SaveLoads on "Generador".
 */
using UnityEngine;
using System.Collections;

public class cofre : MonoBehaviour {
	public bool cojible;
	bool cojida;
	public GameObject prefabDineroG, prefabDinero, prefabPocion, prefabArmadura;
	Vector2 puntoObjectos;
	Animator anim;
	SaveLoads scriptSave;
	int piezaArmor;
	SpriteRenderer Imagen;
	public SpriteRenderer ImagenHalo, ImagenSombra;
	crearenemigos scriptGenerador;
	void Start() {
		scriptGenerador = GameObject.Find ("Generador").GetComponent<crearenemigos> ();
		scriptSave = (SaveLoads)GameObject.Find ("Generador").GetComponent (typeof(SaveLoads));
		Imagen = GetComponent<SpriteRenderer> ();
		// Takes the ninth character of the scene name as an index: subtracting 49 maps '1' to 0,
		// '2' to 1, and so on.
		piezaArmor = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name[8]; 
		piezaArmor -= 49;
		scriptSave = GameObject.Find ("Generador").GetComponent<SaveLoads> ();
		puntoObjectos = new Vector2 (transform.position.x - 0.02f, transform.position.y + 0.1f);
		anim = gameObject.GetComponent<Animator> ();
		StartCoroutine (contar ());
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.name == "guerrero" && !cojida && cojible) {
			cojida = true;
			StartCoroutine (crearObjetos ());
		}
	}
	/// <summary>
	/// This handles a player who is already standing on the chest when contar makes it collectable,
	/// which a trigger-enter check alone would miss.
	/// </summary>
	void OnTriggerStay2D(Collider2D other){
		if (other.gameObject.name == "guerrero" && !cojida && cojible) {
			cojida = true;
			StartCoroutine (crearObjetos ());
		}
	}
	public IEnumerator contar() {
		yield return new WaitForSeconds (3.0f);
		cojible = true;
	}
	IEnumerator crearObjetos () {
		anim.SetBool("cojida", cojida);
		// Random.Range with ints excludes the upper bound, so this gives 23–27. That first roll is
		// kept when skill 11 is outside 0–3.
		int randomOro = UnityEngine.Random.Range (23, 28);
		if (scriptSave.estadoSkills[11]==0) {
			randomOro = UnityEngine.Random.Range (23, 28);
		} else if (scriptSave.estadoSkills[11]==1) {
			randomOro = UnityEngine.Random.Range (28, 33);
		} else if (scriptSave.estadoSkills[11]==2) {
			randomOro = UnityEngine.Random.Range (34, 39);
		}
		else if (scriptSave.estadoSkills[11]==3) {
			randomOro = UnityEngine.Random.Range (41, 46);
		}
		// For example, a roll of 27 at dificultad 1 gives 54 coins, which become ten prefabDineroG
		// and four prefabDinero, each spawned 0.1 s apart.
		randomOro *= (scriptSave.dificultad + 1);
		int randomMonedaG = randomOro / 5;
		int randomMoneda = randomOro % 5;
		for (int i = 0; i < randomMonedaG; i++) {
			Instantiate (prefabDineroG, puntoObjectos, transform.rotation);
			yield return new WaitForSeconds (0.1f);

		}
		for (int i = 0; i < randomMoneda; i++) {
			Instantiate (prefabDinero, puntoObjectos, transform.rotation);
			yield return new WaitForSeconds (0.1f);
		}
		// Armour drops while the stored value for this scene's piece is below the difficulty;
		// otherwise the door opens and the arrow appears.
		if (scriptSave.armadura [piezaArmor] < scriptSave.dificultad) {
			// coger armadura
			Instantiate (prefabArmadura, transform.position, transform.rotation);
			
		} else {
			puerta scriptPuerta = (puerta)GameObject.Find ("Porton").GetComponent (typeof(puerta));
			scriptPuerta.abrir();
			scriptGenerador.aparecerFlecha ();
		}
		yield return new WaitForSeconds (2.0f);
		if (transform.parent.parent.name == "CanvasBoss3") {
			foso scriptFoso = (foso)GameObject.Find ("foso(Clone)").GetComponent (typeof(foso));
			StartCoroutine(scriptFoso.terminar());
		}
	}
	IEnumerator desaparecer () {
		// Fades the chest, halo and shadow together by 0.1 alpha every 0.07 s, which takes about
		// ten steps. It then destroys an ancestor that is one level higher under CanvasBoss3.
		while (Imagen.color.a>0) {
			Color c = Imagen.color;
			c.a-=0.1f;
			Imagen.color=c;
			ImagenHalo.color=c;
			ImagenSombra.color=c;
			yield return new WaitForSeconds(0.07f);
		}
		if (transform.parent.parent.name == "CanvasBoss3") {
			Destroy (transform.parent.parent.parent.parent.gameObject);
		} else {
		Destroy (transform.parent.parent.parent.gameObject);
		}
	}
}
