/*
 * Polls the temple's health every frame and, at zero or below, shows the game-over panel. It
 * copies GameControl's kill-bonus counts and score into the panel, and disables the pause button
 * and the player's CharacterController. These steps repeat every frame while health stays at or
 * below zero.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
	private int health = 100;
	
	public Texture table; 
    public Texture[] killBonus;

    private TempleController controller;
    private GameObject character;
    private GameControl gameControl;

    public GUISkin skin;

    private AudioSource[] audios;
    private AudioSource popup;
    private AudioSource pointCount;
    private int point;
    private float temp;

    // Use this for initialization
    void Start()
    {
        controller = GameObject.Find("target").GetComponent<TempleController>();
        character = GameObject.Find("GLOBAL_Control");
        gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();
        health = controller.getHealth();
        // Needs at least two AudioSources: point count first, popup second.
        audios = gameObject.GetComponents<AudioSource>();
        popup = audios[1];
        pointCount = audios[0];
    }

	void Update()
	{
        health = controller.getHealth();
		if (health <= 0)
		{
            GameObject.Find("gameover").GetComponent<TweenPosition>().enabled = true;
            GameObject.Find("pause_button").GetComponent<UIButton>().enabled = false;
            GameObject.Find("go_doublekill_label").GetComponent<UILabel>().text = string.Empty + gameControl.getKillBonus()[0];
            GameObject.Find("go_multikill_label").GetComponent<UILabel>().text = string.Empty + gameControl.getKillBonus()[1];
            GameObject.Find("go_megakill_label").GetComponent<UILabel>().text = string.Empty + gameControl.getKillBonus()[2];
            GameObject.Find("go_ultrakill_label").GetComponent<UILabel>().text = string.Empty + gameControl.getKillBonus()[3];
            GameObject.Find("go_score_label").GetComponent<UILabel>().text = string.Empty + gameControl.getPoint();
            GameObject.Find("GLOBAL_Control").GetComponent<CharacterController>().enabled = false;
		}
	}
	
    /// <summary>
    /// Reads the health cached by the last poll. Until Start runs, the field holds 100, so this
    /// returns false.
    /// </summary>
    public bool gameOver()
    {
        if (health <= 0)
        {
            return true;
        }
        return false;
    }
}
