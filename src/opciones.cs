using UnityEngine;

/// <summary>
/// Only holds a music flag; no behaviour.
/// </summary>
public class opciones : MonoBehaviour {

	public bool musica;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
