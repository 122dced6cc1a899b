/*
 * Loads Stage1 when Stage is 0, as the start screen sets it. Otherwise it loads the scene after
 * CurrentLevel, so index 3 leads to 4.
 */
using UnityEngine;

public class Loadingprogress : MonoBehaviour 
{
	
    AsyncOperation async;  
	
    // Use this for initialization
    void Start () 
    {
        if (PlayerPrefs.GetInt("Stage") == 0)
        {
            async = Application.LoadLevelAsync("Stage1");
        }
        else
        {
            async = Application.LoadLevelAsync(PlayerPrefs.GetInt("CurrentLevel") + 1);
        }   
    }
}
