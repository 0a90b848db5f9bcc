/*
 * Runs the boss's summoning phase. invocar makes the boss a fixed, untargetable object and spawns
 * four waves of minions at random spawn points. Update watches for the minions by their clone
 * names. Once none is left and summoning is over, Update restores the boss and starts terminar,
 * whose final terminado flag tells the state machine to return to pursuit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Invoca : MonoBehaviour
{
    public GameObject prefabGob;
    public GameObject prefabGob2;
    public GameObject prefabGob3;
    public GameObject prefabCristal;
    public Rigidbody2D body;
    public GameObject gob;
    public GameObject gob2;
    public GameObject gob3;
    /// <summary>
    /// Marks which of the eight "spawnN" points have been used in the current cycle, so consecutive
    /// waves avoid repeating a point.
    /// </summary>
    public bool [] spawnActivo =  new bool[8];
    /// <summary>
    /// True for the whole of invocar; while it is set, Update will not end the phase even before
    /// any minion exists.
    /// </summary>
    public bool invocando;
    public bool terminado;
    /// <summary>
    /// Set when the end sequence starts, so Update launches terminar once; it is cleared from
    /// outside together with terminado.
    /// </summary>
    public bool terminando;
    private SaveLoads guardado;

    private void Start()
    {
        guardado = GameObject.Find("Generador").GetComponent(typeof(SaveLoads)) as SaveLoads;
    }
    void Update()
    {
        // The minions are looked up by name every frame, so only their default clone names are
        // recognised.
        gob = GameObject.Find("goblin(Clone)");
        gob2 = GameObject.Find("goblinEspada(Clone)");
        gob3 = GameObject.Find("goblinArco(Clone)");
        
        if (gob == null && gob2 == null && gob3 == null && !invocando && !terminando)
        {
            terminando = true;
            // Reverses what invocar set: physics returns and the boss goes back to the "enemigos"
            // tag and layer 13.
            GetComponent<Rigidbody2D>().isKinematic = false;
            this.gameObject.tag = "enemigos";
            this.gameObject.layer = 13;
            StartCoroutine(terminar());
        }
    }

    public IEnumerator invocar()
    {
        invocando = true;
        // While kinematic, tagged "torres" and on layer 15, the boss stays put and is no longer
        // found by skills that search for "enemigos".
        this.GetComponent<Rigidbody2D>().isKinematic = true;
        this.gameObject.tag = "torres";
        this.gameObject.layer = 15;
        body.velocity = new Vector2(0f, 0f);
        // Four waves, 0.5 s apart, after a 1 s delay; invocando is cleared 0.5 s after the last
        // wave's minion is out and its crystal gone, about 4.3 s in all.
        yield return new WaitForSeconds(1.0f);
        StartCoroutine(crearEnemigos());
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(crearEnemigos());
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(crearEnemigos());
        yield return new WaitForSeconds(0.5f);
        // Only the last wave is awaited, so invocando stays set until its crystal is gone.
        yield return StartCoroutine(crearEnemigos());
        yield return new WaitForSeconds(0.5f);
        invocando = false;
        
    }

    /// <summary>
    /// For about 0.5 s the boss sits on layer 11 while its circle collider grows by 0.05 per step,
    /// ten steps, for +0.5 in all. It then snaps back to radius 0.15 and layer 13. After a further
    /// 0.5 s it raises terminado.
    /// </summary>
    public IEnumerator terminar()
    {
        for(int i = 0; i < 10; i++)
        {
            this.gameObject.layer = 11;
            this.gameObject.GetComponent<CircleCollider2D>().radius += 0.05f;
            yield return new WaitForSeconds(0.05f);
        }
        this.gameObject.GetComponent<CircleCollider2D>().radius = 0.15f;
        this.gameObject.layer = 13;
        yield return new WaitForSeconds(0.5f);
        this.terminado = true;
    }

    private IEnumerator crearEnemigos()
    {
        // Random.Range with ints excludes the upper bound, so indices run from 0 to 7; the loop
        // retries until it finds an unused point.
        int spawnNum = Random.Range(0, 8);
        while (spawnActivo[spawnNum])
        {
            spawnNum = Random.Range(0, 8);
        }
        spawnActivo[spawnNum] = true;
        // Picking the eighth free point clears the whole set, so the next cycle may start
        // anywhere, including the point just used.
        if (spawnActivo[0] == true && spawnActivo[1] == true && spawnActivo[2] == true && spawnActivo[3] == true && spawnActivo[4] == true && spawnActivo[5] == true && spawnActivo[6] == true && spawnActivo[7] == true)
        {
            spawnActivo[0] = false;
            spawnActivo[1] = false;
            spawnActivo[2] = false;
            spawnActivo[3] = false;
            spawnActivo[4] = false;
            spawnActivo[5] = false;
            spawnActivo[6] = false;
            spawnActivo[7] = false;
        }
        string spawnNombre = spawnNum.ToString();
        spawnNombre = "spawn" + spawnNombre;
        Transform spawn = GameObject.Find(spawnNombre).transform;
        yield return new WaitForSeconds(0.01f);
        // The crystal is set 0.05 below the spawn point and 0.05 nearer in z; the minion appears
        // 0.7 s later and the crystal is removed 0.55 s after that.
        GameObject CloneCristal = Instantiate(prefabCristal, new Vector3(spawn.position.x, spawn.position.y - 0.05f, spawn.position.z - 0.05f), Quaternion.identity) as GameObject;
        yield return new WaitForSeconds(0.7f);
        // Difficulty 0 spawns prefabGob, 1 spawns prefabGob2, and any other value spawns
        // prefabGob3.
        if (guardado.dificultad == 0){
            Instantiate(prefabGob, spawn.position, Quaternion.identity);
        }
        else if (guardado.dificultad == 1){
            Instantiate(prefabGob2, spawn.position, Quaternion.identity);
        }
        else
        {
            Instantiate(prefabGob3, spawn.position, Quaternion.identity);
        }
        yield return new WaitForSeconds(0.55f);
        Destroy(CloneCristal);
    }


}
