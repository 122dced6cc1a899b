/*
 * A lightning area that damages each tagged enemy part entering it by a fixed amount and shows the
 * number. Start reads the power-2 level's row and stretches the collider to lightning_aoe wide,
 * keeping its height.
 */
using UnityEngine;

public class LightningEffect : MonoBehaviour {
	int currentLevel;
	float damePerUnit;
	float lightningAOE;
	DataManager data;
	public GameObject displayDame;
	// Use this for initialization
	void Start () {
		data = GameObject.Find ("DataManager").GetComponent<DataManager>();
		currentLevel = PlayerPrefs.GetInt ("CurrentPower2Level") - 1;
		damePerUnit = data.getLightningStat()[currentLevel].dmg_per_unit;
		lightningAOE = data.getLightningStat()[currentLevel].lightning_aoe;
		gameObject.GetComponent<BoxCollider2D> ().size = new Vector2 (lightningAOE, gameObject.GetComponent<BoxCollider2D>().size.y);
	}
	
	void OnTriggerEnter2D (Collider2D other){
		if (other.gameObject.tag == "body" || other.gameObject.tag == "head" || other.gameObject.tag == "armor") {
			Debug.Log("lightning");
			// Damage goes to the part's parent, so part colliders must sit under the object that
			// handles ApplyDame.
			other.transform.parent.SendMessage ("ApplyDame", damePerUnit);
			DisplayDame(damePerUnit);
		}
	}
	void DisplayDame(float dame){
		
		GameObject display=Instantiate(displayDame, Camera.main.WorldToViewportPoint(transform.position), Quaternion.identity); 
		display.GetComponent<GUIText> ().text = "-" + dame.ToString ();
		
	}
}
