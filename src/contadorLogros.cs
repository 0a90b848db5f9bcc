/*
 * Counts kills for this level and in the save, and reports achievements through Unity's Social API
 * when the local user is signed in. The save comes from a SaveLoads on this same object, fetched
 * in Start, so no count or report can run before Start.
 */
using UnityEngine;

/// <summary>
/// Counts the kills and reports the kill, boss and rank achievements, only while signed in.
/// </summary>
public class contadorLogros : MonoBehaviour {

	public int enemigosMuertos; //muertes en este nivel
	SaveLoads guardado;
	int[] muertesLogro = { 1, 100, 1000 }; //muertes totales de cada logro
	string[] logrosMuertes = { GPGSIds.achievement_beginning, GPGSIds.achievement_learning_to_kill, GPGSIds.achievement_massacre };
	string[,] logrosBoss = { //mundo, dificultad
		{ GPGSIds.achievement_goliat_easy, GPGSIds.achievement_goliat_medium, GPGSIds.achievement_goliat_hard },
		{ GPGSIds.achievement_nyan_easy, GPGSIds.achievement_nyan_medium, GPGSIds.achievement_nyan_hard },
		{ GPGSIds.achievement_grilled_octopus_easy, GPGSIds.achievement_grilled_octopus_medium, GPGSIds.achievement_grilled_octopus_hard },
		{ GPGSIds.achievement_cutting_wings_easy, GPGSIds.achievement_cutting_wings_medium, GPGSIds.achievement_cutting_wings_hard }
	};
	string[] logrosRango = { GPGSIds.achievement_novice, GPGSIds.achievement_expert, GPGSIds.achievement_master, GPGSIds.achievement_god };

	void Start () {
		guardado = GetComponent<SaveLoads> ();
	}

	public void sumarMuerte () {
		enemigosMuertos++;
		guardado.enemiMuertos++;
		for (int i = 0; i < muertesLogro.Length; i++) {
			// The test is equality, not >=, so each threshold reports once, when the total lands
			// on it exactly: the 100th kill reports the second achievement, and later kills never
			// report it again.
			if (guardado.enemiMuertos == muertesLogro [i]) {
				Reportar (logrosMuertes [i]);
			}
		}
	}

	public void BossMatado (int mundo, int dific) {
		Reportar (logrosBoss [mundo, dific]);
	}

	/// <summary>
	/// espada is never read; nivel alone picks the rank achievement, 0 to 3.
	/// </summary>
	public void SubeEspada (int espada, int nivel) {
		Reportar (logrosRango [nivel]);
	}

	void Reportar (string logro) {
		if (Social.localUser.authenticated) {
			Social.ReportProgress (logro, 100, success => {});
		}
	}
}
