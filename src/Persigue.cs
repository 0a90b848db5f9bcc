/*
 * Drives one 2D enemy each physics step. The GameObject's name picks the enemy kind, which sets
 * its attack range, its speeds and its attack style, and a set of public bool flags works as its
 * state machine. FixedUpdate reads those flags in a fixed priority order and sets the Rigidbody2D
 * velocity. When a state begins, it starts coroutines such as apuntar, atacar, envainar, chocar
 * and tiempoEsconderse, and these clear the flags after timed waits so control returns to the
 * chase branch. Other code comes in through recibir, stunear and Destruir. Nothing in this class
 * sets chocando, recibiendo or stuneado to true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every branch keys on the exact GameObject name, including the "(Clone)" suffix Unity adds to
/// instantiated copies, so renaming a prefab changes which branches run; "dummy" is the only name
/// matched without that suffix.
/// </summary>
public class Persigue : MonoBehaviour {

    GameObject pj;
    /// <summary>
    /// Multiplied by Time.deltaTime and written straight into body.velocity, so inside FixedUpdate
    /// a value of 25 with a 0.02 s fixed step gives 0.5 units per second; each state branch
    /// overwrites it, and the value carries over between steps.
    /// </summary>
    private float velocidad = 25;//unit / segundos
    private Vector3 puntoInicio;
    public Vector3 puntoFin;
    /// <summary>
    /// recuerdaDirec is the remembered aim direction that apuntar and atacar read and the leaping
    /// kinds lunge along; direccionNorm is refreshed by the chase and aim branches so those
    /// coroutines pick up the latest heading.
    /// </summary>
    public Vector3 direccion, direccionNorm, recuerdaDirec, recuerdaDirec2;
    public Rigidbody2D body;
    public GameObject prefabPolvo, prefabPolvoNieve, prefabEspadazo, prefabEspadazo2, prefabEspadazo3, prefabEscudo, prefabEscudo2, prefabSangre, prefabStun;
    /// <summary>
    /// The paired flags (chocando/choca, recibiendo/recibe, stuneado/stun) separate "in this state"
    /// from "the one-shot reaction has started"; gnomeando is also reused as a run-once guard by
    /// muereMari and by the archer branch of tiempoEsconderse.
    /// </summary>
    public bool atacando, apuntando, envainando, envistiendo, pensando, stuneado, stun, recibiendo, recibe, chocando, choca, parado, airbagOn, escape, parpadeando, 
        parpadeandoTornado, parpadeandoSkill, gnomeando, airbag2, airbag3;
    /// <summary>
    /// Distance to pj below which the chase turns into an attack; it stays 0 for any name not
    /// listed in Awake, and such an enemy never enters the attack branch because a magnitude is
    /// never below 0.
    /// </summary>
    private float rango;
    public Vector3 temp;
    public Vector3 sitioAtaque;
    private Vector3 fuerzaInicio;
    public Vector3 fuerzaFin;
    /// <summary>
    /// Knockback goes along fuerzaInicio - fuerzaFin, that is, away from fuerzaFin, which recibir2
    /// sets to pj's position at the moment of the hit.
    /// </summary>
    private Vector3 fuerza;
    /// <summary>
    /// When vida.muerto is true, FixedUpdate takes only the dead branch.
    /// </summary>
    public enemyVida vida;
    public GameObject airbag;
    public GameObject polvo;
    /// <summary>
    /// Supplies detectado, detecta, detectadoPared and intRandom; intRandom == 0 selects the
    /// clockwise side-step in the airbag and escape branches.
    /// </summary>
    private airbager airb;
    private movimiento scriptPj;
    /// <summary>
    /// Set to 3 when a gnomo attaches and lowered by one in each Gnomear run; at 1 it detaches, so
    /// two rolls by pj (3 to 2 to 1) end the attachment.
    /// </summary>
    public int contadorGnomo;
    public detector detector;
    /// <summary>
    /// 0 or 1, chosen in apuntar; it picks the side the enemy strafes to in the airbag2 branch.
    /// </summary>
    public int direcRandom;
    public GameObject avisosHUD;
    public avisos avisosScript;
    public GameObject hielo;
    /// <summary>
    /// These handles are kept so that a new state can stop the coroutine of an earlier one; each
    /// stop is guarded by a null check because a handle stays null until its coroutine first
    /// starts.
    /// </summary>
    Coroutine CoEnvainar;
    Coroutine CoAtacar;
    Coroutine CoApuntar;
    Coroutine CoParar;
    Coroutine CoEscapar;
    public GameObject mariposa;
    public bancoSonidos bancoS;

    // Use this for initialization
    void Awake() {
        // gnomo and maripo get no dust here, but the maripo branch below and atacar still use
        // polvo, so for those names it must already be assigned in the inspector; scenes other
        // than the five listed also create no dust.
        if (name != "gnomo(Clone)" && name != "maripo(Clone)" && name != "maripo2(Clone)") {
            // The scene name picks the snow or the stone dust prefab; parenting keeps the dust on
            // the enemy as it moves.
            if (SceneManager.GetActiveScene().name == "pantalla3" || SceneManager.GetActiveScene().name == "pantalla4") { //NIEVE
                GameObject Clone = Instantiate(prefabPolvoNieve, transform.position, transform.rotation) as GameObject;
                Clone.transform.parent = transform;
                polvo = Clone;
            }
            else if (SceneManager.GetActiveScene().name == "pantalla1" || SceneManager.GetActiveScene().name == "pantalla2" || SceneManager.GetActiveScene().name == "tutorial") { //PIEDRA
                GameObject Clone = Instantiate(prefabPolvo, transform.position, transform.rotation) as GameObject;
                Clone.transform.parent = transform;
                polvo = Clone;
            }
        }

        // apareciendo keeps parpadeando true for 1 s, and the in-range test requires it to be
        // false, so a fresh enemy can only chase during its first second.
        StartCoroutine(apareciendo());

        //RANGOS
        if (name == "gato(Clone)" || name == "gato2(Clone)" || name == "maripo(Clone)" || name == "maripo2(Clone)") {
            rango = 0.8f;
            polvo.GetComponent<ParticleSystem>().Stop();
        }
        else if (name == "hieloMan(Clone)") {
            // bancoS is only looked up for hieloMan, because only hieloMan's attack in atacar
            // plays a sound through it.
            bancoS = GameObject.Find("BancoSonidos").GetComponent(typeof(bancoSonidos)) as bancoSonidos;
            rango = 0.6f;
        }
        else if (name == "goblin(Clone)" || name == "goblinEspada(Clone)" || name == "goblinEspada2(Clone)" || name == "dummy") {
            rango = 0.25f;
        }
        else if (name == "goblinArco(Clone)" || name == "enano(Clone)") {
            rango = 1.8f;
        }
        else if (name == "gusano(Clone)") {
            rango = 0.05f;
            polvo.SetActive(true);
        }
        else if (name == "gnomo(Clone)") {
            rango = 0.17f;
        }

        // GameObject.Find returns null when no object is named "guerrero", and the GetComponent
        // call on pj below would then throw; airbag must also be assigned in the inspector.
        pj = GameObject.Find("guerrero");
        body = GetComponent<Rigidbody2D>();
        airb = airbag.GetComponent(typeof(airbager)) as airbager;
        scriptPj = pj.GetComponent(typeof(movimiento)) as movimiento;

        //GUSANO
        if (name == "gusano(Clone)") {
            // gusano starts tagged "invisible" on layer 17 with its health canvas hidden; atacar
            // reverses this while it attacks, and envainar and recibir2 restore it.
            gameObject.tag = "invisible";
            gameObject.layer = 17;
            if(name == "gusano(Clone)") vida.GetComponent<Canvas>().enabled = false;
        }
    }
    /// <summary>
    /// Branch order is the priority: dead, then chase (every flag clear), chocando, recibiendo,
    /// stuneado, atacando, envistiendo, escape, parado/envainando, airbag2, apuntando. Only the
    /// first branch that matches sets the velocity. When pj is dead and no flag is set, no branch
    /// runs and the body keeps its last velocity.
    /// </summary>
    void FixedUpdate() {
        //GNOMO POSICION CON EL PJ EN TODO MOMENTO
        if (name == "gnomo(Clone)") {
            // While pj rolls (scriptPj.rodando) with a gnomo attached, each Gnomear run costs one
            // count; gnomeando limits this to one run per 0.4 s.
            if (scriptPj.rodando && atacando && !gnomeando) {
                gnomeando = true;
                StartCoroutine(Gnomear());
            }
            // At 1 the gnomo detaches: the counter resets, physics comes back, it is unparented
            // from pj, and tiempoEsconderse makes it flee for 3 to 5 s.
            if (contadorGnomo == 1) { //CUANDO ACABA EL TIEMPO
                scriptPj.numeroGnomos--;
                contadorGnomo = 0;
                gameObject.GetComponent<Collider2D>().enabled = enabled;
                gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
                transform.parent = null;
                atacando = false;
                CoEscapar = StartCoroutine(tiempoEsconderse());
            }
            else if (scriptPj.muerto && atacando) { //CUANDO EL PJ MUERE
                scriptPj.numeroGnomos--;
                gameObject.GetComponent<Collider2D>().enabled = enabled;
                transform.parent = null;
                atacando = false;
            }
        }

        //SI ENEMIGO ESTÁ MUERTO NO HACE NADA
        if (vida.muerto) {
            // The maripo fall animation starts once, with gnomeando serving as the guard.
            if (name == "maripo(Clone)" || name == "maripo2(Clone)") {
                if (!gnomeando) {
                    gnomeando = true;
                    StartCoroutine(muereMari());
                }
            }
            if (name != "gnomo(Clone)") {
                avisosScript.enabled = false;
                Destroy(avisosHUD);
            }
            // Stopping these coroutines stops them from raising attack or escape flags again after
            // death; the disabled collider removes the body from further hits.
            if (CoAtacar != null) StopCoroutine(CoAtacar);
            if (CoApuntar != null) StopCoroutine(CoApuntar);
            if (CoEscapar != null) StopCoroutine(CoEscapar);
            envistiendo = false;
            gameObject.GetComponent<Collider2D>().enabled = false;

            // velocidad 0 makes the computed velocity a zero vector, so a dead enemy stays where
            // it is until Destruir removes it.
            velocidad = 0;
            puntoInicio = transform.position;
            puntoFin = pj.transform.position;
            direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
            body.velocity = direccion;
        }
        // SI ENEMIGO ESTÁ VIVO
        else {

            if (airb.detectado) {
                airbagOn = true;
            }
            else {
                airbagOn = false;
            }

            //MOVIMIENTO AIRBAG
            Vector2 direction = pj.transform.position - transform.position;
            direction.Normalize();
            airbag.transform.position = new Vector2(transform.position.x, transform.position.y) + direction / 10;

            // Offset from pj to this enemy; its magnitude is what gets compared with rango.
            temp = transform.position - pj.transform.position;
            //MOVIMIENTO PERSIGUE AL JUGADOR
            if (!scriptPj.muerto && !atacando && !recibiendo && !chocando && !parado && !envainando && !apuntando && !escape && !envistiendo && !airbag2 && !stuneado) {
                puntoInicio = transform.position;
                puntoFin = pj.transform.position;
                direccionNorm = (puntoFin - puntoInicio).normalized;

                // pensando and parpadeando both block attacks, so an enemy that was just hit or
                // just spawned keeps chasing until it can attack again.
                if (temp.magnitude < rango && !pensando && !parpadeando) { //SI ESTÁ EN RANGO SE PONE A ATACAR
                    //ENEMIGOS SALTARINES
                    if (name == "gato(Clone)" || name == "gato2(Clone)") {
                        // Attacks only begin while airb.detecta is false.
                        if (!airb.detecta) {
                            apuntando = true;
                            CoApuntar = StartCoroutine(apuntar());
                        }
                    }
                    //MARIPO
                    else if (name == "maripo(Clone)" || name == "maripo2(Clone)")
                    {
                        if (!airb.detecta)
                        {
                            apuntando = true;
                            CoApuntar = StartCoroutine(teleportar());
                        }
                    }
                    //ENEMIGOS ARCO
                    else if (name == "goblinArco(Clone)" || name == "enano(Clone)") {
                        if (!airb.detecta) {
                            // Archers closer than 1 unit retreat through tiempoEsconderse; between
                            // 1 and their 1.8 range they aim.
                            if (temp.magnitude < 1) {
                                CoEscapar = StartCoroutine(tiempoEsconderse());
                            }
                            else {
                                apuntando = true;
                                CoApuntar = StartCoroutine(apuntar());
                            }
                        }
                    }
                    else if (name == "gusano(Clone)")
                    {
                        if (!airb.detecta)
                        {
                            apuntando = true;
                            CoApuntar = StartCoroutine(apuntar());
                        }
                    }
                    //ENEMIGOS NORMALES EN MELEE
                    else if (name == "goblin(Clone)" || name == "goblinEspada(Clone)" || name == "goblinEspada2(Clone)" || name == "hieloMan(Clone)") {
                        if (!airb.detecta) {
                            atacando = true;
                            CoAtacar = StartCoroutine(atacar());
                        }
                    }
                    else if (name == "gnomo(Clone)") {
                        atacando = true;
                        CoAtacar = StartCoroutine(atacar());
                    }
                    else if (name == "dummy") { //que no se acerque si el dummy está lejos
                        puntoInicio = transform.position;
                        puntoFin = pj.transform.position;
                        direccion = (puntoFin - puntoInicio).normalized * 0 * Time.deltaTime;
                        body.velocity = direccion;
                    }
                }
                else {//SI NO ESTÁ EN RANGO SE PONE A PERSEGUIR
                    puntoInicio = transform.position;
                    // While blinking, the target is its own position; normalizing a zero vector
                    // gives zero in Unity, so the velocity is zero.
                    if (parpadeando || parpadeandoSkill) {
                        puntoFin = transform.position;
                    }
                    else {
                        puntoFin = pj.transform.position;
                    }
                    // Example: gato chases at 20 and unlisted kinds at 15, which is 0.3 units per
                    // second with a 0.02 s step.
                    if ((name == "gusano(Clone)") || (name == "gnomo(Clone)") || (name == "maripo(Clone)") || (name == "maripo2(Clone)") || (name == "hieloMan(Clone)")) {
                        velocidad = 30;
                    }
                    else if (name == "gato(Clone)") {
                        velocidad = 20;
                    }
                    else if (name == "gato2(Clone)") {
                        velocidad = 30;
                    }
                    else {
                        velocidad = 15;
                    }
                    direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
                    
                    //AIRBAG
                    if (airbagOn) {
                        if (airb.intRandom == 0) {
                            direccion = Quaternion.Euler(0, 0, -90) * direccion;
                        }
                        else {
                            direccion = Quaternion.Euler(0, 0, 90) * direccion;
                        }
                    }
                    body.velocity = direccion;
                }
                // Kept current so that apuntar and atacar aim along the last chase heading; gnomo
                // also copies it into recuerdaDirec.
                direccionNorm = (puntoFin - puntoInicio).normalized;
                if (name == "gnomo(Clone)") {
                    recuerdaDirec = direccionNorm;
                }
            }
            //POR SI CHOCA CONTRA EL PJ
            else if (chocando) {
                // chocar starts only once per collision because choca stays true until it ends,
                // after 0.2 s.
                if (!choca) {
                    choca = true;
                    StartCoroutine(chocar());
                }
                if (name == "gusano(Clone)") {
                    velocidad = 0;
                }
                else {
                    velocidad = 60;
                }
                fuerzaInicio = transform.position;
                // Pushed away from fuerzaFin at 60, which is 1.2 units per second with a 0.02 s
                // step; gusano gets 0 and does not move.
                fuerza = (fuerzaInicio - fuerzaFin).normalized * velocidad * Time.deltaTime;
                body.velocity = fuerza;
            }
            else if (recibiendo) {
                // The recibe flag set here is what makes atacar abandon an attack and what parar
                // later clears.
                if (!recibe) {
                    recibe = true;                    
                }
                if (name == "gusano(Clone)")
                {
                    velocidad = 0;
                }
                else {
                    velocidad = 25;
                }
                // fuerzaInicio is not refreshed here, so the push keeps the direction recibir2
                // captured at the hit.
                fuerza = (fuerzaInicio - fuerzaFin).normalized * velocidad * Time.deltaTime;
                body.velocity = fuerza;
            }
            else if (stuneado) {
                if (!stun) {
                    stun = true;
                }
                fuerzaInicio = transform.position;
                // Zero velocity holds the enemy still until stunear2 clears stuneado after the
                // stun time.
                fuerza = (fuerzaInicio - fuerzaFin).normalized * 0 * Time.deltaTime;
                body.velocity = fuerza;
            }
            //VELOCIDADES PARA LA ANIMACIÓN DE ATAQUE
            else if (atacando && !recibiendo && !parado && !envainando) {
                // Leaping kinds lunge along recuerdaDirec (gato 120, which is 2.4 units per second
                // with a 0.02 s step; maripo 140); gnomo copies pj's body velocity so it rides
                // along; the rest stand still because the direction is multiplied by 0.
                if (name == "gato(Clone)" || name == "gato2(Clone)") {
                    velocidad = 120;
                    body.velocity = recuerdaDirec * velocidad * Time.deltaTime;
                }
                else if (name == "maripo(Clone)" || name == "maripo2(Clone)")
                {
                    velocidad = 140;
                    body.velocity = recuerdaDirec * velocidad * Time.deltaTime;
                }
                else if (name == "gnomo(Clone)") {
                    body.velocity = pj.GetComponent<Rigidbody2D>().velocity;
                }
                else {
                    velocidad = 20;
                    puntoFin = pj.transform.position;
                    direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
                    body.velocity = direccion * 0;
                }
            }
            //VELOCIDADES PARA LA ANIMACIÓN DE ENVESTIR
            else if (envistiendo)
            {
                // Archers dash along the direccion that tiempoEsconderse set, away from pj and
                // turned 50 degrees, with the probe moved to the far side; other kinds use
                // whatever direccion last held, at 100.
                if (name == "goblinArco(Clone)" || name == "enano(Clone)") {
                    direction = transform.position - pj.transform.position;
                    direction.Normalize();
                    airbag.transform.position = new Vector2(transform.position.x, transform.position.y) + direction / 10;
                    velocidad = 60;
                }
                else {
                    velocidad = 100;
                }
                body.velocity = direccion.normalized * velocidad * Time.deltaTime;
            }
            else if (escape) {
                // Flees straight away from pj, with the probe placed on the away side.
                direction = transform.position - pj.transform.position;
                direction.Normalize();
                airbag.transform.position = new Vector2(transform.position.x, transform.position.y) + direction / 10;
                puntoInicio = pj.transform.position;
                puntoFin = transform.position;
                if (name == "goblin(Clone)" || name == "goblinEspada(Clone)" || name == "goblinEspada2(Clone)" || name == "dummy" || name == "goblinArco(Clone)" || name == "enano(Clone)") {
                    velocidad = 20;
                }
                else if (name == "hieloMan(Clone)") {
                    velocidad = 30;
                }
                else {
                    velocidad = 30;
                }
                direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;

                // With nothing detected the enemy runs straight away; when the probe reports pj or
                // a wall, it veers 80 degrees to the side chosen by airb.intRandom.
                if (!airb.detectadoPared && !airb.detectado) {

                }
                else if (airb.intRandom == 0) {
                    direccion = Quaternion.Euler(0, 0, -80) * direccion;
                }
                else {
                    direccion = Quaternion.Euler(0, 0, 80) * direccion;
                }
                body.velocity = direccion;
            }
            else if (parado || envainando) {
                puntoInicio = transform.position;
                puntoFin = pj.transform.position;
                // Stands still; the direction is computed but multiplied by 0.
                direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
                body.velocity = direccion * 0;
            }
            else if (airbag2) {
                puntoInicio = transform.position;
                puntoFin = pj.transform.position;
                direccionNorm = (puntoFin - puntoInicio).normalized;
                float distanTorre = 0;
                float distanGuerrero = 0;
                RaycastHit2D[] ray = Physics2D.CircleCastAll(new Vector2(transform.position.x, transform.position.y + 0.15f), 0.1f,
                    Quaternion.Euler(0, 0, 0) * direccionNorm);
                foreach (RaycastHit2D g in ray) {
                    if (g.collider != null) {
                        // Only the first "torres" hit in the array is recorded; distances go to
                        // the hit object's transform, not to the hit point, and a distance of 0
                        // counts as "not hit".
                        if (g.collider.gameObject.tag == "torres" && distanTorre == 0) {
                            distanTorre = Vector3.Distance(transform.position, g.transform.position);
                        }
                        else if (g.collider.gameObject.name == "guerrero") {
                            distanGuerrero = Vector3.Distance(transform.position, g.transform.position);
                        }
                    }
                }
                // No tower in the line means aiming starts again and airbag2 ends.
                if (distanTorre == 0) { //A TORRE NO LE DA
                    airbag2 = false;
                    apuntando = true;
                    CoApuntar = StartCoroutine(apuntar());
                }
                else {
                    // A tower was hit but pj was not, so the enemy keeps strafing.
                    if (distanGuerrero == 0) { //A GUERRERO NO LO DA, eso pasa si se aleja
                        
                    }
                    else if (distanGuerrero != 0 && distanTorre != 0) {
                        if (distanGuerrero < distanTorre) { //AL GUERRERO DA ANTES
                            airbag2 = false;
                            apuntando = true;
                            CoApuntar = StartCoroutine(apuntar());
                        }
                        else { //A TORRE DA ANTES
                            
                        }
                    }
                }

                // Strafes at 20, turned 80 degrees from the line to pj; direcRandom from apuntar
                // picks the side.
                velocidad = 20;
                direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
                if (direcRandom == 0) {
                    direccion = Quaternion.Euler(0, 0, -80) * direccion;
                }
                else {
                    direccion = Quaternion.Euler(0, 0, 80) * direccion;
                }
                body.velocity = direccion;
            }
            //PARADO MIRANDO
            else if (apuntando) {
                // Debug.DrawRay only draws in the editor's Scene view and has no effect on
                // gameplay.
                Ray ray = new Ray(new Vector2(transform.position.x, transform.position.y + 0.15f), recuerdaDirec);
                Debug.DrawRay(ray.origin, ray.direction, Color.red);

                velocidad = 20;
                puntoInicio = transform.position;
                puntoFin = pj.transform.position;
                direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
                // Stands still while aiming; direccionNorm is refreshed every step, so apuntar's
                // later reads of it follow pj's movement.
                body.velocity = direccion * 0;
                direccion = (puntoFin - puntoInicio).normalized;
                direccionNorm = (puntoFin - puntoInicio).normalized;
            }
        }
    }
    /// <summary>
    /// One collision reaction. Kinds other than gusano and maripo drop their attack flags and show
    /// dust. The recovery coroutine envainar restarts. After 0.2 s chocando clears, which ends the
    /// push in FixedUpdate.
    /// </summary>
    public IEnumerator chocar() {
        if (name != "gusano(Clone)" && name != "maripo(Clone)" && name != "maripo2(Clone)") {
            polvo.SetActive(true);
            atacando = false;
            apuntando = false;
            envainando = false;
        }
        // For non-gusano kinds the flags were just cleared, so envainar always restarts; gusano
        // only restarts it when it is neither attacking nor recovering. goblinArco, enano, gnomo
        // and dummy get no envainar.
        if (name == "goblin(Clone)" || name == "goblinEspada(Clone)" || name == "goblinEspada2(Clone)" || name == "gusano(Clone)" || name == "hieloMan(Clone)") {
            if (!envainando && !atacando) {
                if (CoEnvainar != null) StopCoroutine(CoEnvainar);
                if (CoAtacar != null) StopCoroutine(CoAtacar);
                if (CoApuntar != null) StopCoroutine(CoApuntar);
                CoEnvainar = StartCoroutine(envainar());
            }
        }
        else if (name == "gato(Clone)" || name == "gato2(Clone)" || name == "maripo(Clone)" || name == "maripo2(Clone)") {
            if (!envainando && !atacando) {
                if (CoEnvainar != null) StopCoroutine(CoEnvainar);
                if (CoAtacar != null) StopCoroutine(CoAtacar);
                if (CoApuntar != null) StopCoroutine(CoApuntar);
                CoEnvainar = StartCoroutine(envainar());
            }
        }
        yield return new WaitForSeconds(0.2f);
        chocando = false;
        choca = false;
        if (name != "gusano(Clone)" && name != "maripo(Clone)" && name != "maripo2(Clone)") {
            polvo.SetActive(false);
        }
    }
    public void stunear(int stunTime) {
        StartCoroutine(stunear2(stunTime));
    }
    /// <summary>
    /// Cancels every running state coroutine and clears all action flags, then shows the stun
    /// effect 0.25 above the enemy and parented to it. After stunTime2 seconds it removes the
    /// effect and clears stuneado and stun. It never sets stuneado itself.
    /// </summary>
    public IEnumerator stunear2(int stunTime2) {
        if (CoEnvainar != null) StopCoroutine(CoEnvainar);
        if (CoParar != null) StopCoroutine(CoParar);
        if (CoAtacar != null) StopCoroutine(CoAtacar);
        if (CoApuntar != null) StopCoroutine(CoApuntar);
        if (CoEscapar != null) StopCoroutine(CoEscapar);
        atacando = false;
        apuntando = false;
        envainando = false;
        envistiendo = false;
        parado = false;
        escape = false;
        GameObject stunClone = Instantiate(prefabStun, new Vector3(transform.position.x, transform.position.y + 0.25f, -2.5f), transform.rotation);
        stunClone.transform.SetParent(this.transform);
        yield return new WaitForSeconds(stunTime2);
        Destroy(stunClone);
        stuneado = false;
        stun = false;
    }
    public IEnumerator pensar() {
        yield return new WaitForSeconds(1f);
        pensando = false;
    }
    /// <summary>
    /// maripo's move: after an effect and 0.1 s, it jumps to one of three points next to pj, shows
    /// the effect again, then aims through apuntar.
    /// </summary>
    public IEnumerator teleportar() {
        Instantiate(prefabEspadazo3, new Vector3(transform.position.x, transform.position.y + 0.15f), transform.rotation);
        yield return new WaitForSeconds(0.1f);
        // The offset points along pj's position vector from the world origin and is clamped to
        // 0.6. Example: pj at (1,0) gives (0.6,0), and choice 0 puts maripo at (0.4,0); with pj at
        // the origin the offset is zero and maripo lands on pj.
        Vector3 tempTeleport1 = Vector3.ClampMagnitude(pj.transform.position * 20, 0.6f);
        Vector3 tempTeleport2 = Quaternion.Euler(0, 0, -70) * tempTeleport1;
        Vector3 tempTeleport3 = Quaternion.Euler(0, 0, 70) * tempTeleport1;

        // The integer Random.Range excludes its upper bound, so this yields 0, 1 or 2: no turn,
        // -70 degrees or +70 degrees.
        int randomTeleport = Random.Range(0, 3);
        if (randomTeleport == 0) {
            transform.position = pj.transform.position - tempTeleport1;
        }
        else if (randomTeleport == 1) {
            transform.position = pj.transform.position - tempTeleport2;
        }
        else {
            transform.position = pj.transform.position - tempTeleport3;
        }
        Instantiate(prefabEspadazo3, new Vector3(transform.position.x, transform.position.y + 0.15f), transform.rotation);
        yield return new WaitForSeconds(0.1f);
        CoApuntar = StartCoroutine(apuntar());
    }
    public void recibir(int danioEnemi) {
        StartCoroutine(recibir2(danioEnemi));
    }
    /// <summary>
    /// Order matters here. It captures the push endpoints, applies damage, cancels the current
    /// state, waits the reaction time, then picks flee or stop.
    /// </summary>
    public IEnumerator recibir2(int danioEnemi2) {
        if (name != "gusano(Clone)" && name != "maripo(Clone)" && name != "maripo2(Clone)") {
            polvo.SetActive(true);
        }
        fuerzaInicio = transform.position;
        fuerzaFin = pj.transform.position;
        // Damage is applied before muerto is checked, so the killing hit gets no blink.
        vida.danioEnemigo(danioEnemi2);
        if (!vida.muerto) {
            StartCoroutine(parpadeo());
        }
        // Blood appears 0.2 above the enemy and 0.1 toward the camera in z, parented to it, and is
        // removed after the reaction wait.
        GameObject sangreClone = Instantiate(prefabSangre, new Vector3(transform.position.x, transform.position.y + 0.2f, transform.position.z - 0.1f), prefabSangre.transform.rotation);
        sangreClone.transform.SetParent(this.transform);
        if (name == "maripo(Clone)" || name == "maripo2(Clone)")
        {
            atacando = false;
        }
        apuntando = false;
        // gusano keeps its escape flag through a hit; maripo is the only kind whose atacando is
        // cleared at this point.
        if (name != "gusano(Clone)") {
            escape = false;
        }
        if (CoEnvainar != null) StopCoroutine(CoEnvainar);
        if (CoParar != null) StopCoroutine(CoParar);
        parado = false;
        if (CoAtacar != null) StopCoroutine(CoAtacar);
        if (CoApuntar != null) StopCoroutine(CoApuntar);
        envainando = false;

        //TIEMPO HASTA QUE REACCIONA
        if (name == "gusano(Clone)")
        {
            yield return new WaitForSeconds(0.5f);
        }
        else {
            yield return new WaitForSeconds(0.25f);
        }
       
        Destroy(sangreClone);

        int randomReaccion;
        //DEFINIR QUE REACCIÓN QUÉ ENEMIGO REALIZA
        if (name == "gusano(Clone)") {
            // The integer Random.Range(0, 1) only returns 0, so gusano always takes the flee
            // reaction; other kinds get 0, 1 or 2, so one hit in three makes them flee and the
            // rest makes them stop through parar.
            randomReaccion = Random.Range(0, 1);
        }
        else {
            randomReaccion = Random.Range(0, 3);
        }
        // Leaping and ranged kinds always flee and clear recibe, atacando and envistiendo,
        // whatever the random value.
        if (name == "gato(Clone)" || name == "gato2(Clone)" || name == "maripo(Clone)" || name == "maripo2(Clone)" || name == "goblinArco(Clone)" || name == "enano(Clone)") {
            recibe = false;
            atacando = false;
            envistiendo = false;
            CoEscapar = StartCoroutine(tiempoEsconderse());
        }
        else if (randomReaccion == 0) {
            CoEscapar = StartCoroutine(tiempoEsconderse());
            if (name == "gusano(Clone)") {
                // gusano is already fleeing while it waits this extra second; atacando and recibe
                // stay set until the wait ends.
                yield return new WaitForSeconds(1f);
            }
            atacando = false;
            recibe = false;
        }
        else {
            atacando = false;
            CoParar = StartCoroutine(parar());
        }
        recibiendo = false;
        if (name != "gusano(Clone)" && name != "maripo(Clone)" && name != "maripo2(Clone)") {
            polvo.SetActive(false);
        }
        else if (name != "maripo(Clone)" && name != "maripo2(Clone)") { //GUSANO
            gameObject.tag = "invisible";
            gameObject.layer = 17;
            vida.GetComponent<Canvas>().enabled = false;
            body.isKinematic = false;
            envainando = false;
        }
    }
    /// <summary>
    /// Wind-up before an attack. gusano raises its shield and then always attacks. Leaping and
    /// ranged kinds run a line-of-fire check that either attacks or switches to airbag2. Other
    /// names exit without starting anything.
    /// </summary>
    IEnumerator apuntar() {
        if (name == "gato(Clone)" || name == "gato2(Clone)" || name == "maripo(Clone)" || name == "maripo2(Clone)") {
            recuerdaDirec = direccionNorm;
            yield return new WaitForSeconds(0.1f);
        }
        else if (name == "goblinArco(Clone)" || name == "enano(Clone)") {
            yield return new WaitForSeconds(0.4f);
        }
        else if (name == "gusano(Clone)")
        {
            yield return new WaitForSeconds(0.1f);
            GameObject Clone = Instantiate(prefabEscudo2, new Vector3(transform.position.x, transform.position.y, transform.position.z + 1.9f), transform.rotation) as GameObject;
            Clone.transform.parent = transform;
            yield return new WaitForSeconds(0.5f);
            atacando = true;
            apuntando = false;
            CoAtacar = StartCoroutine(atacar());
        }
        // Total wind-up: gato and maripo 0.5 s, gato2 0.3 s, archers 0.8 s. recuerdaDirec is read
        // again here, so the aim follows pj until the check.
        if (name == "gato(Clone)" || name == "gato2(Clone)" || name == "maripo(Clone)" || name == "maripo2(Clone)" || name == "goblinArco(Clone)" || name == "enano(Clone)") {
            recuerdaDirec = direccionNorm;
            if (name == "gato2(Clone)") {
                yield return new WaitForSeconds(0.1f);
                direcRandom = Random.Range(0, 2);
                yield return new WaitForSeconds(0.1f);
            }
            else {
                yield return new WaitForSeconds(0.2f);
                direcRandom = Random.Range(0, 2);
                yield return new WaitForSeconds(0.2f);
            }
            //COMPROBACION EN EL AIRE
            float distanTorre = 0;
            float distanGuerrero = 0;
            RaycastHit2D[] ray = Physics2D.CircleCastAll(new Vector2(transform.position.x, transform.position.y + 0.15f), 0.1f,
                recuerdaDirec);
            foreach (RaycastHit2D g in ray) {
                if (g.collider != null) {
                    if (g.collider.gameObject.tag == "torres" && distanTorre == 0) {
                        distanTorre = Vector3.Distance(transform.position, g.transform.position);
                    }
                    else if (g.collider.gameObject.name == "guerrero") {
                        distanGuerrero = Vector3.Distance(transform.position, g.transform.position);
                    }
                }
            }
            // No tower means attack. A tower with no pj hit, or a tower nearer than pj, switches
            // to airbag2 strafing. pj nearer than the tower means attack.
            if (distanTorre == 0) { //A TORRE NO LE DA
                atacando = true;
                apuntando = false;
                CoAtacar = StartCoroutine(atacar());
            }
            else {
                if (distanGuerrero == 0) { //A GUERRERO NO LO DA, eso pasa si se aleja
                    apuntando = false;
                    airbag2 = true;
                }
                else if (distanGuerrero != 0 && distanTorre != 0) {
                    if (distanGuerrero < distanTorre) { //AL GUERRERO DA ANTES
                        atacando = true;
                        apuntando = false;
                        CoAtacar = StartCoroutine(atacar());
                    }
                    else { //A TORRE DA ANTES
                        apuntando = false;
                        airbag2 = true;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Spawns the attack for the enemy's kind. Leaping and ranged kinds fire from 1/8 of
    /// recuerdaDirec ahead. gusano surfaces and strikes. gnomo latches onto pj. Melee kinds strike
    /// after 0.4 s. Each kind except gnomo ends through envainar, or clears atacando when recibe,
    /// choca or, for some kinds, envainando shows the attack was interrupted.
    /// </summary>
    IEnumerator atacar() {
        if (name == "gato(Clone)" || name == "gato2(Clone)" || name == "maripo(Clone)" || name == "maripo2(Clone)" || name == "goblinArco(Clone)" || name == "enano(Clone)") {
            if (name == "maripo(Clone)" || name == "maripo2(Clone)")
            {
                polvo.GetComponent<ParticleSystem>().Play();
                // While attacking, maripo carries the "torres" tag, so other enemies' line-of-fire
                // casts treat it as an obstacle; the tag and layer are restored to "enemigos" and
                // 13 at the end.
                gameObject.tag = "torres";
                gameObject.layer = 2;
            }
            if (!recibe && !choca) {
                if (name == "goblinArco(Clone)" || name == "enano(Clone)") {
                    // Archers lower the aim by 0.05 in y before firing.
                    recuerdaDirec = new Vector2(direccionNorm.x, direccionNorm.y - 0.05f);
                    Vector3 sitioAtaque = transform.position + recuerdaDirec / 8;
                    GameObject Clone = Instantiate(prefabEspadazo, sitioAtaque, transform.rotation) as GameObject;
                    Clone.transform.parent = transform;
                }
                else {
                    Vector3 sitioAtaque = transform.position + recuerdaDirec / 8;
                    GameObject Clone = Instantiate(prefabEspadazo, sitioAtaque, transform.rotation) as GameObject;
                    Clone.transform.parent = transform;
                }
                if (name == "maripo(Clone)" || name == "maripo2(Clone)") {
                    yield return new WaitForSeconds(0.5f);
                }
                else  {
                    yield return new WaitForSeconds(0.3f);
                }
                // atacando may have been cleared during the wait by recibir2 or stunear2; in that
                // case the recovery is skipped.
                if (atacando) {
                    CoEnvainar = StartCoroutine(envainar());
                }
            }
            else {
                atacando = false;
            }
            if (name == "maripo(Clone)" || name == "maripo2(Clone)")
            {
                gameObject.tag = "enemigos";
                gameObject.layer = 13;
            }
        }
        else if (name == "gusano(Clone)") {
            // gusano becomes visible and hittable (tag "enemigos", layer 13, health canvas on) and
            // kinematic for the length of its attack.
            gameObject.tag = "enemigos";
            gameObject.layer = 13;
            body.isKinematic = true;
            vida.GetComponent<Canvas>().enabled = true;
            recuerdaDirec = direccionNorm;
            GameObject Clone = Instantiate(prefabEscudo, transform.position, transform.rotation) as GameObject;
            Clone.transform.parent = transform;
            if (!recibe && !choca && !envainando) {
                Clone = Instantiate(prefabEspadazo, transform.position, transform.rotation) as GameObject;
                Clone.transform.parent = transform;
                yield return new WaitForSeconds(0.56f);
                CoEnvainar = StartCoroutine(envainar());
            }
            else {
                atacando = false;
            }
        }
        else if (name == "gnomo(Clone)") {
            recuerdaDirec = direccionNorm;
            scriptPj.numeroGnomos++;
            // Starts the count that Gnomear lowers; with collider off, kinematic and parented, the
            // gnomo moves with pj.
            contadorGnomo = 3;
            gameObject.GetComponent<Collider2D>().enabled = false;
            gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            transform.parent = pj.transform;
            // Mirrors the gnomo about pj's x at a tenth of the gap. Example: pj at x 2 and gnomo
            // at 2.5 gives 2 - 0.05 = 1.95.
            float posTempGnomo = pj.transform.position.x - (transform.position.x - pj.transform.position.x) / 10;
            transform.position = new Vector3(posTempGnomo, pj.transform.position.y - 0.02f, -0.02f);
        }
        else {
            recuerdaDirec = direccionNorm;
            // Melee kinds aim 1/25 of recuerdaDirec ahead for the shield; goblinEspada kinds also
            // spawn a shield before the same 0.4 s wait.
            Vector3 sitioAtaque = transform.position + recuerdaDirec / 25;
            if (name == "goblinEspada(Clone)" || name == "goblinEspada2(Clone)") {
                GameObject Clone = Instantiate(prefabEscudo, sitioAtaque, transform.rotation) as GameObject;
                Clone.transform.parent = transform;
                yield return new WaitForSeconds(0.4f);
            }
            else {
                yield return new WaitForSeconds(0.4f);
            }
            if (!recibe && !choca && !envainando) {
                // hieloMan lays a chain of ice pieces 0.1 s apart. Because recuerdaDirec has
                // length 1, the pieces land at about 0.17, 0.33, 0.5 and 0.67 units. Pieces 2 to 4
                // only appear if the first "paredes" hit is farther than 0.24, 0.38 and 0.5.
                // Example: a wall at 0.4 gives three pieces; with no wall hit there is only the
                // first.
                if (name == "hieloMan(Clone)") {
                    sitioAtaque = transform.position + recuerdaDirec / 6;
                    GameObject Clone = Instantiate(prefabEspadazo, sitioAtaque, transform.rotation) as GameObject;
                    hielo tempClone = Clone.GetComponent(typeof(hielo)) as hielo;
                    tempClone.numHielo = 1;
                    bancoS.PlaySonidoBoss(20);
                    yield return new WaitForSeconds(0.1f);
                    RaycastHit2D[] ray = Physics2D.RaycastAll(transform.position, recuerdaDirec);
                    foreach (RaycastHit2D hit in ray) {
                        if (hit.collider != null && hit.collider.gameObject.tag == "paredes") {
                            float distanTemp = Vector2.Distance(transform.position, hit.point);
                            if (distanTemp > 0.24f) {
                                sitioAtaque = transform.position + recuerdaDirec / 3;
                                Clone = Instantiate(prefabEspadazo, sitioAtaque, transform.rotation) as GameObject;
                                tempClone = Clone.GetComponent(typeof(hielo)) as hielo;
                                tempClone.numHielo = 2;
                                yield return new WaitForSeconds(0.1f);
                                if (distanTemp > 0.38f) {
                                    sitioAtaque = transform.position + recuerdaDirec / 2;
                                    Clone = Instantiate(prefabEspadazo, sitioAtaque, transform.rotation) as GameObject;
                                    tempClone = Clone.GetComponent(typeof(hielo)) as hielo;
                                    tempClone.numHielo = 3;
                                    yield return new WaitForSeconds(0.1f);
                                    if (distanTemp > 0.5f) {
                                        sitioAtaque = transform.position + recuerdaDirec / 1.5f;
                                        Clone = Instantiate(prefabEspadazo, sitioAtaque, transform.rotation) as GameObject;
                                        tempClone = Clone.GetComponent(typeof(hielo)) as hielo;
                                        tempClone.numHielo = 4;
                                    }
                                }
                            }
                            // Only the first wall hit in the raycast results is used.
                            break;
                        }
                    }
                }
                else {
                    sitioAtaque = transform.position + recuerdaDirec / 8;
                    GameObject Clone = Instantiate(prefabEspadazo, sitioAtaque, transform.rotation) as GameObject;
                    Clone.transform.parent = transform;
                }
                CoEnvainar = StartCoroutine(envainar());
            }
            else {
                atacando = false;
            }
        }
    }
    /// <summary>
    /// Recovery: envainando blocks the chase until it ends. Total time is 1.0 s, 0.7 s for gato2,
    /// and 1.7 s for gusano, which also shields and hides again. atacando clears after the first
    /// 0.5 s.
    /// </summary>
    IEnumerator envainar() {
        envainando = true;
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        if (name == "gato2(Clone)") {
            yield return new WaitForSeconds(0.1f);
        }
        else {
            yield return new WaitForSeconds(0.4f);
        }
        if (name == "gusano(Clone)") {
            yield return new WaitForSeconds(0.3f);
            GameObject Clone = Instantiate(prefabEscudo, transform.position, transform.rotation) as GameObject;
            Clone.transform.parent = transform;
            yield return new WaitForSeconds(0.5f);
            gameObject.tag = "invisible";
            gameObject.layer = 17;
            vida.GetComponent<Canvas>().enabled = false;
            body.isKinematic = false;
        }
        else {
            atacando = false;
            yield return new WaitForSeconds(0.1f);
        }
        envainando = false;
        // Resets puntoFin to pj's current position when the recovery ends.
        puntoFin = pj.transform.position;
    }
    /// <summary>
    /// Stops the enemy for 0.5 s, then clears choca and recibe so new collisions and hits can react
    /// again.
    /// </summary>
    IEnumerator parar() {
        parado = true;
        yield return new WaitForSeconds(0.5f);
        choca = false;
        recibe = false;
        parado = false;
    }
    /// <summary>
    /// Archers dash once: away from pj, turned 50 degrees, for 0.6 s, then they aim again.
    /// gnomeando stays true for another 7 s, so the next retreat in that window falls through to
    /// the plain escape. Any archer that is blocked by a wall or stunned, and every other kind,
    /// flees for 3 to 5 s.
    /// </summary>
    IEnumerator tiempoEsconderse() {
        if (name == "goblinArco(Clone)" || name == "enano(Clone)") {
            if (!gnomeando && !airb.detectadoPared && !stuneado) {
                gnomeando = true;
                envainando = false;
                puntoInicio = pj.transform.position;
                puntoFin = transform.position;
                direccion = puntoFin - puntoInicio;
                if (airb.intRandom == 0) {
                    direccion = Quaternion.Euler(0, 0, -50) * direccion;
                }
                else {
                    direccion = Quaternion.Euler(0, 0, 50) * direccion;
                }
                envistiendo = true;
                yield return new WaitForSeconds(0.6f);
                envistiendo = false;
                apuntando = true;
                if (CoApuntar != null) StopCoroutine(CoApuntar);
                CoApuntar = StartCoroutine(apuntar());
                yield return new WaitForSeconds(7f);
                gnomeando = false;
                yield break;
            }
        }
        apuntando = false;
        escape = true;
        // The integer Random.Range(3, 6) gives 3, 4 or 5 whole seconds.
        int randomEscape = Random.Range(3, 6);
        yield return new WaitForSeconds(randomEscape);
        escape = false;
    }
    /// <summary>
    /// Costs one count, then allows another run after 0.4 s.
    /// </summary>
    IEnumerator Gnomear() {
        contadorGnomo--;
        yield return new WaitForSeconds(0.4f);
        gnomeando = false;
    }
    /// <summary>
    /// parpadeos is 0, so the loop runs once: red tint for 0.1 s, then white for 0.05 s.
    /// parpadeandoSkill clears at 0.1 s, parpadeandoTornado at 0.2 s and parpadeando at 0.45 s.
    /// maripo tints its mariposa object instead of its own sprite.
    /// </summary>
    IEnumerator parpadeo() {
        parpadeando = true;
        parpadeandoSkill = true;
        parpadeandoTornado = true;
        int parpadeos = 0;
        if (name != "maripo(Clone)" && name != "maripo2(Clone)") {
            for (int a = 0; a <= parpadeos; a++) {
                GetComponent<SpriteRenderer>().color = new Color(1f, .5f, .5f, 1);
                yield return new WaitForSeconds(0.1f);
                parpadeandoSkill = false;
                GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1);
                yield return new WaitForSeconds(0.05f);
            }
        }
        else
        {
            for (int a = 0; a <= parpadeos; a++)
            {
                mariposa.GetComponent<SpriteRenderer>().color = new Color(1f, .5f, .5f, 1);
                yield return new WaitForSeconds(0.1f);
                parpadeandoSkill = false;
                mariposa.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1);
                yield return new WaitForSeconds(0.05f);
            }
        }
        yield return new WaitForSeconds(0.05f);
        parpadeandoTornado = false;
        yield return new WaitForSeconds(0.25f);
        parpadeando = false; 
    }
    IEnumerator apareciendo()
    {
        parpadeando = true;
        yield return new WaitForSeconds(1f);
        parpadeando = false;
    }
    /// <summary>
    /// Lowers mariposa by 0.01 in y and z ten times, 0.1 s apart, which is 0.1 units over about 1
    /// s, then sets its z back to 0.
    /// </summary>
    IEnumerator muereMari()
    {
        int baja = 0;
        while (baja < 10)
        {
            mariposa.transform.position = new Vector3(mariposa.transform.position.x, mariposa.transform.position.y - 0.01f, mariposa.transform.position.z - 0.01f);
            yield return new WaitForSeconds(0.1f);
            baja++;
        }
        mariposa.transform.position = new Vector3(mariposa.transform.position.x, mariposa.transform.position.y, 0);
    }
    /// <summary>
    /// Public entry that removes the whole enemy object after 4 s.
    /// </summary>
    public void Destruir()
    {
        StartCoroutine(Destruir2());
    }
    public IEnumerator Destruir2()
    {
        yield return new WaitForSeconds(4f);
        Destroy(this.gameObject);
    }
}
