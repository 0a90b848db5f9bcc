using UnityEngine;

/// <summary>
/// Counts the kills and reports the kill, boss and rank achievements, only while signed in.
/// </summary>
public class contadorLogros : MonoBehaviour {

	public int enemigosMuertos; //muertes en este nivel
	SaveLoads guardado;
	int[] muertesLogro = { 1, 100, 1000 }; //muertes totales de cada logro
	string[] logrosMuertes = { GalacticPlay.achievement_beginning, GalacticPlay.achievement_learning_to_kill, GalacticPlay.achievement_massacre };
	string[,] logrosBoss = { //mundo, dificultad
		{ GalacticPlay.achievement_goliat_easy, GalacticPlay.achievement_goliat_medium, GalacticPlay.achievement_goliat_hard },
		{ GalacticPlay.achievement_nyan_easy, GalacticPlay.achievement_nyan_medium, GalacticPlay.achievement_nyan_hard },
		{ GalacticPlay.achievement_grilled_octopus_easy, GalacticPlay.achievement_grilled_octopus_medium, GalacticPlay.achievement_grilled_octopus_hard },
		{ GalacticPlay.achievement_cutting_wings_easy, GalacticPlay.achievement_cutting_wings_medium, GalacticPlay.achievement_cutting_wings_hard }
	};
	string[] logrosRango = { GalacticPlay.achievement_novice, GalacticPlay.achievement_expert, GalacticPlay.achievement_master, GalacticPlay.achievement_god };

	void Start () {
		guardado = GetComponent<SaveLoads> ();
	}

	public void sumarMuerte () {
		enemigosMuertos++;
		guardado.enemiMuertos++;
		for (int i = 0; i < muertesLogro.Length; i++) {
			if (guardado.enemiMuertos == muertesLogro [i]) {
				Reportar (logrosMuertes [i]);
			}
		}
	}

	public void BossMatado (int mundo, int dific) {
		Reportar (logrosBoss [mundo, dific]);
	}

	public void SubeEspada (int espada, int nivel) {
		Reportar (logrosRango [nivel]);
	}

	void Reportar (string logro) {
		if (Social.localUser.authenticated) {
			Social.ReportProgress (logro, 100, success => {});
		}
	}
}
