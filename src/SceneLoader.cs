/*
 * When Space is released, waits three seconds and loads the scene at the configured build index,
 * pulsing the loading text's alpha in the meantime.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneLoader : MonoBehaviour {

	private bool loadScene = false;

	[SerializeField]
	private int scene;

	[SerializeField]
	private Text loadingText;

	void Update() {

		if (Input.GetKeyUp(KeyCode.Space)) {
			// The flag keeps repeated presses from starting more load coroutines.
			if (!loadScene) {
				loadScene = true;
				StartCoroutine (LoadNewScene ());
			}
		}

		if (loadScene) {
			loadingText.color = new Color (loadingText.color.r, loadingText.color.g, loadingText.color.b, Mathf.PingPong (Time.time, 1));
		}
	}

	IEnumerator LoadNewScene() {
		yield return new WaitForSeconds (3);
		SceneManager.LoadScene (scene);
	}
}
