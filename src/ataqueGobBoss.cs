/*
 * Boss ranged attack. On creation it plays boss sound 12 and spawns three projectiles from the
 * parent's recuerdaDirec2 direction. FixedUpdate drives one straight ahead and the other two
 * rotated 20° either way about z. The attack object itself is destroyed after 3 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ataqueGobBoss : MonoBehaviour
{

    private PersigueBossGob scriptEnemigo;
    private Vector3 direccionEnemi;
    private GameObject ejes;
    public GameObject prefabProyectil;
    public GameObject Proyectil1;
    public GameObject Proyectil2;
    public GameObject Proyectil3;
    public Vector3 direccion1;
    public Vector3 direccion2;
    public Vector3 direccion3;
    public Vector3 enemigoDireccion;
    public bancoSonidos bancoS;

    private void Start()
    {
        bancoS = (bancoSonidos)GameObject.Find("BancoSonidos").GetComponent(typeof(bancoSonidos));
        bancoS.PlaySonidoBoss(12);
        ejes = this.transform.parent.gameObject;
        // The parent must carry PersigueBossGob, since the aim direction is read from it once, at
        // start.
        scriptEnemigo = (PersigueBossGob)ejes.GetComponent(typeof(PersigueBossGob));
        StartCoroutine(desapareciendo());
        direccionEnemi = new Vector3(scriptEnemigo.recuerdaDirec2.x, scriptEnemigo.recuerdaDirec2.y);
        Proyectil1 = Instantiate(prefabProyectil, transform.position, transform.rotation) as GameObject;
        Proyectil2 = Instantiate(prefabProyectil, transform.position, transform.rotation) as GameObject;
        Proyectil3 = Instantiate(prefabProyectil, transform.position, transform.rotation) as GameObject;
        enemigoDireccion = transform.parent.position;
    }

    private void FixedUpdate()
    {
        direccion1 = direccionEnemi.normalized * 100f * Time.deltaTime;
        if (Proyectil1)
        {
            Proyectil1.GetComponent<Rigidbody2D>().velocity = direccion1;
        }
        
        // Rotating about z before normalising keeps all three projectiles at the same speed, 100 ×
        // the fixed step, spread 40° in total.
        direccion2 = (Quaternion.Euler(0f, 0f, 20f) * direccionEnemi).normalized * 100f * Time.deltaTime;
        if (Proyectil2)
        {
            Proyectil2.GetComponent<Rigidbody2D>().velocity = direccion2;
        }

        direccion3 = (Quaternion.Euler(0f, 0f, -20f) * direccionEnemi).normalized * 100f * Time.deltaTime;
        if (Proyectil3)
        {
            Proyectil3.GetComponent<Rigidbody2D>().velocity = direccion3;
        }
    }

    IEnumerator desapareciendo()
    {
        yield return new WaitForSeconds(3);
        Destroy(this.gameObject);
    }
}
