/*
 * Makes a damage text label sink and fade, then destroys it. There are 40 steps, 0.05 seconds
 * apart.
 */
using UnityEngine;
using System.Collections;

public class textoDanioMio : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartCoroutine(Desaparecer());
	}
	
	IEnumerator Desaparecer(){
		for(int i=0;i<40;i++){
			yield return new WaitForSeconds(.05f);
			GetComponent<RectTransform>().anchoredPosition = new Vector2(GetComponent<RectTransform>().anchoredPosition.x, GetComponent<RectTransform>().anchoredPosition.y - 1);
			Color cola = GetComponent<UnityEngine.UI.Shadow>().effectColor;
			Color colt = GetComponent<UnityEngine.UI.Text>().color;
			// Starting from alpha 1, the label is fully transparent after 20 steps, which is one
			// second.
			cola.a -= 0.05f;
			colt.a -= 0.05f;
			GetComponent<UnityEngine.UI.Shadow>().effectColor = cola;
			GetComponent<UnityEngine.UI.Text>().color = colt;

		}
		Destroy(GetComponent<RectTransform>().gameObject);
	}
}
