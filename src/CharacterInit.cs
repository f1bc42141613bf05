/*
 * Each time it is enabled, activates the child at the saved CharacterSelect index.
 */
using UnityEngine;

public class CharacterInit : MonoBehaviour
{
    void OnEnable()
    {
        this.transform.GetChild(PlayerPrefs.GetInt("CharacterSelect")).gameObject.SetActive(true);

    }
}
