/*
 * Starts an asynchronous load of the scene whose build index GameControl stored as CurrentLevel.
 */
using UnityEngine;

public class LoadingCurrent : MonoBehaviour
{
    AsyncOperation async;

    // Use this for initialization
    void Start()
    {
        async = Application.LoadLevelAsync(PlayerPrefs.GetInt("CurrentLevel"));
    }
}
