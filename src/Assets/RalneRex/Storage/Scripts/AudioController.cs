/*
 * Plays one of three sound effects, using the first three AudioSource components on this object,
 * in order, as button press, upgrade purchase and purchase error.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {

	private AudioSource[] audios;
	private AudioSource buttonPress;
	private AudioSource buyUpgrade;
	private AudioSource buyError;

	// Use this for initialization
	void Start () {
		audios = this.gameObject.GetComponents<AudioSource> ();
		buttonPress = audios [0];
		buyUpgrade = audios [1];
		buyError = audios [2];
	}

	public void PlayButtonPress() {
		buttonPress.Play ();
	}

	public void PlayButtonUpgrade() {
		buyUpgrade.Play ();
	}

	public void PlayBuyError ()
	{
		buyError.Play ();
	}
}
