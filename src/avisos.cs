/*
 * Shows an arrow image that points from this object toward the "guerrero" object when the two are
 * too far apart, except on level 10. Each frame Update measures the offset, picks one of five
 * sprites from Persigue's apuntando flag and the dominant direction, then places the arrow by
 * shifting its pivot.
 */
using UnityEngine;
using UnityEngine.UI;

public class avisos : MonoBehaviour {

	public RectTransform imagen;
	public Sprite nuevoSprite, nuevoSprite2, nuevoSprite3, nuevoSprite4, nuevoSprite5;
	public Vector2 nuevoTemp;
	GameObject guerrero;
	Persigue scriptEnemigo;
	crearenemigos level;
	void Start () {
		guerrero = GameObject.Find ("guerrero");
		level = (crearenemigos)GameObject.Find("Generador").GetComponent (typeof(crearenemigos));
		scriptEnemigo = (Persigue)GetComponent (typeof(Persigue));
	}
	
	// Update is called once per frame
	void Update () {
		if (level.level != 10) {
						// The arrow hides within 1.8 horizontally and 1 vertically; the vertical
						// test is centred 0.15 below guerrero's position.
						if (Mathf.Abs (guerrero.transform.position.x - transform.position.x) > 1.8f || Mathf.Abs (guerrero.transform.position.y - transform.position.y - 0.15f) > 1f) {
								nuevoTemp = guerrero.transform.position - transform.position; 
								if (scriptEnemigo.apuntando) {
										imagen.GetComponent<Image> ().sprite = nuevoSprite5;
										// The 0.5 bias favours the vertical case: an offset of
										// (1.2, 0.8) still counts as vertical, since 1.3 ≥ 1.2.
										if (nuevoTemp.y >= 0 && (Mathf.Abs (nuevoTemp.y) + 0.5f >= Mathf.Abs (nuevoTemp.x))) {
												nuevoTemp.y += 1f;
										}
								} else if (Mathf.Abs (nuevoTemp.y) + 0.5f >= Mathf.Abs (nuevoTemp.x)) {
										// Si el personaje esta por arriba
										if (nuevoTemp.y >= 0) {
												nuevoTemp.y += 1f;
												imagen.GetComponent<Image> ().sprite = nuevoSprite3;
										}
										// Si el personaje esta por debajo
										else if (nuevoTemp.y <= 0) {
												imagen.GetComponent<Image> ().sprite = nuevoSprite;
										}
								} else if (nuevoTemp.x >= 0) {
										imagen.GetComponent<Image> ().sprite = nuevoSprite4;
								} else if (nuevoTemp.x <= 0) {
										imagen.GetComponent<Image> ().sprite = nuevoSprite2;
								}
								imagen.GetComponent<Image> ().enabled = true;

								// The offset is scaled by 3.5 and clamped: an offset of (2, 0)
								// gives pivot x 7.5, which is clamped to 6.5.
								imagen.pivot = new Vector2 (Mathf.Clamp (nuevoTemp.x * 3.5f + 0.5f, -5.5f, 6.5f), Mathf.Clamp (nuevoTemp.y * 3.5f, -2.6f, 3.6f));
						} else {
								imagen.GetComponent<Image> ().enabled = false;
						}
				}
	}
}
