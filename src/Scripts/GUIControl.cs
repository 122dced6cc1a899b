/*
 * Draws the in-game HUD with immediate-mode GUI on the same scaled 710 by 400 canvas: a temple
 * icon with its health and the current point total. Each OnGUI pass also polls the game control
 * and game-over objects for the end-of-stage and game-over flags.
 */
using UnityEngine;

public class GUIControl: MonoBehaviour{
	TempleController templeControl;
	CharacterController controller;
	BossController boss;
	public GUIStyle style;
	public GUISkin skin;
	int score;
	public Texture templeImage;
	private bool pause;
	private AudioSource[] audios;
	private AudioSource buttonPress;
	private GameControl control;
	private GameOver checkGameOver;
	private bool endStage;
	private bool gameOver;

    // Use this for initialization
    void Awake () 
	{
		control = gameObject.GetComponent<GameControl> ();
		checkGameOver = GameObject.Find ("Score").GetComponent<GameOver>();
		templeControl = GameObject.Find("target").GetComponent<TempleController>();
		controller = GameObject.Find("GLOBAL_Control").GetComponent<CharacterController>();
		// The Boss object is looked up only in scene 21, so boss stays null in every other scene.
		if (Application.loadedLevel == 21)
			boss = GameObject.Find ("Boss").GetComponent<BossController> ();
		audios = this.gameObject.GetComponents<AudioSource>();
		buttonPress = audios[0];
	}
    void  OnGUI () {
		GUI.skin = skin;
		float headerWidth = 710f;
		float headerHeight = 400f;
		Vector3 scale;
		scale.x = Screen.width / headerWidth;
		scale.y = Screen.height / headerHeight;
		scale.z = 1;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.depth = 1;
        GUI.DrawTexture(new Rect(20, 20, 30, 30), templeImage);
        // Concatenating with an empty string turns the numeric health into label text.
        GUI.Label(new Rect(70, 20, 100, 20), "" + templeControl.getHealth (), style);
        GUI.Label(new Rect(640, 80, 100, 20), "" + control.getPoint(), style);
        endStage = control.EndStage();
        gameOver = checkGameOver.gameOver();
    }

    void enableShoot()
    {
        controller.EnableShoot();
    }
}
