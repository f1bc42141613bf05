/*
 * Opens the URL set in the inspector through Application.OpenURL.
 */
using UnityEngine;

public class RateUs : MonoBehaviour
{
    public string URL;


    public void OpenUrl()
    {
        Application.OpenURL(URL);
    }

    
}
