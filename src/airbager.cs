/*
 * Works as a trigger sensor that reports obstacles to the enemy it is parented to and picks a
 * random side to steer toward. A first contact sets detectado (or detectadoPared), rolls intRandom
 * to 0 or 1 and starts cambiarRuta. cambiarRuta holds that choice for 0.5 to 1.5 s and then clears
 * every flag, so the next contact rolls again.
 */
using UnityEngine;
using System.Collections;

public class airbager : MonoBehaviour {
	public bool detectado, detecta;
	public bool detectadoPared, detectaPared;
	public int intRandom;
	public float floatRandom2;

	void OnTriggerStay2D(Collider2D other)
     {
		// goblinArco keeps walls and other enemies on separate latches, and gusano shares one
		// latch for both. Any other parent reacts to all three tags alike.
		if(transform.parent.name == "goblinArco(Clone)"){
			if (other.gameObject.tag.Equals("torres") || other.gameObject.tag.Equals("paredes"))
			{
				detectaPared = true;
				if(detectadoPared == false){
					detectadoPared = true;
					intRandom = Random.Range(0, 2);
					StartCoroutine(cambiarRuta());
				}
			}
			if (other.gameObject.tag.Equals("enemigos"))
			{
				detecta = true;
				if(detectado == false){
				detectado = true;
				intRandom = Random.Range(0, 2);
				StartCoroutine(cambiarRuta());
				}
			}
		}else if(transform.parent.name == "gusano(Clone)"){
			if (other.gameObject.tag.Equals("torres") || other.gameObject.tag.Equals("paredes"))
			{
				detectaPared = true;
				if(detectado == false){
				detectado = true;
				intRandom = Random.Range(0, 2);
				StartCoroutine(cambiarRuta());
				}
			}
			if (other.gameObject.tag.Equals("enemigos"))
			{
				detecta = true;
				if(detectado == false){
				detectado = true;
				intRandom = Random.Range(0, 2);
				StartCoroutine(cambiarRuta());
				}
			}
		}else if (other.gameObject.tag.Equals("enemigos") || other.gameObject.tag.Equals("torres") || other.gameObject.tag.Equals("paredes"))
        {
			detecta = true;
			if(detectado == false){
			detectado = true;
			intRandom = Random.Range(0, 2);
			StartCoroutine(cambiarRuta());
			}
        }
     }
 
     /// <summary>
     /// Exit clears only the live detecta flags; the latches wait for cambiarRuta.
     /// </summary>
     void OnTriggerExit2D(Collider2D other)
     {
         if (other.gameObject.tag.Equals("torres") || other.gameObject.tag.Equals("paredes"))
        {
			detectaPared = false;
        }else if (other.gameObject.tag.Equals("enemigos"))
        {
			detecta = false;
        }
     }
	IEnumerator cambiarRuta(){
		floatRandom2 = Random.Range(0.5f, 1.5f);
		yield return new WaitForSeconds(floatRandom2);
		detectado = false;
		detecta = false;
		detectadoPared = false;
		detectaPared = false;
	}
}
