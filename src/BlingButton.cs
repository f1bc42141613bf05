using UnityEngine;

public class BlingButton : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        transform.localPosition += new Vector3(4, 0, 0);
        // Moves 4 units a frame, so from x -200 it wraps after 150 frames ((400 + 200) / 4).
        if (transform.localPosition.x >= 400)
        {
            transform.localPosition = new Vector3(-200, 105, 0);
        }
    }
}
