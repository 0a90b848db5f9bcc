/*
 * Tower that can sink and rise. Update copies escondido into the Animator each frame. bajar and
 * subir, run as coroutines, show the dust for 1 s and then turn every CircleCollider2D on the
 * object off or on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Torres : MonoBehaviour
{
    public bool escondido;
    private AnimatorStateInfo estado;
    private Animator anim;
    public GameObject polvo;
    void Start()
    {
        anim = this.gameObject.GetComponent<Animator>();
    }
    void Update()
    {
        anim.SetBool("escondido", escondido);
    }

    public IEnumerator bajar()
    {
        polvo.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        // Colliders change only after the 1 s dust, so the tower stays solid while sinking and
        // can't be touched while rising.
        foreach (CircleCollider2D collider in GetComponents<CircleCollider2D>())
        {
            collider.enabled = false;
        }
        polvo.SetActive(false);
    }
    
    public IEnumerator subir()
    {
        polvo.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        foreach (CircleCollider2D collider in GetComponents<CircleCollider2D>())
        {
            collider.enabled = true;
        }
        polvo.SetActive(false);
    }

}
