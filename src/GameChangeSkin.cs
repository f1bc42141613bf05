/*
 * Previews character models under Player and saves the choice to PlayerPrefs. CurrentIndex starts
 * as the saved CharacterSelect and then follows ChangeCharacter. ClickSelect saves only an
 * unlocked pick, while FinishSelect saves the pick and marks it unlocked without checking; each
 * then hides this object.
 */
using UnityEngine;

public class GameChangeSkin : MonoBehaviour
{
    public GameObject Player;

    //当前角色序号
    private int CurrentIndex;

    // Start is called before the first frame update
    void Start()
    {
        CurrentIndex = PlayerPrefs.GetInt("CharacterSelect");
    }

    public int GetCurrentIndex()
    {
        return CurrentIndex;
    }

    //切换角色模型
    public void ChangeCharacter(int Index)
    {
        // Assumes the child at CurrentIndex is the one currently shown.
        Player.transform.GetChild(CurrentIndex).gameObject.SetActive(false);
        Player.transform.GetChild(Index).gameObject.SetActive(true);
        CurrentIndex = Index;
    }
    //角色选择按钮  
    public void ClickSelect()
    {
        if (PlayerPrefs.GetInt(CurrentIndex + "CharacterUnlock") == 1)
        {
            //如果解锁则保存选择信息
            PlayerPrefs.SetInt("CharacterSelect", CurrentIndex);
            this.gameObject.SetActive(false);
        }
    }
    //角色解锁
    public void FinishSelect()
    {
        PlayerPrefs.SetInt("CharacterSelect", CurrentIndex);
        PlayerPrefs.SetInt(CurrentIndex + "CharacterUnlock", 1);
        this.gameObject.SetActive(false);
    }

}
