/*
 * Drives a slime enemy that hops at the object named "guerrero" in a repeating attack cycle and
 * splits into two smaller slimes when its health runs out. Awake picks a dust effect by scene and
 * starts apareciendo, which blinks briefly and then hands off to atacar. atacar and envainar then
 * start each other in turn, switching the body between dynamic and kinematic and the tag and layer
 * between two values. FixedUpdate reads the flags these coroutines set (atacando, andando,
 * chocando, invocado1, invocado2), together with the enemyVida in vida, to choose a velocity each
 * physics step. Damage arrives through recibir, which forwards it to vida and, below 1 health,
 * runs invoc to spawn the split and destroy this object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class PersigueSlime : MonoBehaviour {
    /// <summary>
    /// Target that is chased and attacked. Awake finds it by name, so an object called "guerrero"
    /// must exist when a slime appears.
    /// </summary>
    private GameObject pj;
    private Vector3 puntoInicio;
    /// <summary>
    /// Speed factor that most movement branches of FixedUpdate set (0, 25, 50, 60 or 100) before
    /// multiplying it by Time.deltaTime.
    /// </summary>
    private float velocidad = 25f;
    public Vector3 puntoFin;
    public Vector3 direccion, direccionNorm;
    public Rigidbody2D body;
    public GameObject prefabPolvo, prefabPolvoNieve, prefabEspadazo, prefabSlimeM, prefabSlimeS, prefabSangre;
    public bool atacando, andando, envainando, chocando;
    public bool choca, parado, airbagOn;
    public bool escape, parpadeando, parpadeandoSkill, parpadeandoTornado;
    public bool invocado1, invocado2;
    public enemyVida vida;
    public float puntosVida;
    public Vector3 temp, sitioAtaque, fuerzaFin;
    private Vector3 fuerzaInicio, fuerza;
    public GameObject airbag, polvo;
    private airbager airb;
    public GameObject hielo;
    public SpriteRenderer imagenSlime, imagenSombra;
    private SaveLoads scriptGuardado;
     public bancoSonidos bancoS;
    /// <summary>
    /// Handle of the running envainar, kept so chocar can stop it, and with it the attack cycle.
    /// </summary>
    private Coroutine CoEnvainar;
    public Animator anim, animSombra;

    void Awake(){
        bancoS = (bancoSonidos)GameObject.Find("BancoSonidos").GetComponent(typeof(bancoSonidos));
        // Snow particles are used in pantalla2 and plain dust in pantalla1 and pantalla3. In any
        // other scene no child is made and polvo keeps whatever it already held.
        if(SceneManager.GetActiveScene().name == "pantalla2"){
            GameObject prefabCopoInstance;
            prefabCopoInstance = Instantiate (prefabPolvoNieve, transform.position, transform.rotation);
            prefabCopoInstance.transform.parent = transform;
            polvo = prefabCopoInstance;
        }else if (SceneManager.GetActiveScene().name == "pantalla1" || SceneManager.GetActiveScene().name == "pantalla3"){
            GameObject prefabCopoInstance2;
            prefabCopoInstance2 = Instantiate (prefabPolvo, transform.position, transform.rotation);
            prefabCopoInstance2.transform.parent = transform;
            polvo = prefabCopoInstance2;
        }
        // The coroutine runs up to its first yield at once, so parpadeando is already true when
        // Instantiate returns to invoc.
        StartCoroutine(apareciendo());
        pj = GameObject.Find("guerrero");
        body = GetComponent<Rigidbody2D>();
        // airbag must be assigned before Awake runs. Its airbager supplies the obstacle flag and
        // the random turn side that FixedUpdate uses.
        airb = (airbager)airbag.GetComponent(typeof(airbager));
    }
    void FixedUpdate () {
        anim.SetBool("ataca",atacando);
        animSombra.SetBool("ataca",atacando);
        puntosVida = vida.BarraVida;
        // Once dead, the collider is turned off and XS slimes also hide both sprites. velocidad 0
        // makes the computed velocity zero while enemyVida.morir finishes.
        if(vida.muerto == true){
            gameObject.GetComponent<Collider2D>().enabled = false;
            if(name == "SlimXS(Clone)"){
                imagenSlime.enabled = false;
                imagenSombra.enabled = false;
            }
            velocidad = 0f;
            puntoInicio = transform.position;
            puntoFin = pj.transform.position;
            direccion = (puntoFin - puntoInicio).normalized * velocidad *Time.deltaTime;
            body.velocity = direccion;
        }else{
            if(airb.detectado){
                airbagOn = true;
            }else{
                airbagOn = false;
            }
            //INVERSO DIRECCION
            Vector2 inverso = (Vector2) (pj.transform.position - transform.position);
            inverso.Normalize();
            // The airbag sensor is placed ahead of the slime, toward the player. The unit vector
            // is divided by 3 for SlimG, 3.7 for SlimM, 6 for SlimS and 10 for SlimXS, giving
            // offsets of about 0.33 down to 0.1 units. Any other name leaves the sensor where it
            // is.
            if(name == "SlimG(Clone)"){
                airbag.transform.position = new Vector2(transform.position.x, transform.position.y) + inverso / 3;
            }else if(name == "SlimM(Clone)"){
                airbag.transform.position = new Vector2(transform.position.x, transform.position.y) + inverso / 3.7f;
            }else if(name == "SlimS(Clone)"){
                airbag.transform.position = new Vector2(transform.position.x, transform.position.y) + inverso / 6;
            }else if(name == "SlimXS(Clone)"){
                airbag.transform.position = new Vector2(transform.position.x, transform.position.y) + inverso / 10;
            }
            // Children spawned by a split are pushed one unit to the left or to the right of where
            // they stand until apareciendo clears these flags.
            if(invocado1 || invocado2){
                if(invocado1){
                    puntoFin = transform.position + new Vector3(- 1f, 0f);
                }else{
                    puntoFin = transform.position + new Vector3( 1f, 0f);
                }
                puntoInicio = transform.position;
                direccionNorm = (puntoFin - puntoInicio).normalized;
                // A split child moves at 100, faster than in any other state.
                velocidad = 100f;
                direccion = (puntoFin - puntoInicio).normalized * velocidad *Time.deltaTime;
                body.velocity = direccion;
                direccionNorm = (puntoFin - puntoInicio).normalized;
            }else if(atacando && andando){
                // The slime heads for the player position captured when atacar began, not the
                // current one. Within 0.05 units the target snaps onto the slime, so the
                // normalized direction becomes zero and it stops.
                if((puntoFin - transform.position).magnitude < 0.05f){
                    puntoFin = transform.position;
                }
                puntoInicio = transform.position;
                direccionNorm = (puntoFin - puntoInicio).normalized;
                if(name == "SlimXS(Clone)"){
                    velocidad = 25f;
                }else{
                    velocidad = 50f;
                }
                direccion = (puntoFin - puntoInicio).normalized * velocidad *Time.deltaTime;
                // When the airbag reports an obstacle, the heading turns 90 degrees: clockwise
                // when intRandom is 0, counterclockwise when it is 1. airbager holds that choice
                // until its cambiarRuta resets it, and direccionNorm still records the unturned
                // heading.
                if(airbagOn){
                    if(airb.intRandom == 0){
                        direccion = Quaternion.Euler(0, 0, -90) * direccion;
                    }else{
                        direccion = Quaternion.Euler(0, 0, 90) * direccion;
                    }
                }
                body.velocity = direccion;
                direccionNorm = (puntoFin - puntoInicio).normalized;
            }else if(chocando){
                if(choca == false){
                    choca = true;
                    StartCoroutine(chocar());
                }else{
                    velocidad = 60f;
                }
                fuerzaInicio = transform.position;
                fuerza = (fuerzaInicio - fuerzaFin).normalized * velocidad *Time.deltaTime;
                body.velocity = fuerza;
            }else{
                puntoInicio = transform.position;
                puntoFin = pj.transform.position;
                direccion = (puntoFin - puntoInicio).normalized * velocidad *Time.deltaTime;
                body.velocity = direccion * 0;
                direccionNorm = (puntoFin - puntoInicio).normalized;
            }

            
            }
    }
    /// <summary>
    /// atacando and envainando are dropped and any running envainar is stopped, so that coroutine
    /// never starts the next atacar. The choca latch is released 0.2 s later, together with
    /// chocando.
    /// </summary>
    public IEnumerator chocar(){
        atacando = false;
        envainando = false;

        if(envainando == false && atacando == false){
            if(CoEnvainar != null){
                StopCoroutine(CoEnvainar);
            }
            atacando = false;
        }
        
        yield return new WaitForSeconds(0.2f);
        chocando = false;
        choca = false;
    }
    /// <summary>
    /// The slime aims at where the player is now and winds up for 0.3 s. It then hops as a dynamic
    /// body, and after another 1 s the slash prefab is parented to it and envainar follows. If a
    /// collision has begun by the time of the hop, no slash is made and envainar is not started, so
    /// the chain of coroutines ends here.
    /// </summary>
    private IEnumerator atacar(){
        puntoFin = pj.transform.position;
        atacando = true;
        yield return new WaitForSeconds(0.3f);
        bancoS.PlaySaltaSlime();
        andando = true;
        GetComponent<Rigidbody2D>().isKinematic = false;
        gameObject.tag = "invisible";
        gameObject.layer = 12;
        if(choca == false){
            yield return new WaitForSeconds(1f);

            //Instanciar ataque
            bancoS.PlayAtacaSlime();
            GameObject prefabAtaqueInstance;
            prefabAtaqueInstance = Instantiate (prefabEspadazo, transform.position, transform.rotation);
            prefabAtaqueInstance.transform.SetParent(transform);

            CoEnvainar = StartCoroutine(envainar());
        }else{
            atacando = false;
        }
    }
    /// <summary>
    /// The body goes back to kinematic with the "enemigos" tag, and atacando turns off after 0.5 s.
    /// A random 1 to 1.5 s pause follows before the next atacar, so attacks start about 2.8 to 3.3
    /// s apart once atacar's 1.3 s is counted.
    /// </summary>
    private IEnumerator envainar(){
        envainando = true;
        andando = false;
        GetComponent<Rigidbody2D>().isKinematic = true;
        gameObject.tag = "enemigos";
         gameObject.layer = 13;
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        float RandomEspera = Random.Range (1f, 1.5f);
        yield return new WaitForSeconds(RandomEspera);
        envainando = false;
        StartCoroutine(atacar());
    }
    public void recibir(int danioEnemi){
        StartCoroutine(recibir2(danioEnemi));
    }
    /// <summary>
    /// The three blink flags clear in steps, at 0.1, 0.2 and 0.6 s after the hit. Damage goes
    /// through vida.danioEnemigo first. Health under 1 then switches the slime to the "invisible"
    /// tag and layer and starts the split.
    /// </summary>
    public IEnumerator recibir2(int danioEnemi2){
        vida.GetComponent<Canvas>().enabled = true;
        parpadeando = true;
        parpadeandoSkill = true;
        parpadeandoTornado = true;
        // Larger slimes bleed three splashes above their centre and XS slimes one at the centre,
        // all placed 0.2 in front on z.
        if(name != "SlimXS(Clone)"){
            GameObject sangre1;
            sangre1 = Instantiate (prefabSangre, new Vector3(transform.position.x - 0.1f, transform.position.y + 0.2f, transform.position.z - 0.2f), transform.rotation);
            GameObject sangre3;
            sangre3 = Instantiate (prefabSangre, new Vector3(transform.position.x + 0.1f, transform.position.y + 0.2f, transform.position.z - 0.2f), transform.rotation);
            GameObject sangre2;
            sangre2 = Instantiate (prefabSangre, new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z - 0.2f), transform.rotation);
        }else{
            GameObject sangre2;
            sangre2 = Instantiate (prefabSangre, new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.2f), transform.rotation);
        }
        vida.danioEnemigo(danioEnemi2);
        if(vida.BarraVida < 1){
            gameObject.tag = "invisible";
            gameObject.layer = 12;
            StartCoroutine(invoc());
        }
        yield return new WaitForSeconds(0.1f);
        parpadeandoSkill = false;
        yield return new WaitForSeconds(0.1f);
        parpadeandoTornado = false;
        yield return new WaitForSeconds(0.4f);
        parpadeando = false;
    }
    IEnumerator invoc(){
        // Non-XS slimes split into two prefabSlimeS copies placed 0.02 apart and spawned 0.1 s
        // apart. invocado1 sends the left one left and invocado2 sends the right one right. The
        // flags are set after each child's Awake has run, and its apareciendo clears them 0.1 s
        // later. An XS slime only lingers 1.5 s before the object is destroyed.
        if(name != "SlimXS(Clone)"){
            GameObject prefabSlimeInstance;
            //CLONE-1
            prefabSlimeInstance = Instantiate (prefabSlimeS, new Vector3(transform.position.x - 0.01f, transform.position.y), transform.rotation);
            PersigueSlime tempSlime = (PersigueSlime)prefabSlimeInstance.GetComponent(typeof(PersigueSlime));
            tempSlime.invocado1 = true;
            yield return new WaitForSeconds(0.1f);
            //CLONE-2
            prefabSlimeInstance = Instantiate (prefabSlimeS, new Vector3(transform.position.x + 0.01f, transform.position.y), transform.rotation);
            tempSlime = (PersigueSlime)prefabSlimeInstance.GetComponent(typeof(PersigueSlime));
            tempSlime.invocado2 = true;
        }else{
            yield return new WaitForSeconds(1.5f);
        }
        Destroy(gameObject);
    }
    /// <summary>
    /// The skill blink lasts 0.1 s and the main blink 0.5 s, then the attack cycle begins.
    /// </summary>
    IEnumerator apareciendo(){
        parpadeando = true;
        parpadeandoSkill = true;
        yield return new WaitForSeconds(0.1f);
        parpadeandoSkill = false;
        invocado1 = false;
        invocado2 = false;
        yield return new WaitForSeconds(0.4f);
        parpadeando = false;
        StartCoroutine(atacar());
    }

    /// <summary>
    /// enemyVida.morir calls this for SlimXS.
    /// </summary>
    public void Destruir(){
        Destroy(gameObject);
    }
}
