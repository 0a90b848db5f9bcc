/*
 * Short-lived slime attack hitbox. When it spawns, it takes one or two circle centres and a radius
 * from its clone name, and the difficulty from the save component. Each physics step it then casts
 * those circles and damages the warrior if it overlaps them. The centres are computed once in
 * Start from the spawn position, so they do not follow the object if it moves afterwards. A
 * coroutine destroys the object after 0.3 seconds, which bounds how long the hitbox can hurt.
 */
using UnityEngine;
using System.Collections;

public class ataqueSlime : MonoBehaviour
{

    GameObject guerrero;
    movimiento scriptGerrero;
    /// <summary>
    /// Circle centres in world space, offset upward and to either side of the spawn point;
    /// posicion2 is never assigned for the XS variant, which uses a single centred circle.
    /// </summary>
    Vector2 posicion1;
    Vector2 posicion2;
    float alcance;
    SaveLoads scriptGuardado;
    /// <summary>
    /// Difficulty is read once in Start: 0 gives 20 damage, 1 gives 40, and any other value gives
    /// 60.
    /// </summary>
    int dific;

    void Start()
    {
        guerrero = GameObject.Find("guerrero");
        scriptGerrero = (movimiento)guerrero.GetComponent(typeof(movimiento));
        scriptGuardado = (SaveLoads)GameObject.Find("Generador").GetComponent(typeof(SaveLoads));
        dific = scriptGuardado.dificultad;

        // Bigger variants get wider offsets and radii; for example, the plain clone spawned at
        // (0,0) checks circles at (0.15,0.12) and (-0.15,0.12) with radius 0.3.
        if (this.name == "ataqueSlime(Clone)")
        {
            posicion1 = new Vector2(transform.position.x + 0.15f, transform.position.y + 0.12f);
            posicion2 = new Vector2(transform.position.x - 0.15f, transform.position.y + 0.12f);
            alcance = 0.3f;
        }
        else if (this.name == "ataqueSlimeM(Clone)")
        {
            posicion1 = new Vector2(transform.position.x + 0.1f, transform.position.y + 0.08f);
            posicion2 = new Vector2(transform.position.x - 0.1f, transform.position.y + 0.08f);
            alcance = 0.22f;
        }
        else if (this.name == "ataqueSlimeXS(Clone)")
        {
            posicion1 = new Vector2(transform.position.x, transform.position.y + 0.03f);
            alcance = 0.13f;
        }
        else
        {
            posicion1 = new Vector2(transform.position.x + 0.08f, transform.position.y + 0.05f);
            posicion2 = new Vector2(transform.position.x - 0.08f, transform.position.y + 0.05f);
            alcance = 0.14f;
        }

        StartCoroutine(desapareciendo());
    }

    void FixedUpdate()
    {
        // Casts a circle of radius alcance at posicion1 with a zero direction vector and collects
        // every collider it reports.
        RaycastHit2D[] hit = Physics2D.CircleCastAll(posicion1, alcance, new Vector2(0, 0));
        foreach (RaycastHit2D hit2D in hit)
        {
            // The warrior is hit only when it is not already receiving damage, blinking or
            // invulnerable.
            if (hit2D.collider != null && hit2D.collider.gameObject.name == "guerrero" && scriptGerrero.recibiendo == false && scriptGerrero.parpadeando == false && scriptGerrero.invul == false)
            {
                // Setting recibiendo before calling recibir makes the guard fail for later hits in
                // the same step, including the second circle, so one step deals damage at most
                // once.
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
                scriptGerrero.atacando = false;
                scriptGerrero.fuerzaFin = (Vector2)transform.position;
            }
        }

        // The XS variant has no second circle, so the cast at posicion2 is skipped for it.
        if (this.name != "ataqueSlimeXS(Clone)")
        {
            RaycastHit2D[] hit2 = Physics2D.CircleCastAll(posicion2, alcance, new Vector2(0, 0));
            foreach (RaycastHit2D hit2D in hit2)
            {
                if (hit2D.collider != null && hit2D.collider.gameObject.name == "guerrero" && scriptGerrero.recibiendo == false && scriptGerrero.parpadeando == false && scriptGerrero.invul == false)
                {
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
                    scriptGerrero.atacando = false;
                    scriptGerrero.fuerzaFin = (Vector2)transform.position;
                }
            }
        }
    }

    IEnumerator desapareciendo()
    {
        yield return new WaitForSeconds(0.3f);
        Destroy(this.gameObject);
    }

}
