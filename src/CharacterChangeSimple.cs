/*
 * Character button that hides its first child when character Index is unlocked, and on click
 * either switches the shown model under Player or asks AndroidTool for an ad with Unlock as the
 * callback. Unlock state is stored per character under keys like 3CharacterUnlock, and the current
 * pick under CharacterSelect.
 */
using UnityEngine;
using UnityEngine.UI;
using Android_AD;

public class CharacterChangeSimple : MonoBehaviour
{
    //角色序号
    public int Index;
    public Transform Player;
    void OnEnable()
    {
        if (PlayerPrefs.GetInt(Index + "CharacterUnlock") == 1)
        {
            this.transform.GetChild(0).gameObject.SetActive(false);
        }
        // Removing first keeps a single listener however often the object is re-enabled.
        this.transform.GetComponent<Button>().onClick.RemoveListener(ClickButton);
        this.transform.GetComponent<Button>().onClick.AddListener(ClickButton);
    }
    private void ClickButton()
    {
        if (PlayerPrefs.GetInt(Index + "CharacterUnlock") == 1)
        {
            Player.GetChild(PlayerPrefs.GetInt("CharacterSelect")).gameObject.SetActive(false);
            Player.GetChild(Index).gameObject.SetActive(true);
            transform.GetChild(0).gameObject.SetActive(false);
            PlayerPrefs.SetInt("CharacterSelect",Index);
        }
        else
        {
            //广告解锁
            AndroidTool.single.CallAdEvent(AndroidToolEnum.Character, Unlock);
        }

    }
    private void Unlock()
    {
        Player.GetChild(PlayerPrefs.GetInt("CharacterSelect")).gameObject.SetActive(false);
        Player.GetChild(Index).gameObject.SetActive(true);
        transform.GetChild(0).gameObject.SetActive(false);
        PlayerPrefs.SetInt("CharacterSelect", Index);
        PlayerPrefs.SetInt(Index + "CharacterUnlock", 1);
    }
}
