/*
 * Runs the start menu: plays menu music on an object kept across scene loads and draws the New
 * Game, High Score and Continue buttons in scene 0. New Game resets saved progress. Setting Stage
 * to 0 makes Loadingprogress begin at Stage1.
 */
using UnityEngine;

public class StartScreenGUI : MonoBehaviour 
{
    public GUISkin skin;
    private AudioSource[] audios;
    private AudioSource backgroundMenu;
    private AudioSource buttonPress;
    
	void Start ()
    {
        PlayerPrefs.SetInt("Stage", 0);
        audios = gameObject.GetComponents<AudioSource>();
        backgroundMenu = audios[0];
        buttonPress = audios[1];
        backgroundMenu.Play();
        // Keeps the music playing through the menu scenes. Update destroys the object once a scene
        // with build index 2 or above loads.
        DontDestroyOnLoad(gameObject);
    }
   

	// Update is called once per frame
	void Update () 
    {

        if (Application.loadedLevel >= 2)
        {
            Destroy(gameObject);
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
	}

    public void ShareFacebook()
    {
        Debug.Log("SHHHH");
    }

    void OnGUI()
    {
        if (Application.loadedLevel == 0)
        {
            float rx = 710;
            float ry = 400;

            Vector3 scale;
            scale.x = Screen.width / rx;
            scale.y = Screen.height / ry;
            scale.z = 1;

            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
            // The skin must be assigned first: the New Game and Continue buttons pass a style
            // name, which GUI resolves against GUI.skin.
            GUI.skin = skin;
     
            if (GUI.Button(new Rect(240, 270,250,37), string.Empty, skin.customStyles[17].name))
            {
                buttonPress.Play();
                // Zeroes every Current and Prev upgrade level, plus UpgradePoint, PrevUpgradePoint
                // and TotalScore (the keys GameControl.NextLevel copies and adds to), so a new run
                // starts from nothing.
                PlayerPrefs.SetInt("CurrentWeaponLevel", 0);
                PlayerPrefs.SetInt("CurrentStrengthLevel", 0);
                PlayerPrefs.SetInt("CurrentCriticalLevel", 0);
                PlayerPrefs.SetInt("CurrentTempleLevel", 0);
                PlayerPrefs.SetInt("CurrentStaminaRegenLevel", 0);
                PlayerPrefs.SetInt("CurrentPower1Level", 0);
                PlayerPrefs.SetInt("CurrentPower2Level", 0);
                PlayerPrefs.SetInt("UpgradePoint", 0);
                PlayerPrefs.SetInt("TotalScore", 0);
                PlayerPrefs.SetInt("PrevWeaponLevel", 0);
                PlayerPrefs.SetInt("PrevStrengthLevel", 0);
                PlayerPrefs.SetInt("PrevCriticalLevel", 0);
                PlayerPrefs.SetInt("PrevStaminaRegenLevel", 0);
                PlayerPrefs.SetInt("PrevTempleLevel", 0);
                PlayerPrefs.SetInt("PrevPower1Level", 0);
                PlayerPrefs.SetInt("PrevPower2Level", 0);
                PlayerPrefs.SetInt("PrevUpgradePoint", 0);
                Application.LoadLevel("ChooseWeapon");
            }

            if (GUI.Button(new Rect(235, 320, 250, 57), string.Empty, skin.customStyles[20]))
            {
                Application.LoadLevel("HighScore");
            }          

            // PlayerPrefs.GetInt returns 0 for a missing key, so Continue stays hidden until
            // GameControl.Start has recorded a stage.
            if(PlayerPrefs.GetInt("CurrentLevel") != 0)
            {
                if(GUI.Button(new Rect(275,220,180,27),string.Empty,skin.customStyles[14].name))
                {
                    buttonPress.Play();
                    Application.LoadLevel("LoadingCurrent");
                }       
            }
        }
    }    
}  
