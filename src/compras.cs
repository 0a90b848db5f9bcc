/*
 * Button handlers for a purchase screen. Each of the six PulsaCompra methods forwards to
 * Buy100Gold on the shared comprasApp.Instance, so comprasApp must have set Instance before any
 * button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class compras : MonoBehaviour {

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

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
