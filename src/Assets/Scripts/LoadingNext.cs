/*
 * Asynchronously loads the scene index that TryAgain or NextLevel stored as NextLevel.
 */
using UnityEngine;

public class LoadingNext : MonoBehaviour
{
    AsyncOperation async;

	// Use this for initialization
	void Start () 
    {
        async = Application.LoadLevelAsync(PlayerPrefs.GetInt("NextLevel"));
	}
}
