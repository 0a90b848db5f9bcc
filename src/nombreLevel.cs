/*
 * Plays the level-name banner: cambiarLevel shows the text and a black line, grows the line,
 * blinks the five shadows off and back on, then shrinks the line and hides everything. Update
 * copies oculta into the Animator each frame, so the animation follows the coroutine's start and
 * end.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SmartLocalization;

public class nombreLevel : MonoBehaviour {

	public Shadow sombra1, sombra2, sombra3, sombra4, sombra5;
	public GameObject lineaNegra;
	bool oculta;
	Animator anim;
	void Start () {
		anim = gameObject.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		anim.SetBool("oculta", oculta);
	}
	/// <summary>
	/// Must be started with StartCoroutine. The waits add up to about 3.9 s, and longer in
	/// practice, since each 0.01 s wait lasts at least a frame. Runs should not overlap, because
	/// each run adds and then removes its own scale.
	/// </summary>
	public IEnumerator cambiarLevel() {
		oculta=false;
		yield return new WaitForSeconds(0.01f);
		lineaNegra.GetComponent<Image> ().enabled = true;
		GetComponent<Text> ().enabled = true;
		yield return new WaitForSeconds(0.01f);
		// The five growth steps add 0.1 + 4 × 0.05 = 0.3 to the y scale. The closing steps take
		// the same 0.3 off in reverse order.
		lineaNegra.transform.localScale += new Vector3 (0f, 0.1f, 0f);
		yield return new WaitForSeconds(0.01f);
		lineaNegra.transform.localScale += new Vector3 (0f, 0.05f, 0f);
		yield return new WaitForSeconds(0.01f);
		lineaNegra.transform.localScale += new Vector3 (0f, 0.05f, 0f);
		yield return new WaitForSeconds(0.01f);
		lineaNegra.transform.localScale += new Vector3 (0f, 0.05f, 0f);
		yield return new WaitForSeconds(0.01f);
		lineaNegra.transform.localScale += new Vector3 (0f, 0.05f, 0f);
		yield return new WaitForSeconds(0.85f);
		// The shadows turn off one at a time 0.05 s apart, then come back in the same order after
		// 1.755 s.
		sombra1.enabled = false;
		yield return new WaitForSeconds(0.05f);
		sombra2.enabled = false;
		yield return new WaitForSeconds(0.05f);
		sombra3.enabled = false;
		yield return new WaitForSeconds(0.05f);
		sombra4.enabled = false;
		yield return new WaitForSeconds(0.05f);
		sombra5.enabled = false;
		yield return new WaitForSeconds(1.755f);
		sombra1.enabled = true;
		yield return new WaitForSeconds(0.05f);
		sombra2.enabled = true;
		yield return new WaitForSeconds(0.05f);
		sombra3.enabled = true;
		yield return new WaitForSeconds(0.05f);
		sombra4.enabled = true;
		yield return new WaitForSeconds(0.05f);
		sombra5.enabled = true;
		yield return new WaitForSeconds(0.8f);
		lineaNegra.transform.localScale += new Vector3 (0f, -0.05f, 0f);
		yield return new WaitForSeconds(0.01f);
		lineaNegra.transform.localScale += new Vector3 (0f, -0.05f, 0f);
		yield return new WaitForSeconds(0.01f);
		lineaNegra.transform.localScale += new Vector3 (0f, -0.05f, 0f);
		yield return new WaitForSeconds(0.01f);
		lineaNegra.transform.localScale += new Vector3 (0f, -0.05f, 0f);
		yield return new WaitForSeconds(0.01f);
		lineaNegra.transform.localScale += new Vector3 (0f, -0.1f, 0f);
		yield return new WaitForSeconds(0.01f);
		GetComponent<Text> ().enabled = false;
		lineaNegra.GetComponent<Image> ().enabled = false;
		oculta = true;
	}
}
