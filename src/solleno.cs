/*
 * Plays the intro as one coroutine. It fades in from black, starts the music, moves the camera up
 * in timed jumps and a steady scroll, and flies the ship upward. It then fades to black while
 * lowering the volume and loads the menu scene. SaltarIntro stops that coroutine and runs only the
 * closing fade before loading the same scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class solleno : MonoBehaviour {

	public GameObject camara;
	public Image fondoNegro;
	public RectTransform nave;
	public AudioSource musica;

	// Use this for initialization
	void Start () {
		StartCoroutine (pasarEscena());
	}

	IEnumerator pasarEscena (){
		// Alpha drops by 0.1 every 0.07 s, so a fully opaque cover clears in about ten steps,
		// roughly 0.7 s.
		while(fondoNegro.color.a > 0 ){
			Color c = fondoNegro.color;
			c.a -= 0.1f;
			fondoNegro.color = c;
			yield return new WaitForSeconds(0.07f);
		}
		fondoNegro.enabled = false;

		musica.Play ();

		yield return new WaitForSeconds(5);
		camara.transform.position += new Vector3(0, 2000);
		yield return new WaitForSeconds(4);
		camara.transform.position += new Vector3(0, 2000);
		yield return new WaitForSeconds(3);
		camara.transform.position += new Vector3(0, 3000);
		yield return new WaitForSeconds(4);
		// Scrolls 25 units every 0.05 s until y reaches 7360, so the length of this scroll depends
		// on where the earlier jumps left the camera.
		while (camara.transform.position.y < 7360) { 
			camara.transform.position += new Vector3(0, 25);
			yield return new WaitForSeconds(0.05f);
		}
		yield return new WaitForSeconds(1);
		camara.transform.position += new Vector3(0, 3360);
		yield return new WaitForSeconds(3);
		camara.transform.position += new Vector3(0, 2000);
		yield return new WaitForSeconds(3);
		camara.transform.position += new Vector3(0, 2000);
		yield return new WaitForSeconds(1);
		// Forty steps of 10 units lift the ship 400 units over about 2 s.
		for( int i = 0; i < 40; i++){
			
			nave.position = nave.position + new Vector3(0, 10);
			yield return new WaitForSeconds(0.05f);
		}
		fondoNegro.enabled = true;
		// Alpha rises and volume falls by 0.05 per 0.07 s step, so the fade takes about 20 steps;
		// volume stops lowering once it reaches zero.
		while(fondoNegro.color.a < 1 ){
			Color c = fondoNegro.color;
			c.a += 0.05f;
			fondoNegro.color = c;
			if(musica.volume > 0){
				musica.volume -= 0.05f;
			}
			yield return new WaitForSeconds(0.07f);
		}

		SceneManager.LoadScene("menu");
	}

	public void SaltarIntro(){
		// Stopping every coroutine ends pasarEscena wherever it is, so the skip fade starts from
		// the current alpha and volume.
		StopAllCoroutines();
		StartCoroutine (SaltarIntro2());
	}

	/// <summary>
	/// Skip stops pasarEscena and fades to the menu.
	/// </summary>
	public IEnumerator SaltarIntro2(){
		fondoNegro.enabled = true;
		while(fondoNegro.color.a < 1 ){
			Color c = fondoNegro.color;
			c.a += 0.05f;
			fondoNegro.color = c;
			if(musica.volume > 0){
				musica.volume -= 0.05f;
			}
			yield return new WaitForSeconds(0.07f);
		}
		SceneManager.LoadScene("menu");
	}


}
