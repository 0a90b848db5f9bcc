/*
 * Runs a beam attack. destruir places the origin above and beside the parent, aims at the player's
 * position at that moment and shows a thin line for half a second. It then widens the line, sets
 * activo and destroys the object one second later. While activo, Update redraws the beam at a
 * depth next to the player and circle casts along it, damaging the player by difficulty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lineDrawing : MonoBehaviour
{
    private LineRenderer lineRenderer;
    public Vector3 posicionInicial;
    public Vector3 posicionFinal;
    public Vector3 posicionPJ;
    public GameObject prefabInicio;
    private float tempZ;
    public int segments;
    public float xradius,yradius;
    private movimiento scriptGerrero;
    private bool activo = false;
    private SaveLoads guardado;

    // Start is called before the first frame update
    void Start()
    {
        guardado = GameObject.Find("Generador").GetComponent(typeof(SaveLoads)) as SaveLoads;
        lineRenderer = GetComponent<LineRenderer>();
        scriptGerrero = GameObject.Find("guerrero").GetComponent(typeof(movimiento)) as movimiento;
        lineRenderer.widthMultiplier = .01f;
        StartCoroutine(destruir());
    }

    // Update is called once per frame
    void Update()
    {
        if (activo)
        {
            posicionPJ = GameObject.Find("guerrero").transform.position;
            // tempZ is the player's z at aiming time. Once the current z falls more than 0.1 below
            // it, the beam sits 0.11 above the player's z; otherwise it sits 0.11 below.
            if (tempZ > posicionPJ.z + 0.1f)
            {
                // The sign of this object's world x chooses the offset side. For example, a parent
                // at (2, 1) with a positive x gives an origin of (2.15, 1.58).
                if (transform.position.x < 0)
                {
                    posicionInicial = new Vector3(transform.parent.position.x - 0.15f, transform.parent.position.y + 0.58f, posicionPJ.z + 0.11f);
                }
                else
                {
                    posicionInicial = new Vector3(transform.parent.position.x + 0.15f, transform.parent.position.y + 0.58f, posicionPJ.z + 0.11f);
                }
                posicionFinal = new Vector3(posicionFinal.x, posicionFinal.y, posicionPJ.z + 0.11f);
            }
            else
            {
                if (transform.position.x < 0)
                {
                    posicionInicial = new Vector3(transform.parent.position.x - 0.15f, transform.parent.position.y + 0.58f, posicionPJ.z - 0.11f);
                }
                else
                {
                    posicionInicial = new Vector3(transform.parent.position.x + 0.15f, transform.parent.position.y + 0.58f, posicionPJ.z - 0.11f);
                }
                posicionFinal = new Vector3(posicionFinal.x, posicionFinal.y, posicionPJ.z - 0.11f);
            }
            // The drawn start is nudged 1/30 of a unit along the beam, and the end is extended 5
            // units past the aim point.
            lineRenderer.SetPosition(0, posicionInicial + (posicionFinal - posicionInicial).normalized / 30f);
            lineRenderer.SetPosition(1, posicionFinal + (posicionFinal - posicionInicial).normalized * 5);
            // With no distance given, the cast sweeps a circle of radius 0.1 from the un-nudged
            // origin along the beam without limit.
            RaycastHit2D[] hits = Physics2D.CircleCastAll(posicionInicial, .1f, posicionFinal - posicionInicial);
            foreach (var hit in hits)
            {
                if (hit.collider.gameObject.name == "guerrero")
                {
                    if (scriptGerrero.recibiendo == false && scriptGerrero.parpadeando == false && scriptGerrero.invul == false)
                    {
                        scriptGerrero.recibiendo = true;
                        if (guardado.dificultad == 0)
                        {
                            scriptGerrero.recibir(20);
                        }
                        else if (guardado.dificultad == 1)
                        {
                            scriptGerrero.recibir(40);
                        }
                        else
                        {
                            scriptGerrero.recibir(60);
                        }
                        
                        scriptGerrero.atacando = false;
                        var temp1 = transform.parent.position;
                        // fuerzaFin receives the parent's position, the source of the beam, not
                        // the point of the hit.
                        scriptGerrero.fuerzaFin = temp1;
                    }
                    
                }
            }
        }
    }

    IEnumerator destruir()
    {
        if (transform.position.x < 0)
        {
            posicionInicial = new Vector3(transform.parent.position.x - 0.15f, transform.parent.position.y + 0.58f, -3f);
        }
        else
        {
            posicionInicial = new Vector3(transform.parent.position.x + 0.15f, transform.parent.position.y + 0.58f, -3f);
        }
        GameObject tempInicio = Instantiate(prefabInicio, new Vector3(posicionInicial.x, posicionInicial.y, 3), transform.rotation) as GameObject;
        tempInicio.transform.SetParent(transform);
        posicionPJ = GameObject.Find("guerrero").transform.position;
        tempZ = posicionPJ.z;
        // The aim point is fixed here, and Update only changes its z, so the beam does not follow
        // a player who moves during the warning.
        posicionPJ = new Vector3(posicionPJ.x, posicionPJ.y, -3);
        posicionFinal = posicionPJ;
        lineRenderer.SetPosition(0, posicionInicial + (posicionFinal - posicionInicial).normalized / 20);
        lineRenderer.SetPosition(1, posicionFinal+ (posicionFinal - posicionInicial).normalized * 5);
        yield return new WaitForSeconds(.5f);
        activo = true;
        lineRenderer.widthMultiplier = .15f;
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }

}
