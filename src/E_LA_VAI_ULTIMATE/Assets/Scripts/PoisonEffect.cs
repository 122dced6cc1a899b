/*
 * A poison cloud. Start loads the poison row for power-1 level minus one and widens the collider
 * to cloud_aoe. Each tagged enemy part that enters is sent a damage-over-time message and a slow
 * message sharing one duration, plus a poison visual attached to the part for that long.
 */
using UnityEngine;

public class PoisonEffect : MonoBehaviour {
	int currentLevel;
	float damePerSecond;
	float duration;
	float cloudAOE;
	float slow;
	public GameObject displayDame;
	DataManager data;
	// Use this for initialization
	void Start () {
		data = GameObject.Find ("DataManager").GetComponent<DataManager>();
		currentLevel=PlayerPrefs.GetInt("CurrentPower1Level")-1;
		damePerSecond= data.getPoisonStat()[currentLevel].dmg_over_time;
		duration=data.getPoisonStat()[currentLevel].duration;
		cloudAOE=data.getPoisonStat()[currentLevel].cloud_aoe;
		slow=data.getPoisonStat()[currentLevel].slow;
		gameObject.GetComponent<BoxCollider2D> ().size = new Vector2 (cloudAOE, gameObject.GetComponent<BoxCollider2D>().size.y);
		Debug.Log (gameObject.GetComponent<BoxCollider2D> ().size.x);
		}
	
	void OnTriggerEnter2D (Collider2D other){
		if (other.gameObject.tag == "body" || other.gameObject.tag == "head" || other.gameObject.tag == "armor") {
			float[] burnStat = new float[2]{damePerSecond, duration};
			float[] slowStat = new float[2]{slow, duration};
			// Both arrays put the duration second: [dmg_over_time, duration] and [slow, duration].
			other.transform.parent.SendMessage("ApplyBurnDame", burnStat);
			other.transform.parent.SendMessage("SlowDown", slowStat);

			GameObject poison = Instantiate(Resources.Load("Prefabs/Effect/Poison2"),other.transform.position, Quaternion.identity) as GameObject;
			poison.transform.parent=other.transform;

			Destroy(poison, duration);
		}
	}
	/// <summary>
	/// Shows a floating "-damage" text at the cloud's viewport position.
	/// </summary>
	void DisplayDame(float dame){

		GameObject display=Instantiate(displayDame, Camera.main.WorldToViewportPoint(transform.position), Quaternion.identity); 
		display.GetComponent<GUIText> ().text = "-" + dame.ToString ();
		
	}

}
