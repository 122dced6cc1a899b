/*
 * Hides this object's tip sprite and its label three seconds after the object starts.
 */
using UnityEngine;

public class TipDisplay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("HideTip", 3f);
	}

	private void HideTip() {
		this.gameObject.GetComponent<UISprite> ().enabled = false;
		this.gameObject.GetComponentInChildren<UILabel> ().enabled = false;
	}
}
