/*
 * Calls InsertFunc on the AndroidTool singleton every time this object is enabled.
 */
using Android_AD;
using UnityEngine;

public class OnEnableAD : MonoBehaviour
{
    void OnEnable()
    {
        AndroidTool.single.InsertFunc();
    }
}
