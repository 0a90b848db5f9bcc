/*
 * Drives a butterfly boss. Each frame Update reads a set of boolean state flags and either chases
 * the object named "guerrero", holds still, charges, or flies to a random point; coroutines set
 * and clear those flags on timers. When every action flag is clear and the boss is within 0.05
 * units of the player, it picks one of three attacks at random (peck, summoned lances or ground
 * spikes) and counts each one. Once three have been counted, the next idle frame sends it away to
 * rest. Other coroutines bob the "alas" and "BossMariposa" objects, and recibir applies damage
 * through the enemyVida component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class PersigueMari : MonoBehaviour
{
    /// <summary>
    /// Scale for the velocity Update sets; each branch overwrites it (60 chasing, 20 aiming or
    /// attacking, 80 flying away, 100 charging, 0 when hit or dead).
    /// </summary>
    private float velocidad = 25f;
    private GameObject pj;
    private Vector3 puntoInicio;
    public Vector3 puntoFin;
    public Vector3 direccion;
    public Vector3 direccionNorm;
    public Vector3 recuerdaDirec;
    public Vector3 recuerdaDirec2;
    public Rigidbody2D body;
    public GameObject prefabPicotazo;
    public GameObject prefabAgujero;
    public GameObject prefabLanza;
    public GameObject prefabPinchos;
    public GameObject prefabEscudo;
    public GameObject prefabEscudo2;
    public GameObject prefabSangre;
    public GameObject prefabCruz;
    public GameObject prefabEquis;
    /// <summary>
    /// Action flags: Update starts a new action only on a frame where every one of these except
    /// recibe, choca, parpadeando and alasQuietas is false.
    /// </summary>
    public bool atacando;
    public bool apuntando;
    public bool envainando;
    public bool envistiendo;
    public bool recibiendo;
    public bool recibe;
    public bool invocando;
    public bool volando;
    public bool plantando;
    public bool chocando;
    public bool choca;
    public bool parado;
    public bool parpadeando;
    public bool descansando;
    public bool alasQuietas;
    /// <summary>
    /// Distance from the player below which an idle boss starts an attack; at 0.05 the chase must
    /// nearly reach the player's position first.
    /// </summary>
    private float rango;
    public Vector3 temp;
    public Vector3 sitioAtaque;
    private Vector3 fuerzaInicio;
    public Vector3 fuerzaFin;
    private Vector3 fuerza;
    public enemyVida vida;
    public int direcRandom;
    public int ataque2;
    public int ataque3;
    /// <summary>
    /// Attacks started since the last flight away; Update sends the boss off when this reaches 3
    /// and resets it to 0.
    /// </summary>
    public int numeroAtaques;
    public ParticleSystem semillas;
    private movimiento scripPJ;
    private smothCamara camaraRig;
    /// <summary>
    /// Handles kept so Update and the coroutines can stop them. CoApuntar holds whichever action
    /// coroutine was started last (aim, summon, plant, fly away or rest). CoEscapar holds the
    /// current link of the self-restarting meneo bob.
    /// </summary>
    private Coroutine CoAtacar;
    private Coroutine CoApuntar;
    private Coroutine CoParar;
    private Coroutine CoEscapar;
    private GameObject alas;
    private GameObject mariposa;
	public bancoSonidos bancoS;

//INICIO y UPDATE--------------------------------

    void Awake()
    {
		bancoS = (bancoSonidos)GameObject.Find("BancoSonidos").GetComponent(typeof(bancoSonidos));
        camaraRig = (smothCamara)GameObject.Find("cameraRig").GetComponent(typeof(smothCamara));
        // The entrance descent also begins the first aim-and-peck attack.
        StartCoroutine(apareciendo());
        rango = 0.05f;
        pj = GameObject.Find("guerrero");
        scripPJ = (movimiento) pj.GetComponent(typeof(movimiento));
        body = GetComponent<Rigidbody2D>();
        // Starts tagged "invisible" on layer 17. descansar switches to "enemigos"/layer 13 only
        // while resting, and expandir sets layer 11 during a peck; envainar and descansar restore
        // layer 17.
        this.gameObject.tag = "invisible";
        this.gameObject.layer = 17;
        alas = GameObject.Find("alas");
        mariposa = GameObject.Find("BossMariposa");
        // Starts the idle bob; the handle lets apuntar and VolarLejos stop it before an attack or
        // rest.
        CoEscapar = StartCoroutine(meneo());
    }

    void Start() 
    {
    }

    void Update() 
    {
        // On death every tracked coroutine is stopped and the collider disabled. Velocity ends at
        // zero because velocidad is 0 and the direction is scaled by it.
        if (vida.muerto == true) 
		{
			if(CoAtacar != null)
                StopCoroutine(CoAtacar);
            if(CoApuntar != null)
                StopCoroutine(CoApuntar);
            if(CoEscapar != null)
                StopCoroutine(CoEscapar);
            envistiendo = false;
            this.gameObject.GetComponent<Collider2D>().enabled = false;
            velocidad = 0;
            puntoInicio = this.transform.position;
            puntoFin = pj.transform.position;
            direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
            body.velocity = direccion;
        }  
        else 
        {
            temp = this.transform.position - pj.transform.position;
            // Idle: no action flag is set, so the boss either starts a new action or keeps
            // chasing.
            if (atacando == false && recibiendo == false && chocando == false && parado == false && envainando == false && apuntando == false && envistiendo == false && invocando == false && plantando == false && volando == false && descansando == false)
            {
                // With three attacks counted, this frame starts the fly-away instead of testing
                // range; e.g. after peck, summon and plant, the next idle frame lands here.
                if(numeroAtaques == 3)
                {
                    volando = true;
                    numeroAtaques = 0;
                    CoApuntar = StartCoroutine(VolarLejos());
                }
                else
                {
                    if (temp.magnitude < rango)
                    {
                        // Integer Random.Range excludes the upper bound, so this yields 0, 1 or 2,
                        // one per attack, with equal chance.
                        int random = UnityEngine.Random.Range (0, 3);
                        if (random == 0)
                        {
                            apuntando = true;
                            numeroAtaques += 1;
                            CoApuntar = StartCoroutine(apuntar());
                        }
                        else if (random == 1)
                        {
                            invocando = true;
                            numeroAtaques += 1;
                            CoApuntar = StartCoroutine(invocar());
                        }
                        else if (random == 2)
                        {
                            plantando = true;
                            numeroAtaques += 1;
                            CoApuntar = StartCoroutine(plantar());
                        }

                    }

                    else if (parpadeando == false)
                    {
                        puntoInicio = this.transform.position;
                        puntoFin = pj.transform.position;
                        velocidad = 60f;
                        // Velocity is multiplied by Time.deltaTime, so its size follows frame
                        // time: at 60 fps, 60 × 0.0167 ≈ 1 unit per second toward the player.
                        direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
                        body.velocity = direccion;
                    }                    
                }
                // atacar copies this direction into recuerdaDirec when a peck starts.
                direccionNorm = (puntoFin - puntoInicio).normalized;
            }
            else if (recibiendo == true)
            {
                if(recibe == false)
                    recibe = true;
                velocidad = 0;
                fuerza = (fuerzaInicio - fuerzaFin).normalized * velocidad * Time.deltaTime;
				body.velocity = fuerza;
            }
            else if (atacando == true && recibiendo == false && parado == false && envainando == false) 
            {  
                // Velocity is multiplied by 0, so the boss stays put. puntoInicio is not
                // refreshed, so direccionNorm runs from the last chase or aim position to the
                // player.
                velocidad = 20f;
                puntoFin = pj.transform.position;
                direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
                body.velocity = direccion*0f;
                direccionNorm = (puntoFin - puntoInicio).normalized;
            }
            else if (parado == true || envainando == true)
			{
				puntoInicio = this.transform.position;
                puntoFin = pj.transform.position;
                direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
                body.velocity = direccion*0f;
                direccionNorm = (puntoFin - puntoInicio).normalized;
			}
			else if (apuntando == true)
			{
                velocidad = 20f;
				puntoInicio = this.transform.position;
                puntoFin = pj.transform.position;
                direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
                body.velocity = direccion*0f;
                direccion = (puntoFin - puntoInicio).normalized;
                direccionNorm = (puntoFin - puntoInicio).normalized;
			}
			else if (envistiendo == true)
            {
                // Charging moves along the stored direccion at 100 × deltaTime, without re-aiming
                // each frame.
                velocidad = 100f;
                body.velocity = direccion.normalized * velocidad * Time.deltaTime;
            }
            else if (invocando == true || plantando == true || descansando == true)
            {
                direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
                body.velocity = direccion*0f;
                direccionNorm = (puntoFin - puntoInicio).normalized;
            }
            else if (volando == true)
            {
                velocidad = 80f;
                puntoInicio = this.transform.position;
                direccion = (puntoFin - puntoInicio).normalized * velocidad * Time.deltaTime;
                body.velocity = direccion;
                direccionNorm = (puntoFin - puntoInicio).normalized;
            }
        }
    }
//INICIO y UPDATE--------------------------------

//METODOS PUBLICOS--------------------------------

    public void recibir(int danioEnemi)
    {
        // Entry point for damage from other scripts; it runs as a coroutine so the blood effect
        // can be removed after a delay.
        StartCoroutine(recibir2(danioEnemi));
    }
    public IEnumerator recibir2(int danioEnemi2)
    {
        StartCoroutine(parpadeo());
        // Update's recibiendo branch turns these two positions into a push direction, scaled by
        // velocidad, which that branch sets to 0.
        fuerzaInicio = transform.position;
        fuerzaFin = pj.transform.position; 
        vida.danioEnemigo(danioEnemi2);          
        // Blood is spawned 0.2 higher and 0.1 lower in z, parented so it follows the boss, and
        // destroyed 0.15 s later.
        GameObject sangreClone = Instantiate(prefabSangre, new Vector3(transform.position.x, transform.position.y + 0.2f, transform.position.z -0.1f), prefabSangre.transform.rotation);
        sangreClone.transform.parent = transform;
        alasQuietas = false;
        yield return new WaitForSeconds(0.15f);
        Destroy(sangreClone);
        recibiendo = false;
        recibe = false;
    }
    /// <summary>
    /// Rest: after 0.5 s the boss takes the "enemigos" tag and layer 13 for 4 s, then returns to
    /// "invisible"/layer 17 and raises the wings, which restarts the bob.
    /// </summary>
    IEnumerator descansar()
    {
        alasQuietas = true;
        yield return new WaitForSeconds(0.5f);
        descansando = true;
        this.gameObject.tag = "enemigos";
        this.gameObject.layer = 13;
        yield return new WaitForSeconds(4f);
        this.gameObject.tag = "invisible";
        this.gameObject.layer = 17;
        alasQuietas = false;
        descansando = false;
        StartCoroutine(meneoArriba());
    }
    /// <summary>
    /// Aim: 0.1 s in, a shield prefab is spawned as a child 1.9 further along z. 0.5 s later
    /// apuntando hands over to atacando, the bob is stopped, and the peck and lowering start.
    /// </summary>
    IEnumerator apuntar()
    {

        yield return new WaitForSeconds(0.1f);
        GameObject Clone6 = Instantiate(prefabEscudo2, new Vector3(transform.position.x, transform.position.y, transform.position.z + 1.9f), transform.rotation);
        Clone6.transform.parent = transform;
        yield return new WaitForSeconds(0.5f); 
        atacando = true;
        apuntando = false;
        if(CoEscapar != null)
            StopCoroutine(CoEscapar);
        CoAtacar = StartCoroutine(atacar());
        StartCoroutine(meneoAbajo());
    }
    /// <summary>
    /// While within 1.5 units of the player, the boss picks a new target every 2 s. Once at least
    /// 1.5 away, it rests; if it is already that far after 0.1 s, no target is drawn.
    /// </summary>
    IEnumerator VolarLejos()
    {
        yield return new WaitForSeconds(0.1f);
        temp = this.transform.position - pj.transform.position;
        while (temp.magnitude < 1.5)
        {
            // The integer overload gives whole numbers from -10 to 9, as world coordinates, not
            // offsets from the player.
            float randomdireccionX = UnityEngine.Random.Range(-10, 10);
            float randomdireccionY = UnityEngine.Random.Range(-10, 10);
            puntoFin = new Vector3(randomdireccionX, randomdireccionY, transform.position.z);
            yield return new WaitForSeconds(2.0f);
            temp = this.transform.position - pj.transform.position;
        }
        // Set here because descansar only sets it 0.5 s later; without this, clearing volando
        // would let Update start an attack at once.
        descansando = true;
        if(CoEscapar != null)
            StopCoroutine(CoEscapar);
        StartCoroutine(meneoAbajo());
        CoApuntar = StartCoroutine(descansar());
        volando = false;
    }

    /// <summary>
    /// Peck: keeps the aim direction in recuerdaDirec, then after 0.1 s leaves a hole prefab 2.1
    /// further along z and grows the collider through expandir.
    /// </summary>
    IEnumerator atacar()
    {
        recuerdaDirec = direccionNorm;
        yield return new WaitForSeconds(0.1f); 
        alasQuietas = true;
        
        Instantiate(prefabAgujero, new Vector3(transform.position.x, transform.position.y, transform.position.z + 2.1f), transform.rotation);
        StartCoroutine(expandir());
        // The peck prefab appears only if no hit, collision or sheathe is under way. Otherwise
        // atacando clears at once, but envainar still runs, so the wings and layer are restored
        // either way.
        if(recibe == false && choca == false && envainando == false)
        {
            GameObject Clone3 = Instantiate(prefabPicotazo, transform.position, transform.rotation);
            Clone3.transform.parent = transform;
            yield return new WaitForSeconds(0.56f);
            // envainar starts 0.66 s after the peck began, after expandir (0.1–0.4 s) has already
            // reset the radius.
            StartCoroutine(envainar());
        }
        else
        {
            atacando = false;
            StartCoroutine(envainar());
        }
    }
    /// <summary>
    /// Summon: after a 0.5 s warning, two waves of four lances 0.7 s apart surround the player's
    /// current position. One wave is on the diagonals (±1.4, about 1.98 away), the other on the
    /// axes (2 away); the roll only decides which comes first. invocando clears 3.7 s after the
    /// start.
    /// </summary>
    IEnumerator invocar()
    {
		bancoS.PlaySonidoBoss(16);//sonido aviso ataque mariposa invocacion
        int randomAtaque = UnityEngine.Random.Range (0, 2);
        yield return new WaitForSeconds(0.5f); 
        if (randomAtaque == 0)
        {
            Instantiate(prefabLanza, new Vector2(pj.transform.position.x - 1.4f, pj.transform.position.y - 1.4f), transform.rotation);
            Instantiate(prefabLanza, new Vector2(pj.transform.position.x + 1.4f, pj.transform.position.y + 1.4f), transform.rotation);
            Instantiate(prefabLanza, new Vector2(pj.transform.position.x - 1.4f, pj.transform.position.y + 1.4f), transform.rotation);
            Instantiate(prefabLanza, new Vector2(pj.transform.position.x + 1.4f, pj.transform.position.y - 1.4f), transform.rotation);
            yield return new WaitForSeconds(0.7f); 
            Instantiate(prefabLanza, new Vector2(pj.transform.position.x, pj.transform.position.y + 2), transform.rotation);
            Instantiate(prefabLanza, new Vector2(pj.transform.position.x , pj.transform.position.y - 2), transform.rotation);
            Instantiate(prefabLanza, new Vector2(pj.transform.position.x + 2 , pj.transform.position.y ), transform.rotation);
            Instantiate(prefabLanza, new Vector2(pj.transform.position.x - 2 , pj.transform.position.y ), transform.rotation);
        }
        else
        {
            Instantiate(prefabLanza, new Vector2(pj.transform.position.x, pj.transform.position.y + 2), transform.rotation);
            Instantiate(prefabLanza, new Vector2(pj.transform.position.x , pj.transform.position.y - 2), transform.rotation);
            Instantiate(prefabLanza, new Vector2(pj.transform.position.x + 2 , pj.transform.position.y ), transform.rotation);
            Instantiate(prefabLanza, new Vector2(pj.transform.position.x - 2 , pj.transform.position.y ), transform.rotation);
            yield return new WaitForSeconds(0.7f); 
            Instantiate(prefabLanza, new Vector2(pj.transform.position.x - 1.4f, pj.transform.position.y - 1.4f), transform.rotation);
            Instantiate(prefabLanza, new Vector2(pj.transform.position.x + 1.4f, pj.transform.position.y + 1.4f), transform.rotation);
            Instantiate(prefabLanza, new Vector2(pj.transform.position.x - 1.4f, pj.transform.position.y + 1.4f), transform.rotation);
            Instantiate(prefabLanza, new Vector2(pj.transform.position.x + 1.4f, pj.transform.position.y - 1.4f), transform.rotation);
        }
        yield return new WaitForSeconds(2.5f);
        invocando = false;
    }
    /// <summary>
    /// Ground spikes: three spikes appear one after another. Each one's collider is enabled 0.7 s
    /// after it spawns, and its offset is raised by 0.01 a further 0.1 s later.
    /// </summary>
    IEnumerator plantar()
    {
        semillas.Play();
        yield return new WaitForSeconds(0.9f);
        semillas.Play();
        yield return new WaitForSeconds(0.1f);
        Vector3 tempVector1;
        // Read again at each spawn, so every spike targets where the player is then; e.g.
        // sitioMoverse (4, 0, 0) with the player at (1, 1, 0) gives (2, 1, 0).
        tempVector1 = (scripPJ.sitioMoverse/4.0f);
        tempVector1 += pj.transform.position;
		bancoS.PlaySonidoBoss(17);//BusqueSonido: SonidoBossesMari ataque pinchos tierra
        GameObject PlantaTemp0 = Instantiate(prefabPinchos, tempVector1, Quaternion.identity) as GameObject;
        yield return new WaitForSeconds(0.7f);
        PlantaTemp0.GetComponent<CircleCollider2D>().enabled = true;
        yield return new WaitForSeconds(0.1f);
        PlantaTemp0.GetComponent<CircleCollider2D>().offset = new Vector2(PlantaTemp0.GetComponent<CircleCollider2D>().offset.x, PlantaTemp0.GetComponent<CircleCollider2D>().offset.y + 0.01f);
        semillas.Play();
        yield return new WaitForSeconds(0.1f);
        yield return new WaitForSeconds(0.1f);
        tempVector1 = (scripPJ.sitioMoverse/4.0f);
        tempVector1 += pj.transform.position;
		bancoS.PlaySonidoBoss(17);//BusqueSonido: SonidoBossesMari ataque pinchos tierra
        PlantaTemp0 = Instantiate(prefabPinchos, tempVector1, Quaternion.identity) as GameObject;
        yield return new WaitForSeconds(0.7f);
        PlantaTemp0.GetComponent<CircleCollider2D>().enabled = true;
        yield return new WaitForSeconds(0.1f);
        PlantaTemp0.GetComponent<CircleCollider2D>().offset = new Vector2(PlantaTemp0.GetComponent<CircleCollider2D>().offset.x, PlantaTemp0.GetComponent<CircleCollider2D>().offset.y + 0.01f);
        yield return new WaitForSeconds(0.1f);
        tempVector1 = (scripPJ.sitioMoverse/4.0f);
        tempVector1 += pj.transform.position;
		bancoS.PlaySonidoBoss(17);//BusqueSonido: SonidoBossesMari ataque pinchos tierra
        PlantaTemp0 = Instantiate(prefabPinchos, tempVector1, Quaternion.identity) as GameObject;
        yield return new WaitForSeconds(0.7f);
        PlantaTemp0.GetComponent<CircleCollider2D>().enabled = true;
        yield return new WaitForSeconds(0.1f);
        PlantaTemp0.GetComponent<CircleCollider2D>().offset = new Vector2(PlantaTemp0.GetComponent<CircleCollider2D>().offset.x, PlantaTemp0.GetComponent<CircleCollider2D>().offset.y + 0.01f);
        yield return new WaitForSeconds(0.1f);
        // Cleared about 3.8 s after the start, letting Update choose again.
        plantando = false;
    }
    /// <summary>
    /// Grows the radius by 0.05 six times, 0.05 s apart (e.g. 0.1 → 0.4 over 0.3 s), on layer 11.
    /// It then sets 0.1 rather than subtracting, so the end radius is 0.1 whatever it started at.
    /// </summary>
    IEnumerator expandir()
    {
        for(int ct = 0; ct < 6; ct ++)
        {
            this.gameObject.layer = 11;
            this.gameObject.GetComponent<CircleCollider2D>().radius += 0.05f;
            yield return new WaitForSeconds(0.05f);
        }
        this.gameObject.GetComponent<CircleCollider2D>().radius = 0.1f;
    }
    /// <summary>
    /// Sheathe: envainando holds the boss still for 0.5 s. Then the wings move again and rise, the
    /// layer returns to 17, atacando clears, and puntoFin is reset to the player.
    /// </summary>
    IEnumerator envainar()
    {
        envainando = true;
        yield return new WaitForSeconds(0.5f);
        alasQuietas = false;
        StartCoroutine(meneoArriba());
        this.gameObject.layer = 17;
        atacando = false;
        envainando = false;
        puntoFin = pj.transform.position;
    }
    /// <summary>
    /// Holds parado for 0.5 s, then clears choca and recibe; the wing lift starts only while the
    /// boss is alive.
    /// </summary>
    IEnumerator parar()
    {
        if(vida.muerto == false)
            StartCoroutine(meneoArriba());
        this.parado = true;
        yield return new WaitForSeconds(0.5f);
        choca = false;
        recibe = false;
        this.parado = false;
    }
    /// <summary>
    /// Single pass: only when this object is named "BossMari(Clone)" is the BossMariposa sprite
    /// tinted (1, 0.5, 0.5) for 0.1 s, then white for 0.05 s. Under any other name the flag clears
    /// at once.
    /// </summary>
    IEnumerator parpadeo()
    {
        parpadeando = true;
        for(int ct = 0; ct < 1; ct ++)
        {
            if (this.name == "BossMari(Clone)")
            {
                mariposa.GetComponent<SpriteRenderer>().color = new Color(1f, 0.5f, 0.5f, 1f);
            yield return new WaitForSeconds(0.1f);
                mariposa.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            yield return new WaitForSeconds(0.05f);
            }
        }
        parpadeando = false;
    }
    /// <summary>
    /// Entrance: moves down 0.1 twenty times, 0.02 s apart (2 units over about 0.4 s). It then
    /// starts the first aim, and 0.8 s later shakes the camera and allows chasing.
    /// </summary>
    IEnumerator apareciendo()
    {
        parpadeando = true;
        for(int ct = 0; ct < 20; ct ++)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - 0.1f, transform.position.z);
            yield return new WaitForSeconds(0.02f);
        }
        apuntando = true;
        CoApuntar = StartCoroutine(apuntar());
        yield return new WaitForSeconds(0.8f);
        StartCoroutine(camaraRig.Shake(-1f, 20f, 1f, 0.05f)); 
        parpadeando = false;
    }
    /// <summary>
    /// Idle bob: moves wings and body down 0.01, then up 0.01, 0.2 s apart, then starts a fresh
    /// copy and stores its handle so StopCoroutine(CoEscapar) halts the live link. If an attack or
    /// rest is under way it ends without restarting; meneoArriba starts it again.
    /// </summary>
    IEnumerator meneo()
    {
        if(atacando == false && descansando == false)
        {
            alas.transform.position = new Vector3(alas.transform.position.x, alas.transform.position.y - 0.01f, alas.transform.position.z);
            mariposa.transform.position = new Vector3(mariposa.transform.position.x, mariposa.transform.position.y - 0.01f, mariposa.transform.position.z);
            yield return new WaitForSeconds(0.2f);
            alas.transform.position = new Vector3(alas.transform.position.x, alas.transform.position.y + 0.01f, alas.transform.position.z);
            mariposa.transform.position = new Vector3(mariposa.transform.position.x, mariposa.transform.position.y + 0.01f, mariposa.transform.position.z);
            yield return new WaitForSeconds(0.2f);
            CoEscapar = StartCoroutine(meneo());
        }
    }
    /// <summary>
    /// Lowers wings and body 0.1 six times (0.6 in total) over 0.15 s, then snaps them to the boss:
    /// wings 0.15 above, body level with it.
    /// </summary>
    IEnumerator meneoAbajo()
    {
        for(int ct = 0; ct < 6; ct ++)
        {
            alas.transform.position = new Vector3(alas.transform.position.x, alas.transform.position.y - 0.1f, alas.transform.position.z);
            mariposa.transform.position = new Vector3(mariposa.transform.position.x, mariposa.transform.position.y - 0.1f, mariposa.transform.position.z);
            yield return new WaitForSeconds(0.025f);
        }
        alas.transform.position = new Vector3(transform.position.x, transform.position.y + 0.15f, alas.transform.position.z);
        mariposa.transform.position = new Vector3(transform.position.x, transform.position.y, mariposa.transform.position.z);
    }
    /// <summary>
    /// Raises wings and body 0.05 twelve times (0.6 in total) over 0.3 s, snaps them to 0.75 and
    /// 0.6 above the boss, and restarts the idle bob.
    /// </summary>
    IEnumerator meneoArriba()
    {
        for(int ct = 0; ct < 12; ct ++)
        {
            alas.transform.position = new Vector3(alas.transform.position.x, alas.transform.position.y + 0.05f, alas.transform.position.z);
            mariposa.transform.position = new Vector3(mariposa.transform.position.x, mariposa.transform.position.y + 0.05f, mariposa.transform.position.z);
            yield return new WaitForSeconds(0.025f);
        }
        alas.transform.position = new Vector3(transform.position.x, transform.position.y + 0.75f, alas.transform.position.z);
        mariposa.transform.position = new Vector3(transform.position.x, transform.position.y + 0.6f, mariposa.transform.position.z);
        CoEscapar = StartCoroutine(meneo());
    }
}
