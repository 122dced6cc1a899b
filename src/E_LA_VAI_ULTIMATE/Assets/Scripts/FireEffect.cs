/*
 * Applies the fire power when its object hits something. Striking the ground spawns a ground fire.
 * Striking an enemy part attaches a burn visual and sends the enemy a damage-over-time message,
 * with stats read at impact from the power-1 level.
 */
using UnityEngine;

public class FireEffect : MonoBehaviour {
	int currentLevel;
	float dame;
	float duration;
	DataManager data;
	public GameObject displayDame;

	// Use this for initialization
	void Start () {
		data = GameObject.Find ("DataManager").GetComponent<DataManager>();
	}
	
	void OnTriggerEnter2D (Collider2D other){
		// The ground fire is placed below the impact point at a fixed height of -2.8.
		if (other.gameObject.tag == "ground"){
			Instantiate(Resources.Load("Prefabs/Effect/Fire") as GameObject, new Vector3(transform.position.x, -2.8f, 0),  Quaternion.identity);
		}
		else if (other.gameObject.tag == "body" || other.gameObject.tag == "head" || other.gameObject.tag == "armor") {
			GetBurnStat ();
			Debug.Log ("burn");
			GameObject burn = Resources.Load("Prefabs/Effect/Burn") as GameObject;
			GameObject burnFire = Instantiate(burn, other.transform.position, Quaternion.identity);
			burnFire.transform.parent=other.transform;
			float[] burnStat = new float[2]{dame, duration};

			// The enemy root receives [dmg_over_time, dot_duration] as one float array.
			other.transform.parent.SendMessage("ApplyBurnDame", burnStat);
			// The visual lives for dot_duration, the same value sent as the burn length.
			float burnBodyDuration=data.getFireStat()[PlayerPrefs.GetInt("CurrentPower1Level")-1].dot_duration;
			Destroy (burnFire, burnBodyDuration);
		}
	}
	void GetBurnStat(){
		currentLevel=PlayerPrefs.GetInt("CurrentPower1Level")-1;
		dame = data.getFireStat()[currentLevel].dmg_over_time;
		duration = data.getFireStat()[currentLevel].dot_duration;
	}
}
