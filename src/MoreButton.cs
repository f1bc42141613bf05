/*
 * Public click handlers, each forwarding straight to one method on the AndroidTool singleton with
 * no checks or state of their own.
 */
using UnityEngine;
using Android_AD;

public class MoreButton : MonoBehaviour
{
    public void ClickMoreButton()
    {
        AndroidTool.single.MoreGame();
    }

    public void ClickKeFuButton()
    {
        AndroidTool.single.KeFu();
    }

    public void ClickYinSiButton()
    {
        AndroidTool.single.YinSiButton();
    }

    public void ClickQuitButton()
    {
        AndroidTool.single.Quit();
    }
}
