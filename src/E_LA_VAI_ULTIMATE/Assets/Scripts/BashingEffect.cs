/*
 * Deals weapon-scaled damage to enemies this object touches, up to a hit limit. Hit limit and
 * multiplier come from the bashing row for power-1 level minus one, and base damage from RockStat
 * for the current weapon level.
 */
using UnityEngine;

public class BashingEffect : MonoBehaviour {
	int currentLevel;
	int hits;
	float dameOverUnit;
	int count=0;
	DataManager data;

	// Use this for initialization
	void Start () {
		data = GameObject.Find ("DataManager").GetComponent<DataManager>();
		currentLevel=PlayerPrefs.GetInt("CurrentPower1Level")-1;
		hits=data.getBashingStat()[currentLevel].hits;
		dameOverUnit = data.getBashingStat()[currentLevel].dmg_over_unit;
	}

	void OnTriggerEnter2D (Collider2D other){
		// count starts at 0 and the test is <=, so hits = 2 lets three enemy contacts deal damage.
		if (other.gameObject.tag == "enemy" && count<=hits){
			count++;
			float dame=RockStat.weapon[PlayerPrefs.GetInt("CurrentWeaponLevel")].dmg*dameOverUnit;
			Debug.Log(dame);
			other.transform.parent.SendMessage("ApplyDame", dame);
		}
	}
}
