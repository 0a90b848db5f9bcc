/*
 * Boss area blast that damages the player "guerrero" if the player is inside it during its first
 * 0.5 s. The name chooses the size and lifetime: "explosion" has radius 0.35 and lasts 1 s;
 * anything else has radius 0.6 and lasts 1.5 s. Damage is 40, 60 or 90 by difficulty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ataqueGobBoss2 : MonoBehaviour
{
    private GameObject guerrero;
    private movimiento scriptGerrero;
    private bool ataque;
    private float alcance;
    private SaveLoads guardado;
    public bancoSonidos bancoS;

    private void Start()
    {
        guardado = GameObject.Find("Generador").GetComponent(typeof(SaveLoads)) as SaveLoads;
        bancoS = (bancoSonidos)GameObject.Find("BancoSonidos").GetComponent(typeof(bancoSonidos));
        ataque = true;
        guerrero = GameObject.Find("guerrero");
        scriptGerrero = (movimiento)guerrero.GetComponent(typeof(movimiento));
        
        if (this.name == "explosion(Clone)")
        {
            alcance = 0.35f;
        }
        else
        {
            alcance = 0.6f;
        }
        bancoS.PlaySonidoBoss(13);
        StartCoroutine(desapareciendo());
    }

    private void FixedUpdate()
    {
        if (ataque)
        {
            RaycastHit2D[] hits = Physics2D.CircleCastAll(transform.position, alcance, new Vector2(0, 0));
            foreach (RaycastHit2D h in hits)
            {
                // Checked every physics step; setting recibiendo before recibir makes this test
                // skip the player on later steps until that flag is cleared again.
                if (h.collider != null && h.collider.gameObject.name == "guerrero" && !scriptGerrero.recibiendo && !scriptGerrero.parpadeando && !scriptGerrero.invul)
                {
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
                        // Any difficulty other than 0 or 1 takes the 90 damage branch.
                        scriptGerrero.recibir(90);
                    }
                    scriptGerrero.atacando = false;
                    Vector3 auxPos = this.transform.position;
                    // The blast centre is handed to the player script as fuerzaFin.
                    scriptGerrero.fuerzaFin = auxPos;
                }
            }
        }
    }

    IEnumerator desapareciendo()
    {
        yield return new WaitForSeconds(.5f);
        // After this point the blast is only visual; FixedUpdate no longer tests for hits.
        ataque = false;
        if (this.name == "explosion(Clone)")
        {
            yield return new WaitForSeconds(.5f);
            Destroy(this.gameObject);
        }
        else
        {
            yield return new WaitForSeconds(1);
            Destroy(this.gameObject);
        }
    }
}
