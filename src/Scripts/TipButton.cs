/*
 * Shows the tip sprite and its label when the tip button is clicked and disables the character
 * controller while the tip is up. The next mouse press hides the tip and the notify object, then
 * re-enables the controller half a second later.
 */
using UnityEngine;

public class TipButton : MonoBehaviour {

	private UISprite tip;
	private UILabel tipLabel;
	private UILabel notifyLabel;
	private TweenScale buttonScale;
	private GameObject notify;
	private bool display;
	private CharacterController controller;

	// Use this for initialization
	void Start () {
		// The notify object is optional; it is cached only when found, and each later use looks it
		// up again by name first.
		if (GameObject.Find ("notify"))
			notify = GameObject.Find ("notify");
		tip = GameObject.Find ("tip").GetComponent<UISprite>();
		tipLabel = GameObject.Find ("tip").GetComponentInChildren<UILabel> ();
		buttonScale = this.gameObject.GetComponent<TweenScale> ();
		controller = GameObject.Find ("GLOBAL_Control").GetComponent<CharacterController> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (display) {
			if (Input.GetMouseButtonDown (0)) {
				Invoke("EnableController", 0.5f);
				display = false;
				tip.enabled = display;
				tipLabel.enabled = display;
				buttonScale.enabled = false;
				if (GameObject.Find ("notify"))
					notify.SetActive (false);
				buttonScale.enabled = false;
			}
		}
	}

	public void tipButtonClick (){
		controller.enabled = false;
		display = true;
		tip.enabled = true;
		tipLabel.enabled = true;
		buttonScale.enabled = false;
		if (GameObject.Find ("notify"))
			notify.SetActive (false);
	}

	private void EnableController() {
		controller.enabled = true;
	}
}
