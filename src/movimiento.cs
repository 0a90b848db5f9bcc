/*
 * Controls the player character: FixedUpdate reads the Pad, picks a velocity from a fixed-priority
 * chain of public state flags, and coroutines time each action and clear its flags. Update mirrors
 * the same flags into the body Animator and five equipment Animators so every layer plays the same
 * state. Other scripts drive it through shared fields; hielo, for example, sets recibiendo and
 * fuerzaFin and then calls recibir. FixedUpdate starts stunear and arder itself, but this class
 * never starts rodar, electrificar or envestir; whoever sets rodando, electrificando or
 * envistiendo must also start the matching coroutine, or the flag is never cleared. Start also
 * tints armour and weapon from saved data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class movimiento : MonoBehaviour
{
    /// <summary>
    /// Replaced in Start by the saved value and multiplied by the physics step in FixedUpdate, so
    /// with a 0.02 s step a velocidad of 100 moves 2 units per second.
    /// </summary>
    public float velocidad;
    public Rigidbody2D myBody;

    public GameObject ataque;
    public GameObject prefabSangre;
    public GameObject prefabElectro;
    public GameObject prefabFuego;
    public GameObject prefabEmbestida;
    public GameObject prefabPolvo;
    public GameObject prefabPolvoNieve;
    public GameObject prefabStun;
    public GameObject polvo;
    public miVida miVida;
    public GameObject arma;

    /// <summary>
    /// FixedUpdate tests these in a fixed order and the first true one decides the velocity; most
    /// are set true by an action and set false again by that action's coroutine.
    /// </summary>
    public bool atacando;
    public bool quieto;
    public bool rodando;
    public bool electrificando;
    public bool stuneando;
    public bool ardiendo;
    public bool envistiendo;
    public bool usandoSkill;
    public bool envainando;
    public bool recibiendo;
    public bool recibe;
    public bool chocando;
    public bool choca;
    public bool muerto;
    public bool parpadeando;
    public bool combo;
    /// <summary>
    /// Each cd flag is raised at the start of its skill coroutine and lowered at its end, covering
    /// the whole skill plus its recovery time.
    /// </summary>
    public bool cdRodar;
    public bool cdElectrificar;
    public bool cdEnvestir;
    public bool cdArder;
    public bool invul;
    public bool terminado;

    public float keyX;
    public float keyY;
    public float recuerdaX; //animación correspondiente al último movimiento registrado
    public float recuerdaY;
    public float ataqueX;// y estas variables son para la escala de la espada al atacar (dependiendo de la ultima pulsacion)
    public float ataqueY;

    private Pad pad;
    public Vector3 sitioAtaque;
    public Vector3 sitioMoverse;
    private Vector2 fuerzaInicio;
    /// <summary>
    /// Point to be pushed away from during knockback or collision; written by hazards before they
    /// call recibir.
    /// </summary>
    public Vector2 fuerzaFin;
    private Vector2 fuerza;

    /// <summary>
    /// Clamped to 7 in FixedUpdate; each one takes 2 off walking speed and 6 off the knockback
    /// factor of 30, e.g. 3 gives 30 − 18 = 12.
    /// </summary>
    public int numeroGnomos; //si coge gnomos penalizaran la velocidad y el arrastrón
    /// <summary>
    /// Raised by atacar on each hit and reset to 0 by envainar; the value 3 marks the finishing
    /// hit.
    /// </summary>
    public int numeroCombo;

    private SaveLoads scriptGuardado;
    private botonRodela botonSk0;
    private botonRodela botonSk1;
    private botonRodela botonSk2;



    //estadoActual animacion
    private AnimatorStateInfo estado;
    private Animator anim;
    public Animator animCasco;
    public Animator animPeto;
    public Animator animBrazos;
    public Animator animPiernas;
    public Animator animArma;
    public int animEstado;

    /// <summary>
    /// Kept so the blink can be stopped on death and when arder begins.
    /// </summary>
    private Coroutine CoParpadeo;
    public Coroutine CoAtacar;
    public Coroutine CoEnvainar;
    public Coroutine CoArder;

    /// <summary>
    /// GameObject.Find returns null when no object has the name, so the skill buttons, "corazones",
    /// "PadBack" and "Generador" must exist in the scene or the GetComponent calls throw.
    /// </summary>
    void Start()
    {
        botonSk0 = UnityEngine.GameObject.Find("botonSkill0").GetComponent(typeof(botonRodela)) as botonRodela;
        botonSk1 = UnityEngine.GameObject.Find("botonSkill1").GetComponent(typeof(botonRodela)) as botonRodela;
        botonSk2 = UnityEngine.GameObject.Find("botonSkill2").GetComponent(typeof(botonRodela)) as botonRodela;

        miVida = (miVida)GameObject.Find("corazones").GetComponent(typeof(miVida));
        pad = (Pad)GameObject.Find("PadBack").GetComponent(typeof(Pad));
        scriptGuardado = UnityEngine.GameObject.Find("Generador").GetComponent(typeof(SaveLoads)) as SaveLoads;

        // Dust effect is picked by scene name; in any other scene polvo keeps whatever was
        // assigned in the Inspector.
        if (SceneManager.GetActiveScene().name == "pantalla3" || SceneManager.GetActiveScene().name == "pantalla4")
        {
            GameObject polvoTemporal = Instantiate(prefabPolvoNieve, transform.position, transform.rotation);
            polvoTemporal.transform.parent = transform;
            polvo = polvoTemporal;
        }
        else if (SceneManager.GetActiveScene().name == "pantalla1" || SceneManager.GetActiveScene().name == "pantalla2" || SceneManager.GetActiveScene().name == "tutorial")
        {
            GameObject polvoTemporal = Instantiate(prefabPolvo, transform.position, transform.rotation);
            polvoTemporal.transform.parent = transform;
            polvo = polvoTemporal;
        }


        anim = gameObject.GetComponent<Animator>();
        recuerdaX = 0;
        recuerdaY = -0.3f;  //debe empezar mirando hacia delante
        velocidad = scriptGuardado.velocidad;
        myBody = GetComponent<Rigidbody2D>();

        // Run as a coroutine because it waits 0.01 s before tinting each armour piece.
        StartCoroutine(comprobarArmadura());
        comprobarEspada();
    }



    private void Update() //animación
    {
        // Checked every frame; once health is gone the body turns kinematic and its collider is
        // switched off, so forces and hits no longer reach it.
        if(miVida.BarraVida <= 0)
        {
            muerto = true;
            numeroGnomos = 0;
            StopCoroutine(CoParpadeo);
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            myBody.isKinematic = true;
            gameObject.GetComponent<Collider2D>().enabled = false;
        }

        //En qué dirección colocar la espada
        if (recuerdaX > Mathf.Abs(recuerdaY))
        {
            // The chain picks the dominant axis of the remembered direction, e.g. recuerdaX 0.8
            // and recuerdaY −0.5 give 3; the start value (0, −0.3) gives 5. When |x| equals |y|,
            // or both are zero, no branch matches and animEstado keeps its value.
            animEstado = 3;
        }
        else if (recuerdaY > Mathf.Abs(recuerdaX))
        {
            animEstado = 1;
        }
        else if (recuerdaX < -Mathf.Abs(recuerdaY))
        {
            animEstado = 7;
        }
        else if (recuerdaY < -Mathf.Abs(recuerdaX))
        {
            animEstado = 5;
        }


        // The same parameter set goes to all six Animators; a parameter added to one controller
        // must be sent to each of them to keep the layers in step.
        anim.SetFloat("VelX", sitioMoverse.x);
        anim.SetFloat("VelY", sitioMoverse.y);
        anim.SetFloat("VelXrec", recuerdaX);// para el estado idle ya que sitioMoverse sera 0
        anim.SetFloat("VelYrec", recuerdaY);
        anim.SetInteger("Combo", numeroCombo);
        anim.SetBool("ataca", atacando);
        anim.SetBool("muerto", muerto);
        anim.SetBool("recibe", recibe);
        anim.SetBool("rueda", rodando);
        anim.SetBool("envainando", envainando);
        anim.SetBool("stuneando", stuneando);
        anim.SetBool("electrifica", electrificando);
        anim.SetBool("enviste", envistiendo);
        anim.SetBool("quieto", quieto);


        //LAS ARMADURAS
        animCasco.SetFloat("VelX", sitioMoverse.x);
        animCasco.SetFloat("VelY", sitioMoverse.y);
        animCasco.SetFloat("VelXrec", recuerdaX);// para el estado idle ya que sitioMoverse sera 0
        animCasco.SetFloat("VelYrec", recuerdaY);
        animCasco.SetInteger("Combo", numeroCombo);
        animCasco.SetBool("ataca", atacando);
        animCasco.SetBool("muerto", muerto);
        animCasco.SetBool("recibe", recibe);
        animCasco.SetBool("rueda", rodando);
        animCasco.SetBool("envainando", envainando);
        animCasco.SetBool("stuneando", stuneando);
        animCasco.SetBool("electrifica", electrificando);
        animCasco.SetBool("enviste", envistiendo);
        animCasco.SetBool("quieto", quieto);

        //LAS ARMADURAS
        animPeto.SetFloat("VelX", sitioMoverse.x);
        animPeto.SetFloat("VelY", sitioMoverse.y);
        animPeto.SetFloat("VelXrec", recuerdaX);// para el estado idle ya que sitioMoverse sera 0
        animPeto.SetFloat("VelYrec", recuerdaY);
        animPeto.SetInteger("Combo", numeroCombo);
        animPeto.SetBool("ataca", atacando);
        animPeto.SetBool("muerto", muerto);
        animPeto.SetBool("recibe", recibe);
        animPeto.SetBool("rueda", rodando);
        animPeto.SetBool("envainando", envainando);
        animPeto.SetBool("stuneando", stuneando);
        animPeto.SetBool("electrifica", electrificando);
        animPeto.SetBool("enviste", envistiendo);
        animPeto.SetBool("quieto", quieto);

        //LAS ARMADURAS
        animBrazos.SetFloat("VelX", sitioMoverse.x);
        animBrazos.SetFloat("VelY", sitioMoverse.y);
        animBrazos.SetFloat("VelXrec", recuerdaX);// para el estado idle ya que sitioMoverse sera 0
        animBrazos.SetFloat("VelYrec", recuerdaY);
        animBrazos.SetInteger("Combo", numeroCombo);
        animBrazos.SetBool("ataca", atacando);
        animBrazos.SetBool("muerto", muerto);
        animBrazos.SetBool("recibe", recibe);
        animBrazos.SetBool("rueda", rodando);
        animBrazos.SetBool("envainando", envainando);
        animBrazos.SetBool("stuneando", stuneando);
        animBrazos.SetBool("electrifica", electrificando);
        animBrazos.SetBool("enviste", envistiendo);
        animBrazos.SetBool("quieto", quieto);

        //LAS ARMADURAS
        animPiernas.SetFloat("VelX", sitioMoverse.x);
        animPiernas.SetFloat("VelY", sitioMoverse.y);
        animPiernas.SetFloat("VelXrec", recuerdaX);// para el estado idle ya que sitioMoverse sera 0
        animPiernas.SetFloat("VelYrec", recuerdaY);
        animPiernas.SetInteger("Combo", numeroCombo);
        animPiernas.SetBool("ataca", atacando);
        animPiernas.SetBool("muerto", muerto);
        animPiernas.SetBool("recibe", recibe);
        animPiernas.SetBool("rueda", rodando);
        animPiernas.SetBool("envainando", envainando);
        animPiernas.SetBool("stuneando", stuneando);
        animPiernas.SetBool("electrifica", electrificando);
        animPiernas.SetBool("enviste", envistiendo);
        animPiernas.SetBool("quieto", quieto);

        //LAS ARMAS
        animArma.SetFloat("VelX", sitioMoverse.x);
        animArma.SetFloat("VelY", sitioMoverse.y);
        animArma.SetFloat("VelXrec", recuerdaX);// para el estado idle ya que sitioMoverse sera 0
        animArma.SetFloat("VelYrec", recuerdaY);
        animArma.SetInteger("Combo", numeroCombo);
        animArma.SetBool("ataca", atacando);
        animArma.SetBool("muerto", muerto);
        animArma.SetBool("recibe", recibe);
        animArma.SetBool("rueda", rodando);
        animArma.SetBool("envainando", envainando);
        animArma.SetBool("stuneando", stuneando);
        animArma.SetBool("electrifica", electrificando);
        animArma.SetBool("enviste", envistiendo);
        animArma.SetBool("quieto", quieto);
    }


    void FixedUpdate()
    {
        //WSAD

        if (!atacando)
        {
            // Input is read only while not attacking, so during an attack keyX and keyY keep their
            // last values.
            keyX = pad.Horizontal();
            keyY = pad.Vertical();
        }

        // Exact zero check; only a fully stopped body counts as quieto.
        if (myBody.velocity.x == 0 && myBody.velocity.y == 0)
        {
            quieto = true; //para anim envaina
        }
        else
        {
            quieto = false;
        }

        if (numeroGnomos > 7)
        {
            numeroGnomos = 7;   //máximo 7 enanos
        }

        // Free walking needs every action flag false; otherwise the else-if chain below runs, and
        // its order (terminado, chocando, recibiendo, rodando, electrificando, envistiendo,
        // stuneando, ardiendo, envainando, atacando) is the priority.
        if (!atacando && !recibiendo && !rodando && !electrificando && !stuneando && !envistiendo && !ardiendo && !envainando && !terminado)
        {
            // Adding and subtracting the position leaves just (keyX, keyY); normalising keeps
            // diagonals from being faster, e.g. (1, 1) becomes about (0.707, 0.707).
            sitioMoverse = (transform.position + new Vector3(keyX, keyY)) - transform.position;
            sitioMoverse.Normalize();

            if (numeroGnomos != 0) //penaliza si llevas enanos
            {
                // E.g. velocidad 20 with 3 gnomes moves at 20 − 6 = 14 before the step factor.
                myBody.velocity = sitioMoverse * (velocidad - numeroGnomos*2) * Time.deltaTime;
            }
            else
            {
                myBody.velocity = sitioMoverse * velocidad * Time.deltaTime;
            }

        }
        else if (terminado)
        {
            // Multiplying by zero makes the velocity zero, holding the body still once terminado
            // is set.
            fuerzaInicio = transform.position;
            fuerza = (fuerzaInicio - fuerzaFin).normalized * 0 * Time.deltaTime;
            myBody.velocity = fuerza;
        }
        else if (chocando)
        {
            // choca stops a new chocar coroutine from starting each physics step; chocar clears
            // both flags after 0.2 s.
            if (!choca)
            {   // esto es para comprobar si quieres irte a una pared
                choca = true;
                StartCoroutine(chocar());
            }
            fuerzaInicio = transform.position;
            // The direction runs from fuerzaFin to the player, so the body is pushed away from
            // that point, scaled down by carried gnomes.
            fuerza = ((fuerzaInicio - fuerzaFin).normalized) * (30 -numeroGnomos*6) * Time.deltaTime;
            myBody.velocity = fuerza;
        }
        else if (recibiendo && !muerto)
        {
            // recibe drives the hurt animation; recibir1 clears it and recibiendo after 0.3 s,
            // which ends this knockback.
            recibe = true;
            fuerzaInicio = transform.position;
            fuerza = ((fuerzaInicio - fuerzaFin).normalized) * (30 - numeroGnomos*6) * Time.deltaTime;
            myBody.velocity = fuerza;
        }
        else if (rodando)                                
        {
            // usandoSkill locks the direction on the skill's first physics step, so later input
            // does not steer the roll; the skill's coroutine clears it.
            if (!usandoSkill)
            {
                usandoSkill = true;
                //Fijar la rotación de la rueda
                sitioMoverse = (transform.position + new Vector3(recuerdaX, recuerdaY)) - transform.position;
                sitioMoverse.Normalize();
            }

            // Rolling moves at twice walking speed and ignores gnome penalties.
            myBody.velocity = sitioMoverse * (velocidad*2) * Time.deltaTime;
        }
        else if(electrificando)
        {
            if (!usandoSkill)
            {
                usandoSkill = true;
                //Fijar la rotación
                sitioMoverse = (transform.position + new Vector3(recuerdaX, recuerdaY)) - transform.position;
                sitioMoverse.Normalize();
            }
            // electrificar sets atacando for the discharge, which stops the body during it.
            if (atacando)
            {
                myBody.velocity = sitioMoverse * 0 * Time.deltaTime;
            }
            else
            {
                myBody.velocity = sitioMoverse * velocidad * Time.deltaTime;
            }
        }
        else if (envistiendo)
        {
            if (!usandoSkill)
            {
                usandoSkill = true;
                //Fijar la rotación
                sitioMoverse = (transform.position + new Vector3(recuerdaX, recuerdaY)) - transform.position;
                sitioMoverse.Normalize();
            }
            // Charge speed is a fixed 80, independent of velocidad and gnomes.
            myBody.velocity = sitioMoverse * 80f * Time.deltaTime;
        }
        else if(stuneando)
        {
            // The stun coroutine is started here on the first step, and the body is held still
            // until stunear clears stuneando.
            if (!usandoSkill)
            {
                usandoSkill = true;//Fijar rotacion
                StartCoroutine(stunear());
            }
            sitioMoverse = (transform.position + new Vector3(keyX, keyY)) - transform.position;
            sitioMoverse.Normalize();
            myBody.velocity = sitioMoverse * 0 * Time.deltaTime;
        }
        else if(ardiendo)
        {
            // CoArder is stored so recibir1 can stop the burn early. Direction is recomputed every
            // step from recuerdaX/Y, which keep following input, so the burning run can be
            // steered, at 1.5 × velocidad.
            if (!usandoSkill)
            {
                usandoSkill = true;//Fijar rotacion
                CoArder = StartCoroutine(arder());
            }
            sitioMoverse = (transform.position + new Vector3(recuerdaX, recuerdaY)) - transform.position;
            sitioMoverse.Normalize();
            myBody.velocity = sitioMoverse * (velocidad+(velocidad/2)) * Time.deltaTime;
        }
        else if(envainando)
        {   // físicas parado
            sitioMoverse = (transform.position + new Vector3(recuerdaX, recuerdaY)) - transform.position;
            sitioMoverse.Normalize();
            myBody.velocity = sitioMoverse * 0 * Time.deltaTime;
        }
        else if (atacando)
        {   // esto es que si quieres ir al lado contrario de donde ataques, vaya más lento. (Fijar físicas cuando es el primer atq)
            // Attacks push the body toward the remembered facing.
            sitioMoverse = (transform.position + new Vector3(recuerdaX, recuerdaY)) - transform.position;
            sitioMoverse.Normalize();
            //al dar el golpe final empezar a coger velocidad. Cuanto más avanzas / combo... mayor velocidad obtienes
            if (numeroCombo == 3)
            {
                // The third hit lunges at twice walking speed; earlier hits creep forward at half
                // speed.
                myBody.velocity = sitioMoverse * (velocidad * 2) * Time.deltaTime;
            }
            else
            {
                myBody.velocity = sitioMoverse * (velocidad / 2) * Time.deltaTime;
            }

        }






        //colocar espada según la última pulsación si no están pulsados o simplemente no atacando, rodando, etc ni pulsando.
        if (!(atacando || rodando || (keyX == 0 && keyY == 0)))
        {   // si no estan atancado o rodando o simplemente no pulsados, coge la ultima pulsacion
            // Stores the last direction only while a key is held and the player is neither
            // attacking nor rolling, so the facing survives letting go of the stick.
            recuerdaX = keyX;
            recuerdaY = keyY;
        }
    }



    /// <summary>
    /// Shows dust for 0.2 s of collision push, then re-arms the chocando branch.
    /// </summary>
    public IEnumerator chocar()
    {
        polvo.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        chocando = false;
        choca = false;
        polvo.SetActive(false);
    }


    /// <summary>
    /// Lets ordinary methods trigger the hit coroutine; callers set recibiendo and fuerzaFin first
    /// so FixedUpdate applies the knockback.
    /// </summary>
    public void recibir(int danio)
    {
        StartCoroutine(recibir1(danio));     
    }


    /// <summary>
    /// Applies damage, cancels an active burn, spawns blood parented to the player so it follows,
    /// starts the blink, and ends the knockback after 0.3 s.
    /// </summary>
    public IEnumerator recibir1(int danio1)
    {
        polvo.SetActive(true);
        miVida.danioMio(danio1);
        if (CoArder != null) StopCoroutine(CoArder); // si te pega mientras quemas, para el combo

        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        // If the burn was running, its flags are cleared and the cooldown slider is set to 0.1 on
        // whichever skill button holds skill 3.
        if (cdArder)
        {
            ardiendo = false;
            usandoSkill = false;
            if (botonSk0.skill == 3)
            {
                botonSk0.cdSlider.value = 0.1f;
            }
            else if (botonSk1.skill == 3)
            {
                botonSk0.cdSlider2.value = 0.1f;
            }
            else if (botonSk2.skill == 3)
            {
                botonSk0.cdSlider3.value = 0.1f;
            }
            cdArder = false;
        }
        // GameObject.Find returns only the first match, so one object named "creaFuego(Clone)" is
        // removed per hit.
        Destroy(GameObject.Find("creaFuego(Clone)"));
        GameObject sangreClone = Instantiate(prefabSangre, new Vector3(this.transform.position.x, this.transform.position.y + 0.2f, this.transform.position.z - 0.1f), prefabSangre.transform.rotation);
        sangreClone.transform.parent = this.transform;

        // While the blink runs, parpadeando is true, and hazards such as hielo check it and skip
        // damage.
        CoParpadeo = StartCoroutine(parpadeo());
        yield return new WaitForSeconds(0.3f);
        recibe = false;
        recibiendo = false;
        polvo.SetActive(false);
    }


    /// <summary>
    /// Lasts 0.3 s plus 8 cycles of 0.05 s tinted and 0.1 s normal, 1.5 s in all.
    /// </summary>
    public IEnumerator parpadeo()//empieza a parpadear
    {
        parpadeando = true;
        yield return new WaitForSeconds(0.3f);
        int i;
        for (i = 1; i <= 8; i++)
        {
            GetComponent<SpriteRenderer>().color = new Color(1, 0.5f, 0.5f, 1);
            yield return new WaitForSeconds(0.05f);
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            yield return new WaitForSeconds(0.1f);
        }
        parpadeando = false;
    }


    public void PulsaAtaque() //boton de ataque: ataca si esta libre; durante el combo encadena hasta el tercer golpe
    {
        if (muerto || atacando || recibiendo || usandoSkill || rodando || electrificando || envistiendo || stuneando || ardiendo || terminado) return;
        // After a hit, atacar leaves combo true and envainando true for 0.15 s; pressing in that
        // window stops the sheathing so numeroCombo keeps counting. After the third hit the
        // else-if returns, so the next press waits until envainar resets the count.
        if (combo && numeroCombo < 3) { StopCoroutine(CoEnvainar); combo = false; envainando = false; }
        else if (envainando) return;
        atacando = true;
        CoAtacar = StartCoroutine(atacar());
    }

    /// <summary>
    /// Hit boxes are placed 1/8 unit ahead along the facing, e.g. facing (1, 0) spawns at x +
    /// 0.125; ataqueX/Y keep the normalised direction for the sword.
    /// </summary>
    public IEnumerator atacar()
    {
        polvo.SetActive(true);
        numeroCombo += 1;
        sitioAtaque = (transform.position + new Vector3(recuerdaX, recuerdaY)) - transform.position;
        sitioAtaque=sitioAtaque.normalized;
        ataqueX = sitioAtaque.x;
        ataqueY = sitioAtaque.y;
        sitioAtaque = new Vector3(transform.position.x, transform.position.y) + sitioAtaque / 8;
        if (numeroCombo == 3)
        {
            // The finishing hit waits 0.26 s, then recomputes the facing so input changes during
            // the windup are used; the loop body runs once.
            yield return new WaitForSeconds(0.26f);
            int ataques = 0;
            while (ataques < 1)
            {
                sitioAtaque = (transform.position + new Vector3(recuerdaX, recuerdaY)) - transform.position;
                sitioAtaque = sitioAtaque.normalized;
                ataqueX = sitioAtaque.x;
                ataqueY = sitioAtaque.y;
                sitioAtaque = new Vector3(transform.position.x, transform.position.y) + sitioAtaque / 8;
                Instantiate(ataque, sitioAtaque, transform.rotation);
                yield return new WaitForSeconds(0.04f);
                ataques += 1;
            }
        }
        else
        {
            Instantiate(ataque, sitioAtaque, transform.rotation);
            yield return new WaitForSeconds(0.3f);
        }
        polvo.SetActive(false);

        envainando = true;
        combo=true; //antes estaba justo despues de atacando=false. Esto no dejaba que se atacara nunca 2 veces seguidas demasiado rapido. (atacando es false y no da tiempo a que meta la animacion)
        atacando = false;
        CoEnvainar = StartCoroutine(envainar());
    }

    /// <summary>
    /// Leaves a 0.15 s window for the next press before closing the combo and resetting numeroCombo
    /// to 0.
    /// </summary>
    public IEnumerator envainar()
    {
        yield return new WaitForSeconds(0.15f);
        combo = false;
        float comboFloat = numeroCombo;
        comboFloat = (comboFloat - 1) / 10;
        yield return new WaitForSeconds(0.0f);
        envainando = false;
        numeroCombo = 0;
    }

    /// <summary>
    /// Roll lasts 0.55 s, the skill lock lifts 0.65 s later, then estadoSkills[0] adds 2 s at level
    /// 1, 1 s at level 2 and nothing otherwise, e.g. level 1 keeps cdRodar set for 3.2 s.
    /// </summary>
    public IEnumerator rodar()
    {
        cdRodar = true;
        polvo.SetActive(true);
        yield return new WaitForSeconds(0.55f);
        polvo.SetActive(false);
        rodando = false; //Antes de soltar el skill Altera físicas para que devuelva a atacando=true y no pueda atacar en el movimiento raro que hace siempre.
        yield return new WaitForSeconds(0.65f);
        usandoSkill = false;
        if (scriptGuardado.estadoSkills[0] == 1)
        {
            yield return new WaitForSeconds(2f);
        }else if (scriptGuardado.estadoSkills[0] == 2)
        {
            yield return new WaitForSeconds(1f);
        }
        cdRodar = false;
    }
    /// <summary>
    /// invul covers 0.8 s of charge plus 0.55 s of discharge; atacando during the discharge stops
    /// movement and blocks PulsaAtaque, and the cooldown ends 0.65 s after that.
    /// </summary>
    public IEnumerator electrificar()
    {
        cdElectrificar = true;
        invul = true;
        yield return new WaitForSeconds(0.8f);
        atacando = true;
        Instantiate(prefabElectro, transform.position, transform.rotation);
        yield return new WaitForSeconds(0.55f);
        atacando = false;        //Antes de soltar el skill Altera físicas para que devuelva a atacando=true y no pueda atacar en el movimiento raro que hace siempre.
        electrificando = false;
        invul = false;
        yield return new WaitForSeconds(0.65f);
        usandoSkill = false;
        cdElectrificar = false;
    }
    /// <summary>
    /// Stops any blink so the orange tint stays, attaches the fire effect as a child, and holds for
    /// 4, 5 or 6 s by estadoSkills[3]; any other level ends the burn right away.
    /// </summary>
    public IEnumerator arder()
    {
        cdArder = true;
        if (CoParpadeo != null) StopCoroutine(CoParpadeo);
        parpadeando = false;
        GetComponent<SpriteRenderer>().color = new Color(1, 0.5f, 0, 1);
        GameObject tempFuego = Instantiate(prefabFuego, transform.position, transform.rotation);
        tempFuego.transform.SetParent(this.transform);
        if (scriptGuardado.estadoSkills[3] == 1)
        {
            yield return new WaitForSeconds(4.0f);
        }else if (scriptGuardado.estadoSkills[3] == 2)
        {
            yield return new WaitForSeconds(5.0f);
        }
        else if (scriptGuardado.estadoSkills[3] == 3)
        {
            yield return new WaitForSeconds(6.0f);
        }
        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        ardiendo = false;
        usandoSkill = false;
        cdArder = false;
    }

    /// <summary>
    /// Spawns the charge effect as a child so it moves with the body; invul lasts 0.9 s and the
    /// cooldown clears 0.65 s later.
    /// </summary>
    public IEnumerator envestir()
    {
        cdEnvestir = true;
        invul = true;
        sitioAtaque = (transform.position + new Vector3(recuerdaX, recuerdaY)) - transform.position;
        sitioAtaque = sitioAtaque.normalized;
        GameObject envestida = Instantiate(prefabEmbestida, new Vector3(this.transform.position.x, this.transform.position.y + 0.09f, this.transform.position.z - 0.05f ), this.transform.rotation);
        envestida.transform.parent = this.transform;
        yield return new WaitForSeconds(0.9f);
        envistiendo = false;        //Antes de soltar el skill Altera físicas para que devuelva a atacando=true y no pueda atacar en el movimiento raro que hace siempre.
        invul = false;
        yield return new WaitForSeconds(0.65f);
        usandoSkill = false;
        cdEnvestir = false;
    }
    /// <summary>
    /// Drops the stun effect 0.3 units above the player, frees movement after 0.5 s and the skill
    /// lock after another 0.5 s.
    /// </summary>
    public IEnumerator stunear()
    {
        Instantiate(prefabStun, new Vector2(this.transform.position.x, this.transform.position.y + 0.3f), this.transform.rotation);
        yield return new WaitForSeconds(0.5f);
        stuneando = false;
        yield return new WaitForSeconds(0.5f);
        usandoSkill = false;
    }

    /// <summary>
    /// Tints "pieza0" to "pieza3" from saved armour levels: −1 transparent, 0 white, 1 yellow, 2
    /// red; other values leave the colour as it is.
    /// </summary>
    public IEnumerator comprobarArmadura()
    {
        int i;
        for(i=0;i<4;i++)
        {
            yield return new WaitForSeconds(0.01f);
            if(scriptGuardado.armadura[i] == -1)
            {
                GameObject.Find("pieza" + i).GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
            }
            else if (scriptGuardado.armadura[i] == 0)
            {
                GameObject.Find("pieza" + i).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            }
            else if (scriptGuardado.armadura[i] == 1)
            {
                GameObject.Find("pieza" + i).GetComponent<SpriteRenderer>().color = new Color(1, 1, 0, 1);
            }
            else if (scriptGuardado.armadura[i] == 2)
            {
                GameObject.Find("pieza" + i).GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);
            }
        }
    }
    /// <summary>
    /// Thresholds are checked from highest down, so the first one reached wins, e.g. exp 5000 gives
    /// (1, 0.8, 0); below 1000 the sword keeps its colour.
    /// </summary>
    public void comprobarEspada()
    {
        if (scriptGuardado.exp >= 20000)
        {
            arma.GetComponent<SpriteRenderer>().color = new Color(0.8f, 0, 0, 1);
        }
        else if (scriptGuardado.exp >= 10000)
        {
            arma.GetComponent<SpriteRenderer>().color = new Color(0, 0, 1, 1);
        }
        else if (scriptGuardado.exp >= 4000)
        {
            arma.GetComponent<SpriteRenderer>().color = new Color(1, 0.8f, 0, 1);
        }
        else if (scriptGuardado.exp >= 1000)
        {
            arma.GetComponent<SpriteRenderer>().color = new Color(0.8f, 0.8f, 0.8f, 1);
        }
    }


}
