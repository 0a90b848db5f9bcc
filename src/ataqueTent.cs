/*
 * Spawner that places four warning markers in a line through its own position and then removes
 * itself after 0.1 seconds. Start picks either a vertical or a horizontal line at random. Each
 * coroutine instantiates the markers at offsets of ±0.2 and ±0.6, at depth 1.9, using the
 * spawner's rotation.
 */
using UnityEngine;
using System.Collections;

public class ataqueTent : MonoBehaviour
{

    public GameObject PrefabTentaculo;
    public GameObject PrefabAviso;
    int randomTentaculos;

    void Start()
    {
        // With integer arguments Random.Range excludes the upper bound, so this yields 0 or 1,
        // giving each layout an even chance.
        randomTentaculos = Random.Range(0, 2);

        if (randomTentaculos == 0)
        {
            StartCoroutine(spawnear1());
        }
        else
        {
            StartCoroutine(spawnear2());
        }
    }

    IEnumerator spawnear1()
    {
        // Vertical layout: markers at y - 0.6, y - 0.2, y + 0.2 and y + 0.6, with 0.4 between
        // neighbours.
        Instantiate(PrefabAviso, new Vector3(transform.position.x, transform.position.y - 0.2f, 1.9f), transform.rotation);
        Instantiate(PrefabAviso, new Vector3(transform.position.x, transform.position.y + 0.2f, 1.9f), transform.rotation);
        Instantiate(PrefabAviso, new Vector3(transform.position.x, transform.position.y + 0.6f, 1.9f), transform.rotation);
        Instantiate(PrefabAviso, new Vector3(transform.position.x, transform.position.y - 0.6f, 1.9f), transform.rotation);
        yield return new WaitForSeconds(0.1f);
        Destroy(this.gameObject);
    }

    IEnumerator spawnear2()
    {
        // Horizontal layout: the same four offsets applied along x instead of y.
        Instantiate(PrefabAviso, new Vector3(transform.position.x - 0.2f, transform.position.y, 1.9f), transform.rotation);
        Instantiate(PrefabAviso, new Vector3(transform.position.x + 0.2f, transform.position.y, 1.9f), transform.rotation);
        Instantiate(PrefabAviso, new Vector3(transform.position.x + 0.6f, transform.position.y, 1.9f), transform.rotation);
        Instantiate(PrefabAviso, new Vector3(transform.position.x - 0.6f, transform.position.y, 1.9f), transform.rotation);
        yield return new WaitForSeconds(0.1f);
        Destroy(this.gameObject);
    }
}
