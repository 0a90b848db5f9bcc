/*
 * Menu-side purchase buttons. Each of the six PulsaCompra handlers calls
 * comprasApp.Instance.Buy100Gold, so they depend on comprasApp having set its Instance before the
 * first press.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class comprasMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	public void PulsaCompra1 (){
		comprasApp.Instance.Buy100Gold ();
	}
	public void PulsaCompra2 (){
		comprasApp.Instance.Buy100Gold ();
	}
	public void PulsaCompra3 (){
		comprasApp.Instance.Buy100Gold ();
	}
	public void PulsaCompra4 (){
		comprasApp.Instance.Buy100Gold ();
	}
	public void PulsaCompra5 (){
		comprasApp.Instance.Buy100Gold ();
	}
	public void PulsaCompra6 (){
		comprasApp.Instance.Buy100Gold ();
	}
}
