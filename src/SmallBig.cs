/*
 * Grows the scale by 0.01 each physics step, snapping back to 1 once x reaches 1.4.
 */
using UnityEngine;

public class SmallBig : MonoBehaviour
{
    void FixedUpdate()
    {
        transform.localScale += new Vector3(0.01f, 0.01f, 0.01f);
        if (transform.localScale.x >= 1.4f)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
    }
}
