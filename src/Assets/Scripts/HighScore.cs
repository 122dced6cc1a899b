/*
 * Draws the top three high scores and a button back to the main menu with the immediate-mode GUI,
 * scaled from a 710×400 layout.
 */
using UnityEngine;

public class HighScore : MonoBehaviour
{
    DataManager data;
    public GUIStyle pointStyle;
    public GUIStyle num1;
    public GUIStyle num2;
    public GUIStyle num3;
    public GUIStyle buttonBack;
    public GUIStyle menuText;

    int no1, no2, no3;


	// Use this for initialization
	void Start () 
    {
        data = GameObject.Find("DataManager").GetComponent<DataManager>();
        // With fewer than three stored scores, all three stay at 0.
        if (data.getHighScore().Count >= 3)
        {
            no1 = data.getHighScore()[0].Score;
            no2 = data.getHighScore()[1].Score;
            no3 = data.getHighScore()[2].Score;
        }
	}
	
	void OnGUI() 
    {
        // Example: on a 1420×800 screen the scale is 2 on both axes, so the first score label at
        // (315, 140) is drawn at (630, 280).
        float rx = 710;
        float ry = 400;

        Vector3 scale;
        scale.x = Screen.width / rx;
        scale.y = Screen.height / ry;
        scale.z = 1;

        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

        GUI.Label(new Rect(315, 140, 100, 50), string.Empty + no1, pointStyle);
        GUI.Label(new Rect(110, 170, 100, 50), string.Empty + no2, pointStyle);
        GUI.Label(new Rect(500, 200, 100, 50), string.Empty + no3, pointStyle);

        if (GUI.Button(new Rect(20, 5, 95, 86), string.Empty, buttonBack))
        {
            Application.LoadLevel("Start");
        }
        GUI.Label(new Rect(20, 50, 90, 86), "MAIN MENU", menuText);


	}
}
