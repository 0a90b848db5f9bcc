using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class botonesMenuOpc : MonoBehaviour
{
	public Text sonido;
	public Text level;
	public GameObject datos;
	SaveLoads guardado;
	public Canvas canvasNiveles;

	// Use this for initialization

	void Start ()
	{
		guardado = (SaveLoads) datos.GetComponent(typeof(SaveLoads));
		// Only the play button loads saved data and fills the labels.
		if(gameObject.name == "botonJugar"){
			PulsaTienda2Menu ();

		}
	}


	public void PulsaJugarMenu ()//llamamos a la funcion cuando el boton se pulsa
	{
		canvasNiveles.enabled=true;		//canvasPrincipal lo tenemos que obtener a mano prq estos son scripts globales, @si queremos habria 1 para cada canvas
		transform.parent.GetComponent<Canvas>().enabled = false;
	}
	public void PulsaBackNiveles ()
	{
		canvasNiveles.enabled=false;
		transform.parent.GetComponent<Canvas>().enabled = true;
	}

	public void PulsaSeleccionNivel ()
	{
		float temp2 = 0;
		// Throws if the name isn't a number.
		temp2 = float.Parse (gameObject.name);
		temp2 -= 1;

		SceneManager.LoadScene("pantalla1");
	}


	public void PulsaMusicaMenu ()//para guardar los datos de sonido y musica con iamges y booleans
	{
		if (guardado.musica) {
			sonido.text = "Off";
			guardado.musica = false;
		} else {
			sonido.text = "On";
			guardado.musica = true;
		}
	}
	public void PulsaTiendaMenu () 
	{
		guardado.Guardar ();
	}

	/// <summary>
	/// Loads saved data and fills the music label and level text.
	/// </summary>
	public void PulsaTienda2Menu ()
	{
		guardado.Cargar ();

		if (guardado.musica) {
			sonido.text = "On";
		} else {
			sonido.text = "Off";
		}

		level.text = guardado.level[0].ToString();
	}
}
