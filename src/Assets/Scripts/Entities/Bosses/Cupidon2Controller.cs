/*
 * Drives a flying enemy that moves left toward the object named "target" while bobbing up and
 * down. It stops once its horizontal distance to the target falls below attackRange, and that
 * distance is fed to the animator each frame. Stats come from the first DataManager entry for this
 * enemy. When hp reaches 0 it awards points, spawns death and weapon effects and destroys itself.
 * Burn and slow arrive as coroutines that change hp and velocity.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Cupidon2Controller : MonoBehaviour {
	public GameObject displayDame;
	public GameObject gameObjectDie;

	float velocity;
	int hp;
	float attackRange;
	int damage;
	int gain_score;
	Animator anim;
	GameObject target;
	float range;
	GameControl control;
	DataManager data;

	float ySpeed;
	float negative_ySpeed;
	float positive_yspeed;

	bool canBurned = true;
	bool canSlow = true;

	// Use this for initialization
	void Awake(){
		data = GameObject.Find ("DataManager").GetComponent<DataManager> ();
		control = GameObject.Find ("GameControl").GetComponent<GameControl> ();
		target = GameObject.Find ("target");
		anim = this.gameObject.GetComponent<Animator> ();
		// Also set here so the animator has a range value before the first Update runs.
		range = this.gameObject.transform.position.x - target.transform.position.x;
		anim.SetFloat ("range", range);


	}
	void Start () {

		velocity = data.getCupidon2Stat () [0].velocity;
		hp = data.getCupidon2Stat () [0].hp;
		attackRange = data.getCupidon2Stat () [0].attackRange;
		damage = data.getCupidon2Stat () [0].damage;
		gain_score = data.getCupidon2Stat () [0].gain_score;

		// Vertical speed is picked once per enemy in [0.4, 0.6]. Both signs are kept so the bob
		// can reverse without losing the magnitude.
		ySpeed = UnityEngine.Random.Range (0.4f, 0.6f);
		negative_ySpeed = -ySpeed;
		positive_yspeed = ySpeed;

	}
	void Update(){
		range = this.gameObject.transform.position.x - target.transform.position.x;
		anim.SetFloat ("range", range);
		// Moves only while range is at least attackRange. Vertical direction flips at y 0.6 and
		// -0.9: with ySpeed 0.5, starting from y 0, it rises for 1.2 seconds and then descends.
		if (range >= attackRange) {
			this.transform.Translate (new Vector2 (-velocity * Time.deltaTime, ySpeed * Time.deltaTime));
			if (this.transform.position.y >= 0.6f) {
				ySpeed = negative_ySpeed;
			} else if (this.transform.position.y <= -0.9f) {
				ySpeed = positive_yspeed;
			}
		}
		if (hp <= 0)
		{
			// The fire effect needs weapon 0 at power level 3 or more; the burn effect below needs
			// level 1 or more.
			if (PlayerPrefs.GetInt("ChosenWeapon") == 0 && PlayerPrefs.GetInt("CurrentPower1Level") >= 3)
			{
				Instantiate(Resources.Load("Prefabs/Effect/Fire") as GameObject, 
				            new Vector3(this.transform.position.x, -2.8f, 0.0f), Quaternion.identity);
			}
			
			// Destroy takes effect only after the current frame, so the position reads and spawns
			// that follow still see this object.
			Destroy (this.gameObject);
			control.setPosition (this.gameObject.transform.position);
			control.UpdateEnemyKilled ();
			control.UpdatePoint (gain_score);
			GameObject dieAnim = Instantiate (gameObjectDie, this.transform.position, Quaternion.identity);
			
			if (PlayerPrefs.GetInt("ChosenWeapon") == 0 && PlayerPrefs.GetInt ("CurrentPower1Level") >= 1)
			{
				GameObject burn = Instantiate (Resources.Load ("Prefabs/Effect/Burn"),this.transform.position ,Quaternion.identity)  as GameObject;
				Destroy (burn, 1f);
			}
			
			Destroy (dieAnim, 2f);
		}
	}
	void ApplyDame(int dame){
		hp = hp - dame;

	}
	IEnumerator ApplyBurnDame(float[] burn){
		yield return new WaitForSeconds (0.5f);
		if (canBurned) {
			
			int timer = 0;
			while (timer < burn [1]) {
				// burn[0] is damage per tick and burn[1] the tick count, one tick per second after
				// a half-second delay. canBurned blocks a second burn while ticks are running.
				for (int i = 0; i < burn [1]; i++) {
					canBurned = false;
					ApplyDame ((int)burn [0]);
					timer++;
					DisplayDame ((int)burn [0]);
					yield return new WaitForSeconds (1);
				}
			}
			canBurned = true;
		}
		
		
	}
	IEnumerator SlowDown(float[] slow){
		if (canSlow) {
			canSlow = false;
			// Scales speed by 1 - slow[0] for slow[1] seconds, then divides to undo it: velocity 2
			// with slow 0.3 becomes 1.4, then returns to 2.
			velocity = velocity * (1 - slow [0]);
			yield return new WaitForSeconds (slow [1]);
			canSlow = true;
			velocity = velocity / (1 - slow [0]);
		}
		
	}

	void Damage(){
		// Sends the damage value to the target's ApplyDame and shows a hit effect for half a
		// second.
		target.SendMessage ("ApplyDame", damage);
		GameObject hit = Instantiate (Resources.Load ("Prefabs/Effect/EnemyHit"), target.transform.position, Quaternion.identity) as GameObject;
		Destroy (hit, 0.5f);
	}
	void DisplayDame(float dame){
		// Converts to viewport space, which is the space GUIText positions use.
		GameObject dameText = Instantiate (displayDame, Camera.main.WorldToViewportPoint (this.transform.position),Quaternion.identity);
		dameText.GetComponent<GUIText> ().text = "-" + dame.ToString ();
		
	}


}
