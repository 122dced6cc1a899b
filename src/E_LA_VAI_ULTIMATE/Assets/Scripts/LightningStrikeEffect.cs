/*
 * Same flow as the lightning area, but with the strike values. Start sets the collider width to
 * lightning_strike_aoe from the power-2 row at level minus one, and each body, head or armor
 * collider entering takes lightning_strike_dmg, shown as a floating number.
 */
using UnityEngine;

public class LightningStrikeEffect : MonoBehaviour {
	int currentLevel;
	float lightningStrikeDamage;
	float lightningStrikeAOE;
	public GameObject displayDame;

	DataManager data;
	// Use this for initialization
	void Start () {
		data = GameObject.Find ("DataManager").GetComponent<DataManager>();
		currentLevel = PlayerPrefs.GetInt ("CurrentPower2Level") - 1;
		lightningStrikeDamage = data.getLightningStat()[currentLevel].lightning_strike_dmg;
		lightningStrikeAOE = data.getLightningStat()[currentLevel].lightning_strike_aoe;
		gameObject.GetComponent<BoxCollider2D> ().size = new Vector2 (lightningStrikeAOE, gameObject.GetComponent<BoxCollider2D>().size.y);
	}
	
	void OnTriggerEnter2D (Collider2D other){
		if (other.gameObject.tag == "body" || other.gameObject.tag == "head" || other.gameObject.tag == "armor") {
			other.transform.parent.SendMessage("ApplyDame", lightningStrikeDamage);
			DisplayDame(lightningStrikeDamage);
		}
	}
	void DisplayDame(float dame){
		
		// Spawned in viewport coordinates, the 0-to-1 space that GUIText positions use; the text
		// is the damage with a leading minus.
		GameObject display=Instantiate(displayDame, Camera.main.WorldToViewportPoint(transform.position), Quaternion.identity); 
		display.GetComponent<GUIText> ().text = "-" + dame.ToString ();
		
	}
}
