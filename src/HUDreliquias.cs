/*
 * Shows a HUD entry for a relic, copying the sprite and tint of the padre object's SpriteRenderer
 * into a UI Image and then turning on the Canvas and both texts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HUDreliquias : MonoBehaviour
{
    public GameObject padre;
    public Image miImagen;
    public Text uno;
    public Text dos;

    void Start()
    {
    }

    /// <summary>
    /// Must be run with StartCoroutine, and padre must already carry a SpriteRenderer. The closing
    /// wait only delays the end of the coroutine; nothing in this class hides the HUD again.
    /// </summary>
    public IEnumerator aparecer()
    {
        miImagen.sprite = padre.GetComponent<SpriteRenderer>().sprite;
        miImagen.color = padre.GetComponent<SpriteRenderer>().color;
        this.GetComponent<Canvas>().enabled = true;
        uno.enabled = true;
        dos.enabled = true;
        yield return new WaitForSeconds(.1f);
    }
}
