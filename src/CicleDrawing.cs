/*
 * Draws an expanding ring and stuns nearby enemies once, when it appears. Start reads the skill
 * level from the SaveLoads on "Generador" and sets up the LineRenderer. CreatePoints then draws
 * the ring, starts the growth coroutine and does a single overlap test that stuns the enemies it
 * finds. Because the points are in local space, the scaling done in destruir enlarges the drawn
 * ring until the object destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CicleDrawing : MonoBehaviour
{
    LineRenderer lineRenderer;
    public Vector3 posicionInicial;
    public Vector3 posicionFinal;
    public Vector3 posicionPJ;
    public int segments;
    public float xradius;
    public float yradius;
    private Persigue otro;
    private PersigueSlime otro2;
    private SaveLoads scriptGuardado;
    private int nivel;



    // Start is called before the first frame update
    void Start()
    {
        scriptGuardado = GameObject.Find("Generador").GetComponent(typeof(SaveLoads)) as SaveLoads;
        // Slot 4 of estadoSkills holds this skill's level; CreatePoints maps levels 1, 2 and 3 to
        // stun durations.
        nivel = scriptGuardado.estadoSkills[4];
        lineRenderer = GetComponent<LineRenderer>();
        lineRenderer.widthMultiplier = 0.15f;
        // One extra position lets the final point repeat the first, so the line closes into a
        // loop.
        lineRenderer.numPositions = segments + 1;
        // Local space makes the points follow the transform's scale, which destruir grows.
        lineRenderer.useWorldSpace = false;

        CreatePoints();
    }

    /// <summary>
    /// Places segments+1 points on an ellipse with half-widths xradius and yradius, then stuns
    /// enemies within 5 units of the centre. For example, segments = 36 gives a 10° step from 20°
    /// through 380°, so point 36 lands on point 0. The enemy check runs only this once, not every
    /// frame.
    /// </summary>
    void CreatePoints()
    {
        float x, y;
        float z = 0f;
        // Sin gives x and Cos gives y, so an angle of 0 would be straight up; starting at 20 only
        // rotates where the loop begins.
        float angle = 20f;
        for (int i = 0; i < (segments + 1); i++)
        {
            x = Mathf.Sin(Mathf.Deg2Rad * angle) * xradius;
            y = Mathf.Cos(Mathf.Deg2Rad * angle) * yradius;
            lineRenderer.SetPosition(i, new Vector3(x, y, z));
            angle += (360f / segments);
        }
        StartCoroutine(destruir());
        Collider2D [] hits = Physics2D.OverlapCircleAll(transform.position, 5f);
        foreach (Collider2D h in hits)
        {
            if (h != null && h.gameObject.tag == "enemigos")
            {
                if (h.gameObject.name == "SlimG(Clone)" || h.gameObject.name == "SlimM(Clone)" || h.gameObject.name == "SlimS(Clone)" || h.gameObject.name == "SlimXS(Clone)")
                {
                    otro2 = (PersigueSlime)h.gameObject.GetComponent(typeof(PersigueSlime));
                }
                else if (h.gameObject.name == "gusano(Clone)")
                {
                    continue;
                }
                else
                {
                    otro = (Persigue)h.gameObject.GetComponent(typeof(Persigue));
                    // Enemies that are already stunned, or that are flashing from a skill hit, are
                    // skipped; stuneado is set before stunear so a second ring in the same moment
                    // skips them too.
                    if (!otro.parpadeandoSkill && !otro.stuneado)
                    {
                        otro.stuneado = true;
                        if (nivel == 1)
                        {
                            otro.stunear(4);
                        }
                        else if (nivel == 2)
                        {
                            otro.stunear(6);
                        }
                        else if (nivel == 3)//va aumenrtando en crema.
                        {
                            otro.stunear(8);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Grows the ring 29 times, 0.025 s apart (about 0.725 s), with scale i*3 running from 3 to 87,
    /// then removes it.
    /// </summary>
    IEnumerator destruir()
    {
        for (int i = 1; i < 30; i++)
        {
            yield return new WaitForSeconds(0.025f);
            // Assigning a Vector2 sets the z scale to 0, which does not affect a flat ring.
            this.transform.localScale = new Vector2(i * 3, i * 3);
        }
        Destroy(this.gameObject);
    }

}
