/*
 * Toggles a pause menu by switching between two SpringPosition components on pause_menu, freezing
 * time and disabling the character controller while paused. Escape and the pause button share one
 * toggle.
 */
using UnityEngine;
public class PauseButton : MonoBehaviour {

	private SpringPosition[] spring;
	private SpringPosition springDown;
	private SpringPosition springUp;
	private bool springEnable;
	private CharacterController controller;

	// Use this for initialization
	void Start () {
		spring = GameObject.Find("pause_menu").GetComponents<SpringPosition>();
		springDown = spring[0];
		springUp = spring[1];
		controller = GameObject.Find("GLOBAL_Control").GetComponent<CharacterController>();
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			PauseButtonClick ();
		}
	}

	public void PauseButtonClick ()
	{
		if (springEnable == false) {
			Time.timeScale = 0;
			springDown.enabled = true;
			springUp.enabled = false;
			springEnable = true;
			controller.enabled = false;
		} else {
			Time.timeScale = 1;
			springUp.enabled = true;
			springDown.enabled = false;
			springEnable = false;
			// Invoke runs on scaled time, and timeScale has been reset to 1 just before, so the
			// half-second delay can elapse.
			Invoke ("EnableController", 0.5f);
		}
	}

	public void MenuButtonClick ()
	{
		Application.LoadLevel ("Start");
	}

	public void RestartButtonClick() {
		// Restart replays CurrentLevel by copying it into NextLevel; scene index 2 is reloaded
		// directly, and other scenes go through Upgrade.
		PlayerPrefs.SetInt ("NextLevel", PlayerPrefs.GetInt("CurrentLevel"));
		if (Application.loadedLevel == 2)
			Application.LoadLevel (2);
		else Application.LoadLevel("Upgrade");
	}

	public void ResumeButtonClick ()
	{
		Time.timeScale = 1;
		springUp.enabled = true;
		springDown.enabled = false;
		springEnable = false;
		Invoke ("EnableController", 0.5f);
	}

	private void EnableController ()
	{
		controller.enabled = true;
	}
}
