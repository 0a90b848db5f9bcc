using UnityEngine;

public class muro : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Fades the wall to 30% alpha while the player stands inside its trigger, so the player stays
	/// visible behind it.
	/// </summary>
	void OnTriggerStay2D(Collider2D other){
		if (other.gameObject.name == "guerrero") {	
						GetComponent<SpriteRenderer> ().color =  new Color (1f, 1f, 1f, 0.3f);
				}
			}
	
	/// <summary>
	/// Restores full opacity when the player leaves.
	/// </summary>
	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.name == "guerrero") {	
						GetComponent<SpriteRenderer> ().color =  new Color (1f, 1f, 1f, 1f);
				}
			}
}
