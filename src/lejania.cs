using UnityEngine;

public class lejania : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Copies y into z so objects higher on screen sit farther back and draw behind lower ones.
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.y);
    }
}
