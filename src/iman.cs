using UnityEngine;
using System.Collections;

/// <summary>
/// The magnet, a child of the hero: while potencia is above 0, coins within its reach (which grows
/// with the level) are drawn to the hero.
/// </summary>
public class iman : MonoBehaviour {

	public int potencia; //nivel del iman (estadoSkills[14]); 0 sin iman
	public float alcance; //radio en el que atrae monedas
	public float velocidadMonedas = 1.5f;
	bool atrayendo;

	void Start () {
		SaveLoads guardado = (SaveLoads)GameObject.Find ("Generador").GetComponent (typeof(SaveLoads));
		potencia = guardado.estadoSkills [14];
		StartCoroutine (comprobarIman ());
	}

	public IEnumerator comprobarIman () {
		// Only one loop draws coins; a running one reads the new potencia at its next step.
		if (atrayendo) {
			yield break;
		}
		atrayendo = true;
		while (potencia > 0) {
			alcance = 0.2f * potencia;
			foreach (Collider2D moneda in Physics2D.OverlapCircleAll (transform.position, alcance)) {
				if (moneda.gameObject.name == "moneda" || moneda.gameObject.name == "monedaPeq") {
					Vector2 direccion = ((Vector2)(transform.position - moneda.transform.position)).normalized;
					moneda.transform.parent.parent.position += (Vector3)(direccion * velocidadMonedas * 0.02f);
				}
			}
			yield return new WaitForSeconds (0.02f);
		}
		atrayendo = false;
	}
}
