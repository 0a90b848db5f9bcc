/*
 * Small boss hazard that, for its 1 s lifetime, deals 30 damage to "guerrero" within 0.3 units. It
 * uses the same recibiendo, parpadeando and invul guard as the larger blast, so the player is hit
 * at most once while that flag stays set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ataqueGobBoss3 : MonoBehaviour
{
    private GameObject guerrero;
    private movimiento scriptGerrero;
    private GameObject ejes;
    private Vector3 direccion0;

    void Start()
    {
        guerrero = GameObject.Find("guerrero");
        scriptGerrero = (movimiento)guerrero.GetComponent(typeof(movimiento));
        StartCoroutine(desapareciendo());
    }

    private void FixedUpdate()
    {
        RaycastHit2D[] hits = Physics2D.CircleCastAll(transform.position, 0.3f, new Vector2(0, 0));
        foreach (RaycastHit2D h in hits)
        {
            if (h.collider != null && h.collider.gameObject.name == "guerrero" && !scriptGerrero.recibiendo && !scriptGerrero.parpadeando && !scriptGerrero.invul)
            {
                scriptGerrero.recibiendo = true;
                scriptGerrero.recibir(30);
                scriptGerrero.atacando = false;
                Vector3 auxPos = this.transform.position;
                scriptGerrero.fuerzaFin = auxPos;
            }
        }
    }

    IEnumerator desapareciendo()
    {
        yield return new WaitForSeconds(1);
        Destroy(this.gameObject);
    }
}
