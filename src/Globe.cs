/*
 * Holds a static scene name shared across scenes; it is null until assigned.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Globe 
{

    public static string nextSceneName;
}
