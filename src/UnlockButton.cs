/*
 * When clicked, asks AndroidTool for an ad with UnlockCharacter as the callback. That callback
 * shows SelectButton for CharacterIndex, saves the character as both selected and unlocked, then
 * hides this button.
 */
using UnityEngine;
using Android_AD;

public class UnlockButton : MonoBehaviour
{
    public int CharacterIndex;
    //解锁按钮显示选择按钮
    public GameObject SelectButton;
    public void ClickUnlockButton()
    {
        //广告解锁
        AndroidTool.single.CallAdEvent(AndroidToolEnum.Character, UnlockCharacter);
    }

    private void UnlockCharacter()
    {
        //激活按钮
        SelectButton.SetActive(true);
        SelectButton.GetComponent<SelectButton>().CharacterIndex = CharacterIndex;
        //保存解锁信息
        PlayerPrefs.SetInt("CharacterSelect", CharacterIndex);
        PlayerPrefs.SetInt(CharacterIndex + "CharacterUnlock", 1);
        //关闭自身
        this.gameObject.SetActive(false);
    }
}
