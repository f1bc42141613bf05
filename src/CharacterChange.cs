/*
 * On start, logs the saved CharacterSelect index and activates the child at that index.
 */
using UnityEngine;

public class CharacterChange : MonoBehaviour
{
    void Start()
    {
        //打印角色选择表
        Debug.Log("isSelect:" + PlayerPrefs.GetInt("CharacterSelect"));
        this.transform.GetChild(PlayerPrefs.GetInt("CharacterSelect")).gameObject.SetActive(true);
    }
}
