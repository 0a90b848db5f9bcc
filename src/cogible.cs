using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A drop the hero picks up by walking onto it: a potion heals vida, a mana orb fills one more orb
/// and the armour piece saves this world's piece at the difficulty played, then opens the door.
/// </summary>
public class cogible : MonoBehaviour {
	public int vida; //curacion de la pocion
	public bool mana; //orbe de mana
	public bool armadura; //pieza de armadura del mundo
	bool cojida;

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.name == "guerrero" && !cojida) {
			cojida = true;
			crearenemigos scriptGenerador = GameObject.Find ("Generador").GetComponent<crearenemigos> ();
			if (vida > 0) {
				miVida scriptVida = (miVida)GameObject.Find ("corazones").GetComponent (typeof(miVida));
				scriptVida.pocionVida (vida);
			}
			if (mana && scriptGenerador.scriptMana.BarraMana < scriptGenerador.scriptMana.maxMana) {
				scriptGenerador.scriptMana.BarraMana++;
			}
			if (armadura) {
				SaveLoads scriptSave = scriptGenerador.GetComponent<SaveLoads> ();
				scriptSave.armadura [SceneManager.GetActiveScene ().name [8] - 49] = scriptSave.dificultad;
				scriptSave.Guardar ();
				puerta scriptPuerta = (puerta)GameObject.Find ("Porton").GetComponent (typeof(puerta));
				scriptPuerta.abrir ();
				scriptGenerador.aparecerFlecha ();
			}
			Destroy (gameObject);
		}
	}
}
