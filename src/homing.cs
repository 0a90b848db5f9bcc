/*
 * Drives a projectile toward the "guerrero" object, re-aiming at the player's current position
 * every physics step at speed 40 scaled by the step time. Until persigue is set, it curves 50
 * degrees to a side chosen once at Start; Perseguir sets persigue three seconds after it is
 * started. Touching the player, or the player being dead, spawns a spark prefab and destroys the
 * projectile. Damage depends on the saved difficulty and is dealt only when the player is not
 * blinking, not already being hit and not invulnerable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class homing : MonoBehaviour
{
    private Vector2 puntoInicio;
    public GameObject prefabChispa;
    public Vector2 puntoFin;
    public Vector2 direccion;
    public Rigidbody2D body;
    private GameObject pj;
    private movimiento scriptGerrero;
    private bool persigue = false;
    private int RandomLado;
    private float velocidad = 40;
    private SaveLoads guardado;
    public bancoSonidos bancoS;

    // Start is called before the first frame update
    void Start()
    {
        guardado = GameObject.Find("Generador").GetComponent(typeof(SaveLoads)) as SaveLoads;
        bancoS = GameObject.Find("BancoSonidos").GetComponent(typeof(bancoSonidos)) as bancoSonidos;
        pj = GameObject.Find("guerrero");
        scriptGerrero = pj.GetComponent(typeof(movimiento)) as movimiento;
        puntoFin = pj.transform.position;
        // Integer Random.Range excludes its upper bound, so RandomLado is 0 or 1, which selects
        // the clockwise or the counterclockwise offset.
        RandomLado = Random.Range(0, 2);
        bancoS.PlaySonidoBoss(15);
    }

    private void FixedUpdate()
    {
        if (scriptGerrero.muerto)
        {
            GameObject Clone = Instantiate(prefabChispa, this.transform.position, this.transform.rotation) as GameObject;
            Destroy(this.gameObject);
        }
        else if (persigue)
        {
            puntoInicio = transform.position;
            puntoFin = pj.transform.position;
            velocidad = 40;
            direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
            body.velocity = direccion;
        }
        else
        {
            puntoInicio = transform.position;
            puntoFin = pj.transform.position;
            velocidad = 40;
            direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;

            if (RandomLado == 0)
            {
                // A rotation of -50 about z turns the heading clockwise, so the projectile arcs
                // around the player instead of flying straight, while still being re-aimed every
                // step.
                direccion = Quaternion.Euler(0, 0, -50) * direccion;
            }
            else
            {
                direccion = Quaternion.Euler(0, 0, 50) * direccion;
            }
            body.velocity = direccion;
        }
    }

    public void Destriur()
    {
        GameObject Clone = Instantiate(prefabChispa, this.transform.position, this.transform.rotation) as GameObject;
        Destroy(this.gameObject);
    }

    IEnumerator Perseguir()
    {
        yield return new WaitForSeconds(3);
        persigue = true;
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "guerrero")
        {
            if (scriptGerrero.parpadeando == false && scriptGerrero.recibiendo == false && scriptGerrero.invul == false)
            {
                // Setting recibiendo first makes the guard above reject any further hit while the
                // flag stays set.
                scriptGerrero.recibiendo = true;

                if (guardado.dificultad == 0)
                {
                    scriptGerrero.recibir(40);
                }
                else if (guardado.dificultad == 1)
                {
                    scriptGerrero.recibir(60);
                }
                else
                {
                    scriptGerrero.recibir(90);
                }
                scriptGerrero.atacando = false;
                scriptGerrero.fuerzaFin = transform.position;
            }

            // The spark and the destruction happen on any contact with the player, even when the
            // guard above skipped the damage.
            GameObject Clone = Instantiate(prefabChispa, this.transform.position, this.transform.rotation) as GameObject;
            Destroy(this.gameObject);
        }
    }
}
