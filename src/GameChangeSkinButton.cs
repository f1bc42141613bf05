/*
 * On enable, hides the first child when character Index is unlocked; nothing here shows it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameChangeSkinButton : MonoBehaviour
{
    public int Index;
    void OnEnable()
    {
        if (PlayerPrefs.GetInt(Index + "CharacterUnlock") == 1)
        {
            this.transform.GetChild(0).gameObject.SetActive(false);
        }
    }

}
