/*
 * State machine for the goblin boss: exactly one of its state behaviours is enabled at a time.
 * Update mirrors the pursuit and summoning flags, and vida.muerto, into Animator parameters every
 * frame. invocar resets pursuit, starts the summoning coroutine and switches to the summoning
 * state. When Invoca raises terminado, Update switches back to pursuit and clears the flags that
 * ended the phase.
 */
using UnityEngine;

public class maquinaGobBoss : MonoBehaviour
{
    private AnimatorStateInfo estado;
    private Animator anim;
    private MonoBehaviour estadoActual;   //A este lo podemos llamar "estado-actual" o "currentState"
   
    public MonoBehaviour estadoInicial;
    public PersigueBossGob estadoPersecucion;
    public Invoca estadoInvocacion;
   
    
    void Start()
    {
        anim = this.gameObject.GetComponent<Animator>();
       
        //obtengo ref. de Persigue, POO: gameObject.GetComponent<Tipo>() (Obtengo una referencia al componente tipo)
        estadoPersecucion = this.GetComponent(typeof(PersigueBossGob)) as PersigueBossGob;
        estadoInvocacion = this.GetComponent(typeof(Invoca)) as Invoca;
       


        // estadoInicial must be assigned, since ActivarEstado enables whatever it is given.
        ActivarEstado(estadoInicial);
    }

   private Vector2 temp;


    void Update()
    {
        // Actual velocity drives the walk blend, while recuerdaDirec, the last facing, drives the
        // idle or attack facing.
        temp = estadoPersecucion.body.velocity.normalized;
        anim.SetFloat("VelX", temp.x);
        anim.SetFloat("VelY", temp.y);
        


        temp = estadoPersecucion.recuerdaDirec.normalized;
        anim.SetFloat("VelXrec", temp.x);
        anim.SetFloat("VelYrec", temp.y);


        anim.SetBool("ataca", estadoPersecucion.atacando);
        anim.SetBool("envainando", estadoPersecucion.envainando);
        anim.SetBool("muere", vida.muerto);
        anim.SetBool("invocando", estadoInvocacion.invocando);
        anim.SetBool("terminando", estadoInvocacion.terminando);

        anim.SetBool("recibe", estadoPersecucion.recibiendo);
        anim.SetBool("envistiendo", estadoPersecucion.envistiendo);
        anim.SetBool("apuntando", estadoPersecucion.apuntando);
        anim.SetBool("quieto", estadoPersecucion.quieto);

        if (estadoActual == estadoInvocacion)
        {
            if (estadoInvocacion.terminado)
            {
                ActivarEstado(estadoPersecucion);
                // Both flags are cleared so the next summon can finish again and Invoca.Update can
                // detect a new end.
                estadoInvocacion.terminado = false;
                estadoInvocacion.terminando = false;
            }
        }
    }

    /// <summary>
    /// Disables the previous state and enables the new one; the first call from Start has no
    /// previous state.
    /// </summary>
    public void ActivarEstado(MonoBehaviour nuevoEstado)
    {
        if(estadoActual != null)
        {
            estadoActual.enabled = false; //Desactivo
        }

        estadoActual = nuevoEstado; //A este le pongo nuevoEstado en el de arriba
        estadoActual.enabled = true; //Activo el script ("estado")
    }

    public void invocar()
    {
        // Stopping the pursuit coroutines first keeps an attack or charge in progress from
        // changing flags after the switch.
        estadoPersecucion.StopAllCoroutines();
        estadoPersecucion.atacando = false;
        estadoPersecucion.apuntando = false;
        estadoPersecucion.envainando = false;
        estadoPersecucion.envistiendo = false;
        estadoPersecucion.esperando = false;
        estadoPersecucion.pensando = false;
        estadoPersecucion.recibe = false;
        estadoPersecucion.recibiendo = false;
        estadoPersecucion.parado = false;
        estadoPersecucion.parpadeando = false;
        estadoPersecucion.gnomeando = false;
        // The summoning coroutine runs on this behaviour, so it continues regardless of which
        // state is enabled.
        StartCoroutine(estadoInvocacion.invocar());
        ActivarEstado(estadoInvocacion);
    }
    public enemyVida vida;
}
