/*
 * Activates SkinPanel whenever this object is enabled; it never deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnEnableSkin : MonoBehaviour
{
    public GameObject SkinPanel;
    void OnEnable()
    {
        SkinPanel.SetActive(true);
    }
}
