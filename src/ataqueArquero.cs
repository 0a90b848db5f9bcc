/*
 * Enemy attack object that fires one projectile from its parent's remembered facing. The game
 * object's name picks the variant. "ataqueArquero" plays the bow sound, aims arrows and flies at a
 * fixed speed for 3 s. "ataqueEnano" throws a bomb whose speed depends on the distance to
 * "guerrero" and drops every 0.35 s. FixedUpdate keeps overwriting the projectile's velocity while
 * this object exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ataqueArquero : MonoBehaviour
{

    private Persigue scriptEnemigo;
    private GameObject guerrero;
    private Vector3 direccionEnemi;
    private GameObject ejes;
    public GameObject prefabProyectil;
    public GameObject Proyectil1;
    public Vector3 direccion1;
    public Vector3 enemigoDireccion;
    private float vel;
    private int tiem;
    private autoDestroy bomba;
    public bancoSonidos bancoS;
    public SaveLoads guardado;

    private void Start()
    {
        guardado = (SaveLoads)GameObject.Find("Generador").GetComponent(typeof(SaveLoads));
        bancoS = (bancoSonidos)GameObject.Find("BancoSonidos").GetComponent(typeof(bancoSonidos));
        // The attack must be a child of the enemy, since the direction comes from the parent's
        // Persigue.recuerdaDirec.
        ejes = this.transform.parent.gameObject;
        scriptEnemigo = (Persigue)ejes.GetComponent(typeof(Persigue));
        guerrero = GameObject.Find("guerrero");
        StartCoroutine(desapareciendo());
        direccionEnemi = new Vector3(scriptEnemigo.recuerdaDirec.x, scriptEnemigo.recuerdaDirec.y);
        if (this.name == "ataqueArquero(Clone)")
        {
            bancoS.PlaySonidoArcos();
            transform.up = scriptEnemigo.recuerdaDirec;
            Vector3 auxZ = this.transform.rotation.eulerAngles;
            auxZ = new Vector3(0, 0, auxZ.z);
            Proyectil1 = Instantiate(prefabProyectil, new Vector2(transform.position.x, transform.position.y + 0.1f), Quaternion.identity) as GameObject;
            // A "flechaGrupo" projectile is a group whose first two children are turned to match
            // this object's facing.
            if (Proyectil1.name == "flechaGrupo(Clone)")
            {
                Proyectil1.transform.GetChild(0).rotation = transform.rotation;
                Proyectil1.transform.GetChild(1).rotation = transform.rotation;
            }
            enemigoDireccion = transform.parent.position;
        }
        else if (this.name == "ataqueEnano(Clone)")
        {
            bancoS.PlaySonidoEneAta();
            Proyectil1 = Instantiate(prefabProyectil, new Vector2(transform.position.x, transform.position.y + 0.1f), Quaternion.identity) as GameObject;
            bomba = (autoDestroy)Proyectil1.GetComponent(typeof(autoDestroy));
            // Example: a distance of 2 gives vel 80 and tiem 8, so desapareciendo runs nine passes
            // of 0.35 s (about 3.15 s), lowering vel by 10 each time before the object is
            // destroyed.
            vel = (transform.position - guerrero.transform.position).magnitude * 40f;
            tiem = (int) (vel / 10f);
        }
    }

    private void FixedUpdate()
    {
        if(this.name == "ataqueEnano(Clone)")
        {
            // Once the bomb reports tocando, the velocity is set to zero so it stays where it
            // landed.
            if (!bomba.tocando)
            {
                direccion1 = direccionEnemi.normalized * vel * Time.deltaTime;
            }
            else
            {
                direccion1 = direccionEnemi.normalized * 0f * Time.deltaTime;
            }
        }
        else
        { 
            // In FixedUpdate, Time.deltaTime is the fixed step, so arrow speed is 100 × step; a
            // 0.02 s step gives 2 units per second.
            direccion1 = direccionEnemi.normalized * 100f * Time.deltaTime;
        }
        
        if (Proyectil1)
        {
            Proyectil1.GetComponent<Rigidbody2D>().velocity = direccion1;
        }
    }

    IEnumerator desapareciendo()
    {
        if (this.name == "ataqueEnano(Clone)")
        {
            for (int tiempo = 0; tiempo <= tiem; tiempo++) { 
                vel -= 10f;
                yield return new WaitForSeconds(0.35f);
            }
            Destroy(this.gameObject);
        }
        else
        { 
            yield return new WaitForSeconds(3);
            Destroy(this.gameObject);
        }
    }
}
