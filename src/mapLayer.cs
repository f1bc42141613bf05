using UnityEngine;

/// <summary>
/// Empty Start and Update, so it has no behaviour of its own.
/// </summary>
public class mapLayer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
