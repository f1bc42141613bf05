using UnityEngine;
using UnityEngine.UI;

public class FakeLoading : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Counts frames, not time: full after 10 frames, and fillAmount stays clamped at 1.
        transform.GetComponent<Image>().fillAmount += 0.1f;
    }
}
