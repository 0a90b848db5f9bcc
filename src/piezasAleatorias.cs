/*
 * Cycles this sprite through random opaque colours, one new colour per second for as long as the
 * coroutine chain runs. The first change is offset by the object's name so pieces change at
 * different moments.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class piezasAleatorias : MonoBehaviour
{
    public float temp1;
    public float temp2;
    public float temp3;

    void Start()
    {
        StartCoroutine(empezar());
    }

    /// <summary>
    /// pieza0, pieza1 and pieza2 wait 0.2, 0.5 and 0.7 s; any other name starts at once.
    /// </summary>
    IEnumerator empezar()
    {
        if (this.name == "pieza0")
        {
            yield return new WaitForSeconds(0.2f);
        }
        else if (this.name == "pieza1")
        {
            yield return new WaitForSeconds(0.5f);
        }
        else if (this.name == "pieza2")
        {
            yield return new WaitForSeconds(0.7f);
        }
        StartCoroutine(cambiarColor());
    }


    /// <summary>
    /// Each call starts a fresh copy after 1 s instead of looping.
    /// </summary>
    IEnumerator cambiarColor()
    {
        temp1 = Random.Range(0.0f, 1.0f);
        temp2 = Random.Range(0.0f, 1.0f);
        temp3 = Random.Range(0.0f, 1.0f);
        GetComponent<SpriteRenderer>().color = new Color(temp1, temp2, temp3, 1);
        yield return new WaitForSeconds(1f);
        StartCoroutine(cambiarColor());
    }

    
}
