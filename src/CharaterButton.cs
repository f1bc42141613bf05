/*
 * Shop entry that, on click, shows only this character among the first 13 children of Characters,
 * then shows either the select or the unlock button and passes it Index. The click listener is
 * added once, in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharaterButton : MonoBehaviour
{
    //商店中角色序号
    public int Index;

    public GameObject SelectButton;
    public GameObject UnlockButton;

    public Transform Characters;

    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(ClickCharacter);
    }

    //点击角色显示人物和选择按钮或显示人物和解锁按钮
    private void ClickCharacter()
    {
        //人物切换
        for (int i = 0; i < 13; i++)
        {
            // The loop covers indices 0 to 12, so Characters needs at least 13 children.
            if (i == Index)
            {
                Characters.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                Characters.GetChild(i).gameObject.SetActive(false);
            }
        }

        //是否解锁
        if (PlayerPrefs.GetInt(Index + "CharacterUnlock") == 1)
        {
            //解锁显示选择按钮
            SelectButton.SetActive(true);
            // SelectButton saves whatever index it last received here.
            SelectButton.GetComponent<SelectButton>().CharacterIndex = Index;
            UnlockButton.SetActive(false);
        }
        else
        {
            //未解锁显示广告按钮
            UnlockButton.SetActive(true);
            UnlockButton.GetComponent<UnlockButton>().CharacterIndex = Index;
            SelectButton.SetActive(false);
        }

    }
}
