/*
 * Drops coins and then clears them away. looter spawns one to three coins plus the value of skill
 * slot 11, 0.05 seconds apart. After 1.3 seconds it freezes each coin's body, after 6 more seconds
 * it makes each coin blink, and after 3 more seconds it destroys the coins and then this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class loot : MonoBehaviour
{
    SaveLoads scriptGuardado;
    public GameObject prefabPocion;
    public GameObject prefabMoneda;
    public GameObject prefabMana;
    public moneda monedaScript;
    public GameObject[] arrayLoot = new GameObject[10];
    private int c = 0;


    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(looter());
    }

    IEnumerator looter()
    {
        scriptGuardado = GameObject.Find("Generador").GetComponent(typeof(SaveLoads)) as SaveLoads;
        int randomMoneda = Random.Range(1,4);
        // The loops below read slots until they reach an empty one, so this total must stay below
        // the array's 10 slots.
        randomMoneda += scriptGuardado.estadoSkills[11];
        for (int i = 0; i < randomMoneda; i++)
        {
            GameObject Clone = Instantiate(prefabMoneda, transform.position, transform.rotation) as GameObject;
            arrayLoot[i] = Clone;
            yield return new WaitForSeconds(.05f);

        }
        yield return new WaitForSeconds(1.3f);
        // Each pass walks the slots from c = 0 until the first null. A coin that was already
        // destroyed compares equal to null in Unity, so a pass stops there and skips the coins
        // after it.
        while (arrayLoot[c] != null)
        {
            
            monedaScript = arrayLoot[c].GetComponentInChildren(typeof(moneda)) as moneda;
            monedaScript.quieto = true;
            monedaScript.body.velocity = new Vector2(0, 0);
            monedaScript.body.isKinematic = true;
            c += 1;
            yield return new WaitForSeconds(.05f);

        }

        yield return new WaitForSeconds(6);
        c = 0;
        while (arrayLoot[c] != null)
        {

            monedaScript = arrayLoot[c].GetComponentInChildren(typeof(moneda)) as moneda;
            monedaScript.parpadea = true;
            monedaScript.anim.SetBool("parpadea", monedaScript.parpadea);

            c += 1;
            yield return new WaitForSeconds(.05f);

        }

        yield return new WaitForSeconds(3);
        c = 0;
        while (arrayLoot[c] != null)
        {
            
            Destroy(arrayLoot[c]);
            c += 1;
            yield return new WaitForSeconds(.05f);
        }
        Destroy(this.gameObject);
    }
}
