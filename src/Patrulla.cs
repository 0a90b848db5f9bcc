/*
 * Wanders at random. After a 1.5 second start delay, FixedUpdate launches Direccionar. Direccionar
 * picks a direction and lets the body walk for 1 to 3 seconds, then stops it for 1 to 3 seconds.
 * It then clears both flags, so the next physics step starts a new cycle; during the start delay,
 * FixedUpdate leaves the velocity alone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Patrulla : MonoBehaviour
{
    private Vector2 puntoInicio;
    private Vector2 puntoFin;
    public Vector2 direccion;
    public Vector2 recuerdaDireccion;
    public Vector2 puntoAleatorio;
    public Rigidbody2D body;
    public bool andando = false;
    public bool quieto = false;
    private float velocidad = 10;

    // Start is called before the first frame update
    void Start()
    {
        quieto = true;
        body = GetComponent<Rigidbody2D>();
        StartCoroutine(empezar());
    }

    private void FixedUpdate()
    {
        if (!andando && !quieto)
        {
            andando = true;
            StartCoroutine(Direccionar());
        }
        else if (andando && !quieto)
        {
            velocidad = 10;
            puntoFin = puntoAleatorio;
            // puntoAleatorio is drawn from a square around the origin, and normalizing keeps only
            // its heading. In FixedUpdate, Time.deltaTime is the fixed step, so with a step of
            // 0.02 the speed is 10 * 0.02 = 0.2.
            direccion = puntoFin.normalized * velocidad * Time.deltaTime;
            body.velocity = direccion;
        }
        else if (andando && quieto)
        {
            velocidad = 0;
            direccion = new Vector2(0, 0) * velocidad * Time.deltaTime;
            body.velocity = direccion;
            
        }
    }

    IEnumerator empezar()
    {
        yield return new WaitForSeconds(1.5f);
        quieto = false;
    }

    IEnumerator Direccionar()
    {
        
        puntoAleatorio = new Vector2(Random.Range(-1f,1f), Random.Range(-1f, 1f));
        float temp = Random.Range(1f, 3f);
        yield return new WaitForSeconds(temp);
        recuerdaDireccion = direccion;
        quieto = true;
        float temp2 = Random.Range(1f, 3f);
        yield return new WaitForSeconds(temp2);
        andando = false;
        quieto = false;
    }

}
