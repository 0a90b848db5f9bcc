/*
 * Short-lived electric hit. For 0.4 s, each physics step finds every "enemigos" collider within
 * 0.37 units and damages it. The amount (1, 3 or 7) comes from skill level estadoSkills[1]. Slimes
 * go through PersigueSlime; others go through Persigue, and these are skipped while charging.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ataqueElectro : MonoBehaviour
{
    private Persigue otro;
    private PersigueSlime otro2;
    public bool chocando;
    public bool columnando;
    public bool recibiendo;
    private SaveLoads scriptGuardado;
    private int nivel;
    private float radio;

    void Start()
    {
        scriptGuardado = GameObject.Find("Generador").GetComponent(typeof(SaveLoads)) as SaveLoads;
        nivel = scriptGuardado.estadoSkills[1];
        radio = 0.37f;
        StartCoroutine(desapareciendo());
    }

    private void FixedUpdate()
    {
        // A cast with a zero direction does not travel, so it acts as an overlap test at the
        // current position, repeated every step.
        RaycastHit2D[] hits = Physics2D.CircleCastAll(transform.position, radio, new Vector2(0, 0));
        foreach (RaycastHit2D h in hits)
        {
            if (h.collider != null && h.collider.gameObject.tag == "enemigos")
            {
                if (h.collider.gameObject.name == "SlimG(Clone)" || h.collider.gameObject.name == "SlimM(Clone)" || h.collider.gameObject.name == "SlimS(Clone)" || h.collider.gameObject.name == "SlimXS(Clone)")
                {
                    otro2 = (PersigueSlime)h.collider.gameObject.GetComponent(typeof(PersigueSlime));
                    // Each step deals damage again unless the target has set parpadeandoSkill, so
                    // the number of hits depends on how fast the target reacts.
                    if (!otro2.parpadeandoSkill)
                    {
                        if (nivel == 1)
                        {
                            otro2.recibir(1);
                        }
                        else if (nivel == 2)
                        {
                            otro2.recibir(3);
                        }
                        else if (nivel == 3)//va aumenrtando en crema.
                        {
                            otro2.recibir(7);
                        }
                        // recibiendo on this object only records that some enemy was hit.
                        recibiendo = true;
                    }
                }
                else
                {
                    otro = (Persigue)h.collider.gameObject.GetComponent(typeof(Persigue));
                    if (!otro.parpadeandoSkill && !otro.envistiendo)
                    {
                        recibiendo = true;
                        // The target's recibe is cleared and recibiendo is set before the damage
                        // call.
                        otro.recibe = false;
                        otro.recibiendo = true;
                        if (nivel == 1)
                        {
                            otro.recibir(1);
                        }
                        else if (nivel == 2)
                        {
                            otro.recibir(3);
                        }
                        else if (nivel == 3)//va aumenrtando en crema.
                        {
                            otro.recibir(7);
                        }
                    }
                }
            }
        }
    }

    IEnumerator desapareciendo()
    {
        yield return new WaitForSeconds(0.4f);
        Destroy(this.gameObject);
    }
}
