/*
 * Drives the UI image for one armor difficulty tier of the world currently chosen in the menu.
 * Start reads the tier number from the object's name. Each Update checks that tier against the
 * saved per-world values in SaveLoads to set the tint, the glow and the "new" marker. It also
 * picks which armor-piece sprite to show from botonesMenu.mundo.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ArmadDific : MonoBehaviour {

	private int hueco;
	public int dific;
	public Sprite casco;
	public Sprite brazos;
	public Sprite peto;
	public Sprite piernas;

	public botonesMenu scriptBotones;
	public SaveLoads scriptGuardado;
	public GameObject tapadera;
	public GameObject brillo;
	public GameObject imagenNew;


	// Use this for initialization
	void Start () {
		// name[8] is the ninth character; subtracting 48 (the code of '0') turns that digit into a
		// number, e.g. "armadura2" gives 50 - 48 = 2. The name must have at least nine characters.
		dific = name[8];
		dific -= 48;
	}
	
	// Update is called once per frame
	void Update () {
		if (name == "armadura1" || name == "armadura2") {
			if (scriptBotones.visible) {
				if (scriptBotones.abierto){
					tapadera.SetActive(false);
				}else{
					tapadera.SetActive(true);
				}
			}
		}

		if (scriptBotones.abierto && scriptGuardado.levelJugado [scriptBotones.mundo] < dific) {
			imagenNew.SetActive(true);
		}else{
			imagenNew.SetActive(false);
		}

		// A tier above the saved armadura value for the world is shown in colour with the glow on:
		// 1 is yellow, 2 is red, and any other tier is white. Otherwise the image drops to
		// half-transparent black.
		if (scriptBotones.mundo != -1 && scriptGuardado.armadura [scriptBotones.mundo] < dific) {
			if (dific == 1) {
				GetComponent<Image> ().color = new Color (1f, 1f, 0f, 1f);
			} else if (dific == 2) {
				GetComponent<Image> ().color = new Color (1f, 0f, 0f, 1f);
			} else {
				GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
			}
			brillo.SetActive(true);
		} else {
			GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0.5f);
			brillo.SetActive(false);
		}

		// Worlds 0 to 3 each have a sprite and size; any other mundo value leaves the last sprite
		// in place.
		if (scriptBotones.mundo == 0) {
			GetComponent<Image> ().sprite = casco;
			GetComponent<RectTransform> ().sizeDelta = new Vector2(9f,10f);
		} else if (scriptBotones.mundo == 1) {
				GetComponent<Image> ().sprite = peto;
				GetComponent<RectTransform> ().sizeDelta = new Vector2(11f,11f);
		} else if (scriptBotones.mundo == 2) {
				GetComponent<Image> ().sprite = brazos;
				GetComponent<RectTransform> ().sizeDelta = new Vector2(11f,10f);
		} else if (scriptBotones.mundo == 3) {
				GetComponent<Image> ().sprite = piernas;
				GetComponent<RectTransform> ().sizeDelta = new Vector2(9f,11f);
		}
	}
}
