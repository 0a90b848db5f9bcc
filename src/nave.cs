/*
 * Moves a UI element along two loops that Start launches together. One bobs it 10 units up and
 * then down, in five 2-unit steps 0.1 s apart. The other sweeps it 40 units right and then left,
 * with a 3 s pause at each end. Each coroutine starts its partner when it finishes, so both loops
 * repeat while the object is active.
 */
using UnityEngine;
using System.Collections;


public class nave : MonoBehaviour {

	bool siempre;

	// Use this for initialization
	void Start () {
		StartCoroutine (naveMueveArriba());
		StartCoroutine (naveMueveDer());
	}

	IEnumerator naveMueveArriba(){//para que se mueva

		for(int i = 0; i < 5; i++){

			// Both loops add offsets to the same RectTransform position, so the vertical and
			// horizontal movements combine.
			GetComponent<RectTransform>().position = GetComponent<RectTransform>().position + new Vector3(0,2f);
			yield return new WaitForSeconds(0.1f);
		}

		StartCoroutine (naveMueveAbajo());
	}

	IEnumerator naveMueveAbajo(){//para que se mueva

		for(int i = 0; i < 5; i++){

			GetComponent<RectTransform>().position = GetComponent<RectTransform>().position - new Vector3(0,2f);
			yield return new WaitForSeconds(0.1f);
		}

		StartCoroutine (naveMueveArriba());
	}

	IEnumerator naveMueveDer(){//para que se mueva

		for(int i = 0; i < 20; i++){

			GetComponent<RectTransform>().position = GetComponent<RectTransform>().position + new Vector3(2f ,0);
			yield return new WaitForSeconds(0.1f);
		}
		// The pause comes before the direction changes, so the element rests 3 s at each end of
		// its sweep.
		yield return new WaitForSeconds(3f);
		StartCoroutine (naveMueveIzq());
	}

	IEnumerator naveMueveIzq(){//para que se mueva

		for(int i = 0; i < 20; i++){

			GetComponent<RectTransform>().position = GetComponent<RectTransform>().position - new Vector3(2f ,0);
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(3f);
		StartCoroutine (naveMueveDer());
	}



}
