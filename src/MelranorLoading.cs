using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MelranorLoading : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Invoke looks up the method by name; renaming MelranorLoadScene silently stops the load.
        Invoke("MelranorLoadScene", 3);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void MelranorLoadScene()
    {
        SceneManager.LoadScene("Menu");
    }
}
