using UnityEngine;

public class iItemsManager : MonoBehaviour
{
   

    public Items[] items;

    // Start is called before the first frame update
    void Start()
    {
        // A missing CharacterSelect key reads 0, so items needs at least one entry.
        items[PlayerPrefs.GetInt("CharacterSelect")].character.SetActive(true);
    }

   
}
