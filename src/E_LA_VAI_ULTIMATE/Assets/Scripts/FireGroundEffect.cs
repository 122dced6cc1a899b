/*
 * A ground fire that damages enemy parts entering it and removes itself once its time runs out.
 * Damage and lifetime come from the fire row for power-1 level minus one.
 */
using UnityEngine;

public class FireGroundEffect : MonoBehaviour {
	int currentLevel;
	float dame;
	float duration;
	float timer=0f;
	public GameObject displayDame;
	DataManager data;
	// Use this for initialization
	void Start () {
		data = GameObject.Find ("DataManager").GetComponent<DataManager>();
		currentLevel=PlayerPrefs.GetInt("CurrentPower1Level")-1;
		dame = data.getFireStat()[currentLevel].ground_fire_dmg;
		duration = data.getFireStat()[currentLevel].ground_fire_duration;
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;

		// With duration 3, it is destroyed on the first frame past 3 seconds.
		if (timer > duration) {
			Destroy(this.gameObject);

		}

	}

	void OnTriggerEnter2D (Collider2D other){
		// Damage lands once per collider entering, so an enemy with several tagged parts can be
		// hit once per part.
		if (other.gameObject.tag == "body" || other.gameObject.tag == "head" || other.gameObject.tag == "armor") {
			other.transform.parent.SendMessage("ApplyDame", dame);
			DisplayDame(dame);
			Debug.Log ("trigger");
		}
	}

	void DisplayDame(float dame){
		
		GameObject display=Instantiate(displayDame, Camera.main.WorldToViewportPoint(transform.position), Quaternion.identity); 
		display.GetComponent<GUIText> ().text = "-" + dame.ToString ();

	}
}
