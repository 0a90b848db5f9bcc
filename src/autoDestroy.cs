/*
 * Shared lifetime and effect script for many spawned objects, with behaviour chosen by comparing
 * the clone's name against fixed strings. Start does per-kind setup, Update drives the hole
 * animation, and OnTriggerStay2D applies damage for fire and group bombs. The desapareciendo
 * coroutine, started from Start, waits a name-dependent time and then destroys the object.
 * Renaming a prefab changes which branch it takes, and unknown names fall back to a 0.3-second
 * lifetime. The SaveLoads component on the object named Generador supplies skill level and
 * difficulty.
 */
using UnityEngine;
using System.Collections;

public class autoDestroy : MonoBehaviour
{
    public maquinaEstados maquina;
    public GameObject ejes;
    public GameObject hijo;
    public GameObject prefabExplo;
    public int numHielo;
    /// <summary>
    /// Animator flags for the hole kinds: cierra becomes true partway through the lifetime, and
    /// rapido is set once in Start for agujero2.
    /// </summary>
    bool cierra;
    bool rapido;

    Vector3 posInicial;
    Animator anim;
    SaveLoads scriptGuardado;
    /// <summary>
    /// Fire skill level copied from estadoSkills[3] at Start; damage per physics step equals the
    /// level for levels 1 to 3, and any other value deals none.
    /// </summary>
    int nivel;
    public bool tocando;
    movimiento scriptGerrero;
    int dific;
    Persigue otro;
    PersigueSlime otro2;
    public bancoSonidos bancoS;

    void Start()
    {
        scriptGuardado = (SaveLoads)GameObject.Find("Generador").GetComponent(typeof(SaveLoads));

        // Sparks and energy explosions only play sound 2 on spawn, then take the default lifetime.
        if (this.name == "chispas(Clone)" || this.name == "ExploEnergia(Clone)")
        {
            bancoS = (bancoSonidos)GameObject.Find("BancoSonidos").GetComponent(typeof(bancoSonidos));
            bancoS.PlaySonidoPJ(2);
        }
        else if (this.name == "fuego(Clone)")
        {
            nivel = scriptGuardado.estadoSkills[3];
        }
        else if (this.name == "agujero(Clone)" || this.name == "agujero2(Clone)")
        {
            if (this.name == "agujero2(Clone)") { rapido = true; }
            anim = GetComponent<Animator>();
        }
        else if (this.name == "BombaGrupo(Clone)")
        {
            scriptGerrero = (movimiento)GameObject.Find("guerrero").GetComponent(typeof(movimiento));
            scriptGuardado = (SaveLoads)GameObject.Find("Generador").GetComponent(typeof(SaveLoads));
            dific = scriptGuardado.dificultad;
        }

        StartCoroutine(desapareciendo());
    }

    void Update()
    {
        if (this.name == "agujero(Clone)" || this.name == "agujero2(Clone)")
        {
            // Copies the flags into the Animator every frame, so the closing animation starts on
            // the first frame after the coroutine sets cierra.
            anim.SetBool("cierra", cierra);
            anim.SetBool("rapido", rapido);
        }
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        // Fire damages enemies for every physics step they stay inside it, scaled by nivel.
        if (this.name == "fuego(Clone)" && collision.gameObject.tag == "enemigos")
        {
            // Slime enemies carry PersigueSlime instead of Persigue, so they are handled
            // separately and only the blinking flag is checked.
            if (collision.gameObject.name == "SlimG(Clone)" || collision.gameObject.name == "SlimM(Clone)" || collision.gameObject.name == "SlimS(Clone)" || collision.gameObject.name == "SlimXS(Clone)")
            {
                otro2 = (PersigueSlime)collision.gameObject.GetComponent(typeof(PersigueSlime));
                if (otro2.parpadeando == false)
                {
                    if (nivel == 1) { otro2.recibir(1); }
                    else if (nivel == 2) { otro2.recibir(2); }
                    else if (nivel == 3) { otro2.recibir(3); }
                }
            }
            else
            {
                otro = (Persigue)collision.gameObject.GetComponent(typeof(Persigue));
                // Other enemies are skipped while blinking or charging; recibe and recibiendo are
                // set before damage is applied.
                if (otro.parpadeando == false && otro.envistiendo == false)
                {
                    otro.recibe = false;
                    otro.recibiendo = true;
                    if (nivel == 1) { otro.recibir(1); }
                    else if (nivel == 2) { otro.recibir(2); }
                    else if (nivel == 3) { otro.recibir(3); }
                }
            }
        }

        else if (this.name == "BombaGrupo(Clone)")
        {
            // Touching towers or walls only marks tocando; it does not trigger the explosion.
            if (collision.gameObject.tag == "torres" || collision.gameObject.tag == "paredes")
            {
                tocando = true;
            }
            else if (collision.gameObject.name == "guerrero")
            {
                // A bomb touching the warrior deals 20, 40 or 60 damage for difficulty 0, 1 or
                // other, then explodes almost at once.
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

                // The collider goes off, so the bomb hits and explodes only once.
                GetComponent<Collider2D>().enabled = false;
                StartCoroutine(explota());
            }
        }
    }

    IEnumerator explota()
    {
        // The short delay comes before spawning the explosion and removing the bomb.
        yield return new WaitForSeconds(0.01f);
        Instantiate(prefabExplo, transform.position, transform.rotation);
        Destroy(this.gameObject);
    }

    IEnumerator desapareciendo()
    {
        if (this.name == "curacion(Clone)" || this.name == "meditacion(Clone)" || this.name == "exploSlime(Clone)" || this.name == "exploSlimeG(Clone)")
        {
            yield return new WaitForSeconds(0.9f);
        }
        else if (this.name == "agujero(Clone)" || this.name == "agujero2(Clone)")
        {
            // Holes stay open 2.5 seconds, then raise cierra and get 0.5 seconds more to close,
            // for 3 seconds in total.
            yield return new WaitForSeconds(2.5f);
            cierra = true;
            yield return new WaitForSeconds(0.5f);
        }
        else if (this.name == "fuego(Clone)")
        {
            // Fire lasts 6, 8 or 10 seconds for levels 1 to 3. For any other value there is no
            // wait, so the object reaches Destroy on the same frame it started.
            if (scriptGuardado.estadoSkills[3] == 1)
            {
                yield return new WaitForSeconds(6f);
            }
            else if (scriptGuardado.estadoSkills[3] == 2)
            {
                yield return new WaitForSeconds(8f);
            }
            else if (scriptGuardado.estadoSkills[3] == 3)
            {
                yield return new WaitForSeconds(10f);
            }
        }
        else
        {
            if (transform.parent != null)
            {
                // Children of these two enemies use their own timings; any other parent, or none,
                // uses the table below.
                if (transform.parent.name == "gusano(Clone)" || transform.parent.name == "BossMari(Clone)")
                {
                    if (this.name == "escudo2(Clone)")
                    {
                        yield return new WaitForSeconds(0.01f);
                        // escudo2 starts hidden and shows its child sprite after 0.01 seconds,
                        // lasting about 0.91 seconds in total.
                        GetComponentInChildren<SpriteRenderer>().enabled = true;
                        yield return new WaitForSeconds(0.9f);
                    }
                    else if (this.name == "escudoMari(Clone)")
                    {
                        yield return new WaitForSeconds(1.2f);
                    }
                    else
                    {
                        yield return new WaitForSeconds(0.55f);
                    }
                }
                else
                {
                    if (this.name == "invocacion(Clone)")
                    {
                        bancoS = (bancoSonidos)GameObject.Find("BancoSonidos").GetComponent(typeof(bancoSonidos));
                        bancoS.PlaySonidoTelep();
                        yield return new WaitForSeconds(0.4f);
                    }
                    else if (this.name == "escudoGob(Clone)")
                    {
                        yield return new WaitForSeconds(0.4f);
                    }
                    else if (this.name == "textoGato(Clone)" || this.name == "textoGato2(Clone)" || this.name == "subidaNivel(Clone)")
                    {
                        yield return new WaitForSeconds(1.5f);
                    }
                    else if (this.name == "BombaGrupo(Clone)")
                    {
                        // If the bomb has not hit the warrior by 1.75 seconds, it spawns its
                        // explosion anyway before being destroyed.
                        yield return new WaitForSeconds(1.75f);
                        Instantiate(prefabExplo, transform.position, transform.rotation);
                    }
                    else if (this.name == "escudo(Clone)" || this.name == "escudoBoss(Clone)")
                    {
                        yield return new WaitForSeconds(1f);
                    }
                    else
                    {
                        yield return new WaitForSeconds(0.3f);
                    }
                }
            }
            else
            {
                // Same timings as the branch for an unmatched parent, applied when the object has
                // no parent at all.
                if (this.name == "invocacion(Clone)")
                {
                    bancoS = (bancoSonidos)GameObject.Find("BancoSonidos").GetComponent(typeof(bancoSonidos));
                    bancoS.PlaySonidoTelep();
                    yield return new WaitForSeconds(0.4f);
                }
                else if (this.name == "escudoGob(Clone)")
                {
                    yield return new WaitForSeconds(0.4f);
                }
                else if (this.name == "textoGato(Clone)" || this.name == "textoGato2(Clone)" || this.name == "subidaNivel(Clone)")
                {
                    yield return new WaitForSeconds(1.5f);
                }
                else if (this.name == "BombaGrupo(Clone)")
                {
                    yield return new WaitForSeconds(1.75f);
                    Instantiate(prefabExplo, transform.position, transform.rotation);
                }
                else if (this.name == "escudo(Clone)" || this.name == "escudoBoss(Clone)")
                {
                    yield return new WaitForSeconds(1f);
                }
                else
                {
                    yield return new WaitForSeconds(0.3f);
                }
            }
        }

        // Every branch ends here, so each kind is destroyed once its wait finishes.
        Destroy(this.gameObject);
    }
}
