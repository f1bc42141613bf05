/*
 * Click handler that logs, then calls InsertFunc on the AndroidTool singleton.
 */
using Android_AD;
using UnityEngine;

public class ClickButtonAD : MonoBehaviour
{
    public void ClickButton()
    {
        Debug.Log("按下按钮时插屏广告");
        AndroidTool.single.InsertFunc();
    }
}
