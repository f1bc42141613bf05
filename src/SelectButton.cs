/*
 * When clicked, saves CharacterIndex, which CharaterButton and UnlockButton assign, as the
 * selected character.
 */
using UnityEngine;

public class SelectButton : MonoBehaviour
{
    //人物序号
    public int CharacterIndex;

    public void ClickSelectButton()
    {
        PlayerPrefs.SetInt("CharacterSelect", CharacterIndex);
        //Debug.Log传更改信息
        Debug.Log("Select:" + CharacterIndex);
    }
}
