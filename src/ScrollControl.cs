/*
 * Jumps the attached Scrollbar to either end: Add sets value 1, Minus sets 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollControl : MonoBehaviour
{
    public void Add()
    {
        transform.GetComponent<Scrollbar>().value = 1;
    }
    public void Minus()
    {
        transform.GetComponent<Scrollbar>().value = 0.0f;
    }
}
