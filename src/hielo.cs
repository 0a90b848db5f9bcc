/*
 * Spawns an ice hazard that, once at the moment it appears, may hit the object named "guerrero",
 * then plays out and destroys itself. Start reads the difficulty from the SaveLoads on
 * "Generador", grabs the player's movimiento script and starts the timed removal. It then tests a
 * tiny circle at its own position. Update copies numHielo and cierra into the Animator every
 * frame, so the closing animation follows the coroutine's flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class hielo : MonoBehaviour
{
    private movimiento scriptGerrero;
    private Animator anim;
    public int numHielo; //Afectará a la animación y a la duración.
    private bool cierra;

    private int dific;
    private SaveLoads scriptGuardado;


    void Start()
    {
        scriptGuardado = UnityEngine.GameObject.Find("Generador").GetComponent(typeof(SaveLoads)) as SaveLoads;
        dific = scriptGuardado.dificultad;

        scriptGerrero = (movimiento)GameObject.Find("guerrero").GetComponent(typeof(movimiento));
        
        anim = GetComponent<Animator>();

        StartCoroutine(desapareciendo());

        // Casting with a zero direction keeps the test at the spawn point, and it runs only here
        // in Start, so walking onto the ice later deals no damage through this code.
        RaycastHit2D[] circle = Physics2D.CircleCastAll(transform.position, 0.1f, new Vector2(0, 0));
        foreach (RaycastHit2D rc in circle)
        {
            if (rc.collider != null)
            {
                if (rc.collider.gameObject.name == "guerrero" && !scriptGerrero.recibiendo && !scriptGerrero.parpadeando && !scriptGerrero.invul)
                {
                    // Setting recibiendo before calling recibir makes a second collider on the
                    // same player in this loop fail the guard, so one spawn hits once; dificultad
                    // 0, 1 and anything else give 20, 40 and 60 damage.
                    scriptGerrero.recibiendo = true;
                    if (dific == 0)
                    {
                        scriptGerrero.recibir(20);
                    }
                    else if (dific == 1)
                    {
                        scriptGerrero.recibir(40);
                    }
                    else
                    {
                        scriptGerrero.recibir(60);
                    }
                    scriptGerrero.atacando = false; //por si quieres atacar cuando te recibe
                    Vector3 sitioinicio = this.transform.position;
                    // movimiento pushes the player along (player − fuerzaFin), so storing the ice
                    // position knocks the player straight away from it.
                    scriptGerrero.fuerzaFin = sitioinicio;
                }
            }
        }
    }

    void Update()
    {
        anim.SetInteger("numHielo", numHielo);
        anim.SetBool("cierra", cierra);
    }

    private IEnumerator desapareciendo()
    {
        // The full lifetime is 5 s plus the close time, e.g. numHielo 2 gives 5 + 0.6 = 5.6 s
        // before Destroy.
        yield return new WaitForSeconds(5f);
        cierra = true;
        // Each numHielo adds 0.2 s.
        yield return new WaitForSeconds(0.2f + numHielo/5f);
        Destroy(this.gameObject);
    }
    
}
