/*
 * Makes the object flee from the "guerrero" object. tiempoEsconderse computes a velocity pointing
 * from the player to this object, turned 90 degrees when the airbag helper reports a detection.
 * FixedUpdate applies that stored velocity every physics step, so the motion continues after the
 * coroutine ends, until direccion is changed again. The airbag must carry an airbager component,
 * because Awake resolves it there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Escapa : MonoBehaviour
{
    public Vector2 puntoInicio;
    public Vector2 puntoFin;
    public Vector2 direccion;
    public Rigidbody2D body;
    airbager airb;
    public GameObject airbag;
    public bool airbagOn;

    GameObject pj;
    float velocidad = 60;
    public bool escapando = true;


    private void Awake()
    {
        pj = GameObject.Find("guerrero");
        airb = airbag.GetComponent(typeof(airbager)) as airbager;

    }

    void Start()
    {
        body = GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate()
    {
        body.velocity = direccion;
    }

    public IEnumerator tiempoEsconderse()
    {
        escapando = true;
        puntoInicio = pj.transform.position;
        puntoFin = this.transform.position;
        // The detection is read before the airbag is moved below, so it reflects where the airbag
        // sat after the previous call.
        if (airb.detectado)
        {
            airbagOn = true;   
        }
        else
        {
            airbagOn = false;
        }

        // The airbag sits a tenth of a unit ahead in the flee direction.
        Vector2 temp1 = puntoFin - puntoInicio;
        temp1.Normalize();
        airbag.transform.position = new Vector2(transform.position.x, transform.position.y) + temp1/10;
        velocidad = 60;
        direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
        if (airbagOn == true)
        {
            if (airb.intRandom == 0)
            {
                direccion = Quaternion.Euler(0, 0, -90) * direccion;
            }
            else
            {
                direccion = Quaternion.Euler(0, 0, 90) * direccion;
            }
        }
        yield return new WaitForSeconds(0.5f);
        escapando = false;
    }

}
