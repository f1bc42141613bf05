/*
 * Fills the reward panel: the sprite is loaded from Resources at chara/ plus the given name, and
 * the given text becomes the caption.
 */
using UnityEngine;
using UnityEngine.UI;
public class RewardManager : MonoBehaviour
{

    public Image image;
    public Text text;


    public void SetPurshase(string purshaseimage,string purshasetext)
    {
       Sprite raw = Resources.Load<Sprite>("chara/"+ purshaseimage);
        image.sprite = raw;
        text.text = purshasetext;
        Debug.Log(purshasetext);
    }
}
