/*
 * Poisons an enemy part the arrow touches. It sends the same ApplyBurnDame message fire uses, with
 * the poison row's damage and duration, and attaches a poison visual that is destroyed after that
 * duration.
 */
using UnityEngine;

public class PoisonArrow : MonoBehaviour {
	int currentLevel;
	float damePerSecond;
	float duration;
	DataManager data;
	// Use this for initialization
	void Start () {
		data = GameObject.Find ("DataManager").GetComponent<DataManager>();
		// Level n reads entry n-1 of the poison rows.
		currentLevel=PlayerPrefs.GetInt("CurrentPower1Level")-1;
		damePerSecond= data.getPoisonStat()[currentLevel].dmg_over_time;
		duration=data.getPoisonStat()[currentLevel].duration;
	}
	
	void OnTriggerEnter2D (Collider2D other){
		if (other.gameObject.tag == "body" || other.gameObject.tag == "head" || other.gameObject.tag == "armor") {
			float[] burnStat = new float[2]{damePerSecond, duration};
			other.transform.parent.SendMessage("ApplyBurnDame", burnStat);
			GameObject poison = Instantiate(Resources.Load("Prefabs/Effect/Poison2"),other.transform.position, Quaternion.identity) as GameObject;
			poison.transform.parent=other.transform;			Destroy(poison, duration);
		}
	}
}
