/*
 * Smoothly moves the camera toward the object named "guerrero", clamped to a box that depends on
 * the camera's orthographic size. Shake, run as a coroutine, sets the shared shaking flag, which
 * pauses that following until the shake ends.
 */
using UnityEngine;
using System.Collections;

public class smothCamara : MonoBehaviour
{

    public Transform mirarA;
    private float smothSpeed = 0.07f;
    private float duration;
    private float magnitude;
    public bool shaking;
    private Camera cam;


    void Start()
    {

        cam = GameObject.Find("Main Camera").GetComponent<Camera>();
    }
    void LateUpdate()
    {

        // Following is skipped while a shake owns the camera position.
        if (!shaking)
        {
            // At size exactly 1, x is clamped to ±0.9; otherwise x is pinned to 0.
            if (cam.orthographicSize == 1)
            {

                mirarA = GameObject.Find("guerrero").transform;


                Vector2 pos = mirarA.transform.position;

                if (pos.x > 0.9)
                    pos.x = 0.9f;
                else if (pos.x < -0.9)
                    pos.x = -0.9f;

                if (pos.y > 1.7)
                    pos.y = 1.7f;
                else if (pos.y < -1.3)
                    pos.y = -1.3f;

                // Assigning a Vector2 to position sets z to 0, and the Lerp covers 7% of the
                // remaining gap each frame, e.g. from 0 to 1 it moves to 0.07.
                transform.position = Vector2.Lerp(transform.position, pos, smothSpeed);

            }
            else
            {

                mirarA = GameObject.Find("guerrero").transform;


                Vector2 pos = mirarA.transform.position;
                pos.x = 0;
                if (pos.y > 1.25)
                    pos.y = 1.25f;
                else if (pos.y < -0.7)
                    pos.y = -0.7f;

                transform.position = Vector2.Lerp(transform.position, pos, smothSpeed);

            }
        }



    }
    public IEnumerator Shake(float offsetX, float offsetY, float duration, float magnitude)
    {
        shaking = true;
        float elapsed = 0.0f;

        Vector3 originalCamPos = transform.position;
        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;

            float percentComplete = elapsed / duration;
            // During the shake percentComplete stays at or below about 1, so 4p−10 is at most −6,
            // clamps to 0, and damper stays 1; for example, p=0.5 gives −8, which clamps to 0.
            float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 10.0f, 0.0f, 1.0f);

            // Random.value lies in [0,1], so x falls between offsetX and offsetX+2 before it is
            // scaled by magnitude.
            float x = Random.value * 2.0f + offsetX;
            float y = Random.value * 2.0f + offsetY;

            x *= magnitude * damper;
            y *= magnitude * damper;

            // The position is absolute, not an offset from the start; only the original z is kept.
            transform.position = new Vector3(x, y, originalCamPos.z);

            yield return null;
        }

        shaking = false;
    }
}
