/*
 * Runs a boss in a 2D Unity scene that rests at one of two fixed edge points and, on each arrival,
 * closes a barrier, summons minions, attacks while minions remain, then becomes hittable and
 * crosses to the other edge. Awake finds shared scene objects by name, builds both barriers and
 * starts the entrance coroutines. FixedUpdate steers the Rigidbody2D toward puntoFin every physics
 * step and starts invocacion when an edge is crossed. From there control chains through
 * coroutines: invocacion, then envainar, then parar, which picks the next target. Damage enters
 * only through recibir.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PersigueBossGato : MonoBehaviour {

    /// <summary>
    /// Player object, found by the name "guerrero"; beams are dropped at its position at the moment
    /// they fire.
    /// </summary>
    GameObject pj;

    /// <summary>
    /// Refreshed every physics step with the current position, so the steering direction always
    /// starts from where the boss is now.
    /// </summary>
    private Vector3 puntoInicio;
    /// <summary>
    /// Current movement target; Awake overwrites it, and parar flips it between puntoFin1 (right
    /// edge) and puntoFin2 (left edge).
    /// </summary>
    public Vector3 puntoFin;
    public Vector3 puntoFin1;
    public Vector3 puntoFin2;

    /// <summary>
    /// Scaled by Time.deltaTime in FixedUpdate; with a fixed step of 0.02 s, 50 × 0.02 gives a
    /// speed of 1 unit per second.
    /// </summary>
    private float velocidad = 50f;
    public Vector3 direccion, direccionNorm, recuerdaDirec, recuerdaDirec2;

    public Rigidbody2D body;

    public GameObject prefabRayo;
    public GameObject prefabRayoBase, prefabRayoCañon;
    public GameObject prefabCampo, prefabInvocacion, prefabGatos, prefabGatos2;
    public GameObject prefabTexto, prefabTexto2;
    public GameObject prefabSangre;

    /// <summary>
    /// Phase flags set across the coroutines; derecha and izquierda record the edge last reached,
    /// so each edge check in FixedUpdate fires only once per arrival.
    /// </summary>
    public bool atacando, atacando2, envainando, envistiendo, pensando, recibiendo, recibe, parado, escape, quieto, parpadeando, derecha, izquierda, invocando, apareciendo;

    public Vector3 temp, sitioAtaque;

    private Vector3 fuerzaInicio;
    public Vector3 fuerzaFin;
    private Vector3 fuerza;

    public enemyVida vida;

    /// <summary>
    /// campo1 and campo2 are the left and right barriers; each is active only while the boss fights
    /// from that side.
    /// </summary>
    public GameObject polvo, sombra, campo1, campo2, fondoBlanco;

    private SpriteRenderer Imagen;

    private smothCamara camaraRig;
    private SaveLoads guardado;
    public bancoSonidos bancoS;

    private Coroutine CoParar;

    /// <summary>
    /// Objects named Generador, cameraRig, BancoSonidos, guerrero and fondoBlanco must exist,
    /// because their components are read straight from the Find result.
    /// </summary>
    void Awake()
    {
        guardado = (SaveLoads)GameObject.Find("Generador").GetComponent(typeof(SaveLoads));
        camaraRig = (smothCamara)GameObject.Find("cameraRig").GetComponent(typeof(smothCamara));
        bancoS = (bancoSonidos)GameObject.Find("BancoSonidos").GetComponent(typeof(bancoSonidos));
        Imagen = GetComponent<SpriteRenderer>();
        apareciendo = true;
        StartCoroutine(aparecer());
        StartCoroutine(aparecer2());
        pj = GameObject.Find("guerrero");
        body = GetComponent<Rigidbody2D>();
        puntoFin1 = new Vector3(1.76f, -0.07f, 0f);
        puntoFin2 = new Vector3(-1.76f, -0.07f, 0f);
        // Starts on the left with izquierda already true, so the left-edge check does not start a
        // cycle; aparecer2 starts the first invocacion instead.
        puntoFin = puntoFin2;
        izquierda = true;
        quieto = true;
        fondoBlanco = GameObject.Find("fondoBlanco");      

        // Each barrier's collider starts shifted one unit outward; invocacion slides it back in 20
        // steps of 0.05 (20 × 0.05 = 1), and parar resets it to ±1 for the next use.
        campo1 = Instantiate(prefabCampo, new Vector3(-1.75f, -0.07f, -0.07f), transform.rotation);
        campo1.GetComponent<BoxCollider2D>().offset = new Vector2(-1, 0);

        campo2 = Instantiate(prefabCampo, new Vector3(1.75f, -0.07f, -0.07f), transform.rotation);
        campo2.GetComponent<BoxCollider2D>().offset = new Vector2(1, 0);
        campo2.SetActive(false);

        // Tag "invisible" and layer 17 are used while the boss is not meant to be hit; only parar
        // switches them to "enemigos" and layer 13.
        gameObject.tag = "invisible";
        gameObject.layer = 17;
    }

    private void FixedUpdate()
    {
        // Passing x = 1.74 on the way to puntoFin1 (1.76) locks the boss in place and starts a
        // summon cycle; clearing izquierda re-arms the left-edge check for the return trip.
        if (transform.position.x > 1.74f && derecha == false)
        {
            quieto = true;
            derecha = true;
            envistiendo = false;
            izquierda = false;
            recuerdaDirec = new Vector3(-1.74f, -0.07f, 0f);
            StartCoroutine(invocacion());
        }

        if (transform.position.x < -1.74f && izquierda == false)
        {
            quieto = true;
            izquierda = true;
            envistiendo = false;
            derecha = false;
            recuerdaDirec = new Vector3(1.74f, -0.07f, 0f);
            StartCoroutine(invocacion());
        }

        // Death sets velocidad to zero for good, so the velocity written below becomes zero and
        // stays zero; the collider is switched off as well.
        if (vida.muerto == true)
        {
            envistiendo = false;
            gameObject.GetComponent<Collider2D>().enabled = false;
            velocidad = 0.0f;
            direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
            body.velocity = direccion;
        }
        else
        {
            // The difference is normalized, so speed does not depend on distance; once the boss
            // sits on its target the difference is near zero and the result is a zero vector,
            // which parks the boss.
            puntoInicio = transform.position;
            direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
            body.velocity = direccion;
        }

    }

    /// <summary>
    /// Waits one second, then starts a new summon cycle.
    /// </summary>
    public IEnumerator pensar()
    {
        yield return new WaitForSeconds(1.0f);
        StartCoroutine(invocacion());

        pensando = false;
    }

    /// <summary>
    /// Gives callers a plain method that starts the timed damage routine.
    /// </summary>
    public void recibir(int danioEnemi)
    {
        StartCoroutine(recibir2(danioEnemi));

    }

    /// <summary>
    /// The blink runs only while the boss is still alive; the 0.15 s wait matches the length of
    /// parpadeo's tint and reset.
    /// </summary>
    public IEnumerator recibir2(int danioEnemi2)
    {
        vida.danioEnemigo(danioEnemi2);
        if (vida.muerto == false)
        {
            StartCoroutine(parpadeo());
        }
        yield return new WaitForSeconds(0.15f);
        recibe = false;
        recibiendo = false;
    }

    private IEnumerator atacar()
    {

        yield return new WaitForSeconds(2f);
    }

    /// <summary>
    /// The side is chosen by the sign of x. On the right, campo2's collider slides left; on the
    /// left, campo1's slides right. The text prefab is spawned half a unit toward the arena centre.
    /// </summary>
    private IEnumerator invocacion()
    {
        gameObject.tag = "invisible";
        gameObject.layer = 17;

        if(transform.position.x > 0)
        {
            campo2.SetActive(true);
            for (int i = 0; i < 20; i++)
            {
                BoxCollider2D g = campo2.GetComponent<BoxCollider2D>();
                g.offset = g.offset + new Vector2(-0.05f, 0.0f);
                yield return new WaitForSeconds(0.01f);
            }
            Instantiate(prefabTexto2, new Vector2(transform.position.x - 0.5f, transform.position.y + 0.25f), Quaternion.identity);
        }
        else
        {
            campo1.SetActive(true);
            for (int i = 0; i < 20; i++)
            {
                BoxCollider2D g = campo1.GetComponent<BoxCollider2D>();
                g.offset = g.offset + new Vector2(0.05f, 0.0f);
                yield return new WaitForSeconds(0.01f);
            }
            Instantiate(prefabTexto, new Vector2(transform.position.x + 0.5f, transform.position.y + 0.25f), Quaternion.identity);
        }

        invocando = true;
        yield return new WaitForSeconds(2f);
        int tent;

        // The number of summon rounds rises as health drops. Example with barraVidaMax 90 and
        // BarraVida 50: 30 > 50 fails, 60 > 50 holds, so there are 3 rounds. Below 30 there would
        // be 4; at 60 or more, 2.
        if(vida.barraVidaMax/3f > vida.BarraVida)
        {
            tent = 4;
        }
        else if (vida.barraVidaMax / 3f*2f > vida.BarraVida)
        {
            tent = 3;
        }
        else
        {
            tent = 2;
        }
        while (tent>0)
        {
            // The integer Range excludes its upper bound, so the result is 0–3, picking one of the
            // four corners (±1, ±1); fondoBlanco flashes for 0.05 s as each one appears.
            int invocaGato = Random.Range(0, 4);
            fondoBlanco.GetComponent<Image>().enabled = true;
            if (invocaGato == 0)
            {
                Instantiate(prefabInvocacion, new Vector2(1f, 1f), Quaternion.identity);
            }
            else if(invocaGato == 1)
            {
                Instantiate(prefabInvocacion, new Vector2(-1f, -1f), Quaternion.identity);
            }
            else if(invocaGato == 2)
            {
                Instantiate(prefabInvocacion, new Vector2(1f, -1f), Quaternion.identity);
            }
            else
            {
                Instantiate(prefabInvocacion, new Vector2(-1f, 1f), Quaternion.identity);
            }
            yield return new WaitForSeconds(0.05f);
            fondoBlanco.GetComponent<Image>().enabled = false;
            // Difficulty 0 spawns only prefabGatos. Difficulty 1 spawns prefabGatos at x = 1 and
            // prefabGatos2 at x = -1. Any other value spawns only prefabGatos2.
            if (guardado.dificultad == 0)
            {
                if (invocaGato == 0)
                {
                    Instantiate(prefabGatos, new Vector3(1f, 1f), transform.rotation);
                }
                else if (invocaGato == 1)
                {
                    Instantiate(prefabGatos, new Vector3(-1f, -1f), transform.rotation);
                }
                else if (invocaGato == 2)
                {
                    Instantiate(prefabGatos, new Vector3(1f, -1f), transform.rotation);
                }
                else
                {
                    Instantiate(prefabGatos, new Vector3(-1f, 1f), transform.rotation);
                }
            }
            else if (guardado.dificultad == 1)
            {
                if (invocaGato == 0)
                {
                    Instantiate(prefabGatos, new Vector3(1f, 1f), transform.rotation);
                }
                else if (invocaGato == 1)
                {
                    Instantiate(prefabGatos2, new Vector3(-1f, -1f), transform.rotation);
                }
                else if (invocaGato == 2)
                {
                    Instantiate(prefabGatos, new Vector3(1f, -1f), transform.rotation);
                }
                else
                {
                    Instantiate(prefabGatos2, new Vector3(-1f, 1f), transform.rotation);
                }
            }
            else
            {
                if (invocaGato == 0)
                {
                    Instantiate(prefabGatos2, new Vector3(1f, 1f), transform.rotation);
                }
                else if (invocaGato == 1)
                {
                    Instantiate(prefabGatos2, new Vector3(-1f, -1f), transform.rotation);
                }
                else if (invocaGato == 2)
                {
                    Instantiate(prefabGatos2, new Vector3(1f, -1f), transform.rotation);
                }
                else
                {
                    Instantiate(prefabGatos2, new Vector3(-1f, 1f), transform.rotation);
                }
            }
            yield return new WaitForSeconds(1f);
            tent--;
        }
        // After the last round, the cycle hands over to the attack phase.
        parado = true;
        invocando = false;
        StartCoroutine(envainar());
    }

    /// <summary>
    /// After a 3 s pause, one beam is telegraphed: atacando is set, the sound plays 0.35 s later,
    /// and a base effect appears 0.125 inward and 0.575 up. The beam lands 0.9 s after that.
    /// </summary>
    private IEnumerator envainar()
    {
        envainando = true;
        yield return new WaitForSeconds(3f);
        atacando = true;
        yield return new WaitForSeconds(0.35f);
        bancoS.PlaySonidoBoss(10);

        if (transform.position.x < 0)
        {
            Instantiate(prefabRayoBase, new Vector3(transform.position.x + 0.125f, transform.position.y + 0.575f, 4), transform.rotation);
        }
        else
        {
            Instantiate(prefabRayoBase, new Vector3(transform.position.x - 0.125f, transform.position.y + 0.575f, 4), transform.rotation);
        }
        yield return new WaitForSeconds(0.9f);
        atacando = false;

        Instantiate(prefabRayo, new Vector3(pj.transform.position.x, pj.transform.position.y, 4), transform.rotation);

        // Minions are found by the names Unity gives cloned instances, so the attack loop below
        // runs only while at least one object named "gato(Clone)" or "gato2(Clone)" exists.
        GameObject gato = GameObject.Find("gato(Clone)");
        if(gato == null)
        {
            gato = GameObject.Find("gato2(Clone)");
        }

        // Every 4 s a coin flip picks either a repeat of the telegraphed beam or the cannon. The
        // cannon is parented to the boss so it follows the boss, and its phase takes 2.5 s.
        while (gato != null)
        {
            yield return new WaitForSeconds(4f);
            int randomAtaque = Random.Range(0, 2);
            if (randomAtaque == 0)
            {
                atacando = true;
                yield return new WaitForSeconds(0.35f);
                bancoS.PlaySonidoBoss(10);

                if (transform.position.x < 0)
                {
                    Instantiate(prefabRayoBase, new Vector3(transform.position.x + 0.125f, transform.position.y + 0.575f, 4), transform.rotation);
                }
                else
                {
                    Instantiate(prefabRayoBase, new Vector3(transform.position.x - 0.125f, transform.position.y + 0.575f, 4), transform.rotation);
                }
                yield return new WaitForSeconds(0.9f);
                atacando = false;

                Instantiate(prefabRayo, new Vector3(pj.transform.position.x, pj.transform.position.y, 4), transform.rotation);
            }
            else
            {
                atacando2 = true;
                yield return new WaitForSeconds(0.5f);
                bancoS.PlaySonidoBoss(11);
                GameObject tempCañonazo = Instantiate(prefabRayoCañon, transform.position, transform.rotation);
                tempCañonazo.transform.SetParent(transform);
                yield return new WaitForSeconds(2f);
                atacando2 = false;
            }
            gato = GameObject.Find("gato(Clone)");
            if (gato == null)
            {
                gato = GameObject.Find("gato2(Clone)");
            }
        }

        // envainando is cleared only after parar has run up to its first wait, which happens as
        // soon as it is started.
        yield return new WaitForSeconds(2f);
        StartCoroutine(parar());
        envainando = false;
    }

    /// <summary>
    /// Closes the barrier on the current side, resetting its offset for the next slide. The boss
    /// stays hittable while it waits 5 s, then targets the opposite point, which makes FixedUpdate
    /// carry it across to the next edge trigger.
    /// </summary>
    private IEnumerator parar()
    {
        if (transform.position.x > 0)
        {
            campo2.GetComponent<BoxCollider2D>().offset = new Vector2(1, 0);
            campo2.SetActive(false);
        }
        else
        {
            campo1.GetComponent<BoxCollider2D>().offset = new Vector2(-1, 0);
            campo1.SetActive(false);
        }

        gameObject.tag = "enemigos";
        gameObject.layer = 13;
        yield return new WaitForSeconds(5f);

        if(transform.position.x < 0)
        {
            puntoFin = puntoFin1;
        }
        else
        {
            puntoFin = puntoFin2;
        }

        quieto = false;
        parado = false;

    }

    /// <summary>
    /// The loop runs once: a red tint for 0.1 s, then white for 0.05 s, 0.15 s in all.
    /// </summary>
    private IEnumerator parpadeo()
    {
        parpadeando = true;
        for (int i = 0; i < 1; i++)
        {
            GetComponent<SpriteRenderer>().color = new Color(1f, 0.5f, 0.5f, 1f);
            yield return new WaitForSeconds(0.1f);
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            yield return new WaitForSeconds(0.05f);
        }
        parpadeando = false;
    }

    /// <summary>
    /// After 2 s, alpha rises by 0.1 every 0.07 s until it reaches 1; starting from 0, that takes
    /// about ten steps.
    /// </summary>
    IEnumerator aparecer()
    {
        yield return new WaitForSeconds(2f);
        while (Imagen.color.a < 1)
        {
            Color c = Imagen.color;
            c.a += 0.1f;
            Imagen.color = c;
            yield return new WaitForSeconds(0.07f);
        }
    }

    /// <summary>
    /// Entrance sequence: a camera shake, then three volleys of five beam-base effects at fixed
    /// points around x ≈ -1.75, the left rest point, with sounds every half second. About 4.5 s
    /// after Awake it starts the first summon cycle and clears the entrance flags.
    /// </summary>
    IEnumerator aparecer2()
    {
        yield return new WaitForSeconds(1f);
        StartCoroutine(camaraRig.Shake(-15f, 1f, 2, 0.05f));
        parpadeando = true;
        bancoS.PlaySonidoBoss(10);
        Instantiate(prefabRayoBase, new Vector3(-1.748f, 0.117f, 4), transform.rotation);
        Instantiate(prefabRayoBase, new Vector3(-1.426f, 0.017f, 4), transform.rotation);
        Instantiate(prefabRayoBase, new Vector3(-1.49f, -0.158f, 4), transform.rotation);
        Instantiate(prefabRayoBase, new Vector3(-2.012f, -0.16f, 4), transform.rotation);
        Instantiate(prefabRayoBase, new Vector3(-2.075f, 0.016f, 4), transform.rotation);
        yield return new WaitForSeconds(0.5f);
        bancoS.PlaySonidoBoss(10);
        yield return new WaitForSeconds(0.5f);
        bancoS.PlaySonidoBoss(10);
        Instantiate(prefabRayoBase, new Vector3(-1.748f, 0.117f, 4), transform.rotation);
        Instantiate(prefabRayoBase, new Vector3(-1.426f, 0.017f, 4), transform.rotation);
        Instantiate(prefabRayoBase, new Vector3(-1.49f, -0.158f, 4), transform.rotation);
        Instantiate(prefabRayoBase, new Vector3(-2.012f, -0.16f, 4), transform.rotation);
        Instantiate(prefabRayoBase, new Vector3(-2.075f, 0.016f, 4), transform.rotation);
        yield return new WaitForSeconds(0.5f);
        bancoS.PlaySonidoBoss(10);
        yield return new WaitForSeconds(0.5f);
        bancoS.PlaySonidoBoss(10);
        Instantiate(prefabRayoBase, new Vector3(-1.748f, 0.117f, 4), transform.rotation);
        Instantiate(prefabRayoBase, new Vector3(-1.426f, 0.017f, 4), transform.rotation);
        Instantiate(prefabRayoBase, new Vector3(-1.49f, -0.158f, 4), transform.rotation);
        Instantiate(prefabRayoBase, new Vector3(-2.012f, -0.16f, 4), transform.rotation);
        Instantiate(prefabRayoBase, new Vector3(-2.075f, 0.016f, 4), transform.rotation);
        yield return new WaitForSeconds(0.5f);
        bancoS.PlaySonidoBoss(10);
        yield return new WaitForSeconds(1f);
        StartCoroutine(invocacion());
        apareciendo = false;
        parpadeando = false;
    }


}
