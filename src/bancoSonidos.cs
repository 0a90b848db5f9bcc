/*
 * Plays game sound effects through dedicated AudioSource components, and each method checks the
 * sonido flag on the SaveLoads reference before playing. Two methods pick a clip by index from the
 * shared BancoSonidos array; the others replay whatever clip their source already holds. Every
 * method reads guardado, so it must be assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class bancoSonidos : MonoBehaviour {

	public AudioSource ReproductorPJ;
	public AudioSource ReproductorEnemiAta;
	public AudioSource ReproductorEnemiRec;
	public AudioSource ReproductorSaltaSlime;
	public AudioSource ReproductorAtacaSlime;
	public AudioSource ReproductorMoneda;
	public AudioSource ReproductorTelep;
	public AudioSource ReproductorPoc;
	public AudioSource ReproductorBoss;
	public AudioSource ReproductorArcos;
	/// <summary>
	/// Shared by the player and boss players, so an index outside its bounds throws
	/// IndexOutOfRangeException, but only while sound is enabled.
	/// </summary>
	public AudioClip[] BancoSonidos;
	public SaveLoads guardado;

	public void PlaySonidoPJ(int indiceSonido){
		if(guardado.sonido){
			// Swapping the clip and then calling Play stops anything this source was playing, so a
			// new player sound replaces the previous one.
			ReproductorPJ.clip = BancoSonidos[indiceSonido];
			ReproductorPJ.Play ();
		}		
	}
	public void PlaySonidoEneAta(){
		if (guardado.sonido) {
			ReproductorEnemiAta.Play ();
		}
	}
	public void PlaySonidoEneRec(){
		if (guardado.sonido) {
			ReproductorEnemiRec.Play ();
		}
	}
	public void PlaySaltaSlime(){
		if (guardado.sonido) {
			ReproductorSaltaSlime.Play ();
		}
	}
	public void PlayAtacaSlime(){
		if (guardado.sonido) {
			ReproductorAtacaSlime.Play ();
		}
	}
	public void PlaySonidoMon(){
		if (guardado.sonido) {
			ReproductorMoneda.Play ();
		}
	}
	public void PlaySonidoTelep(){
		if (guardado.sonido) {
			ReproductorTelep.Play ();
		}
	}
	public void PlaySonidoPoc(){
		if (guardado.sonido) {
			ReproductorPoc.Play ();
		}
	}
	/// <summary>
	/// Indexes the same clip array as PlaySonidoPJ, but plays on its own source, so boss and player
	/// sounds can overlap.
	/// </summary>
	public void PlaySonidoBoss(int indiceSonido){
		if(guardado.sonido){
			ReproductorBoss.clip = BancoSonidos[indiceSonido];
			ReproductorBoss.Play ();
		}		
	}
	public void PlaySonidoArcos(){
		if (guardado.sonido) {
			ReproductorArcos.Play ();
		}
	}
}
