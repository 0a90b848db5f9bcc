/*
 * Flags whether "guerrero" is inside this trigger. Leaving clears the flag only when this object
 * is itself named "detector".
 */
using UnityEngine;

public class detector : MonoBehaviour {
	public bool detectado;

	void OnTriggerStay2D(Collider2D other)
     {
         if(other.gameObject.name == "guerrero")
         {
			 detectado = true;
         }
     }
 
     void OnTriggerExit2D(Collider2D other)
     {
         if(gameObject.name == "detector" && other.gameObject.name == "guerrero")
         {
			 detectado = false;
        }
     }
}
