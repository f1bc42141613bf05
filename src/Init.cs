using UnityEngine;

public class Init : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // On every start, character 0 is unlocked and hard mode reset to 0.
        PlayerPrefs.SetInt("0CharacterUnlock",1);
        PlayerPrefs.SetInt("HardMode", 0);
    }
}
