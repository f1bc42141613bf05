/*
 * Loads scenes by name, showing a loading panel before the load starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    public Text m_Text;
    public GameObject panelLoadind;
    public Slider scrollbar;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void LoadButton(string scene)
    {
        // Time scale is reset first, since PauseGame may have left it at 0.01.
        Time.timeScale = 1;
        panelLoadind.SetActive(true);
        SceneManager.LoadScene(scene);
    }

    IEnumerator LoadSceneProgress(string scene)
    {
         AsyncOperation async = SceneManager.LoadSceneAsync(scene);
        // Activation is held off at first and allowed on the first loop pass. Each frame, the text
        // and slider show progress, so 0.5 appears as 50%.
        async.allowSceneActivation = false;
        Debug.Log("Pro :" + async.progress);

        while (!async.isDone )
        {
            m_Text.text = "Loading progress: " + (async.progress * 100) + "%";
            scrollbar.value = async.progress;
            async.allowSceneActivation = true;
            yield return null;
        }
    }
}
