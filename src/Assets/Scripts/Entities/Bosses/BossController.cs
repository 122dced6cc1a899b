/*
 * Runs a scripted boss fight. Five seconds in, the boss shows four lines of dialogue that the
 * player clicks through. Then the fight starts: a timed coroutine picks attacks, and health
 * thresholds call in support waves through BossCallSupport. Damage arrives through ApplyDame and
 * burn coroutines. The first lethal hit plays the death animation, stops attacks, adds the score
 * reward and saves the running total to PlayerPrefs. OnGUI draws the dialogue cloud and the health
 * bar, and after death a victory panel whose button stores the score and loads the HighScore
 * scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using I2.Loc;

public class BossController : MonoBehaviour {
	/// <summary>
	/// Starts at 15000 in Awake and is clamped at 0; MAX_HEALTH keeps the starting value for the
	/// health bar ratio.
	/// </summary>
	float health;
	float MAX_HEALTH;
	int dame;
	int gain_point;
	bool canBurned = true;
	bool canSlow = true;
	public bool talking;
	public bool play;
	Animator anim;
	CharacterController controller;
	DataManager data;
	BossCallSupport call;
	GameControl control;
	public Texture talkcloud;
	List<string> bossTalk;
	/// <summary>
	/// Index into bossTalk that OnGUI displays and the animator receives; it runs from 0 to 3,
	/// matching the four lines.
	/// </summary>
	int talkIndex;
	public GameObject displayDame;
	bool death;
	BossCallSupport support;
	public GUISkin skin;
	/// <summary>
	/// One flag per support wave, cleared when that wave is called so each wave fires at most once.
	/// </summary>
	bool[] callSupport = {true, true, true, true};
	StageBossMusic music;
	bool playEndmusic = false;
	public Texture healthBarTexture;
	public Texture healthBarBackground;

	void Awake(){
		anim = this.gameObject.GetComponent<Animator> ();
		data = GameObject.Find ("DataManager").GetComponent<DataManager> ();
		controller = GameObject.Find ("GLOBAL_Control").GetComponent<CharacterController> ();
		music = GameObject.Find ("background").GetComponent<StageBossMusic> ();
		call = GameObject.Find ("Spawn").GetComponent <BossCallSupport> ();
		control = GameObject.Find ("GameControl").GetComponent<GameControl> ();
		support = GameObject.Find ("Spawn").GetComponent<BossCallSupport> ();

		health = 15000;
		MAX_HEALTH = health;
		dame = 100;
		gain_point = 200000;
		talking = false;
		talkIndex = 0;
		bossTalk = new List<string> ();
		// Only this exact language name selects the English lines; any other current language gets
		// the second set.
		if (LocalizationManager.CurrentLanguage == "English (United States)") {
			bossTalk.Clear ();
			bossTalk.Add ("I HAVE BEEN WATCHING FROM THE UNDERWORLD");
			bossTalk.Add ("ITS TIME FOR THE MORTALS TO PAY" );
			bossTalk.Add ("LEAVE NOW AND BE SPARED" );
			bossTalk.Add ("YOU ARE POWERLESS. THIS WILL BE THE END OF YOU" );
		}else{
			bossTalk.Clear ();
			bossTalk.Add ("TA ĐÃ QUAN SÁT NGƯƠI TỪ THẾ GIỚI BÓNG TỐI!!!");
			bossTalk.Add ("ĐÃ ĐẾN LÚC NGƯƠI PHẢI TRẢ GIÁ" );
			bossTalk.Add ("RỜI KHỎI ĐÂY VÀ XIN THA MẠNG");
			bossTalk.Add ("KẺ YẾU ĐUỐI KIA!!! ĐÂY SẼ LÀ KẾT THÚC CHO NGƯƠI!!" );
		}
	}
	void Start(){
		// Keeps the CharacterController off during the dialogue; Talking turns it back on when the
		// fight begins.
		controller.enabled = false;
		Invoke ("StartTalking", 5f);

	}
	void Update(){
		// Dialogue and support checks stop once the boss is dead, and the controller is switched
		// off again every frame after death.
		if (!death) {
			Talking ();
			CallSupport ();

		}
		if (death) {
			controller.enabled = false;
		}

	}

	void StartTalking(){
		talking = true;

	}
	void Talking(){

		if (Input.GetMouseButtonDown (0) && talking == true) {
			if (talkIndex < 3) {			
				talkIndex = talkIndex + 1;
				anim.SetInteger ("talkIndex", talkIndex);
			} else {
				talking = false;
				play = true;
				controller.enabled = true;
				anim.SetBool ("stand", true);
				// Started by name so ApplyDame can stop it with StopCoroutine using the same name.
				StartCoroutine ("StartAttack");
				music.PlayFightMusic ();
			}
		
		} 

	}
	IEnumerator StartAttack(){
		yield return new WaitForSeconds (5f);
		while (true) {
			// Integer Random.Range excludes its upper bound, so this yields 1, 2 or 3. The direct
			// attack has a one-in-three chance and the tire attack two-in-three.
			int attackIndex = UnityEngine.Random.Range (1, 4);
			if (attackIndex == 2) {
				Attack ();
			} else {
				AttackTire ();
			}
			// One attack choice every eight seconds after the first five-second delay, until death
			// stops the coroutine.
			yield return new WaitForSeconds (8);


		}


	}
	void Attack(){
		ResetAnimation ();
		anim.SetBool ("attack", true);



	}
	void AttackTire(){
		ResetAnimation ();
		anim.SetBool ("attackTire", true);

	}
	void ThrowTire(){
		Instantiate (Resources.Load ("Prefabs/Enemy/tire"),this.transform.position ,Quaternion.identity);


	}
	void Fire(){
		Instantiate (Resources.Load ("Prefabs/Enemy/fire"),this.transform.position ,Quaternion.identity) ;



	}
	void CallSupport(){
		// Thresholds are 90%, 70%, 50% and 30% of 15000. The else-if chain handles at most one
		// wave per frame: a hit taking health from 15000 to 10000 calls wave 1 this frame and wave
		// 2 on the next.
		if (health <= 13500 && callSupport[0]) {
			callSupport[0] = false;
			ResetAnimation ();
			anim.SetBool ("callSupport", true);
			support.CallSupportWave1 ();

		} else if (health <= 10500 && callSupport[1]) {
			callSupport[1] = false;
			ResetAnimation ();
			anim.SetBool ("callSupport", true);
			support.CallSupportWave2 ();
		} else if (health <= 7500 && callSupport[2]) {
			callSupport[2] = false;
			ResetAnimation ();
			anim.SetBool ("callSupport", true);
			support.CallSupportWave3 ();
		} else if (health <= 4500 && callSupport[3]) {
			callSupport[3] = false;
			ResetAnimation ();
			anim.SetBool ("callSupport", true);
			support.CallSupportWave4 ();

		}


	}
	void ApplyDame(int dame){
		health = health - dame;
		// The death guard means the reward, score save and ending music happen only on the first
		// lethal hit; later hits only clamp health to 0.
		if (health <= 0 && !death) {

			health = 0;
			ResetAnimation ();
			anim.SetBool ("death", true);
			death = true;
			StopCoroutine ("StartAttack");
			control.UpdatePoint (gain_point);
			// Adds this game's points, now including the boss reward, to the stored running total.
			int totalScore = PlayerPrefs.GetInt ("TotalScore") + control.getPoint ();
			PlayerPrefs.SetInt ("TotalScore", totalScore);
			if (!playEndmusic) {
				music.PlayEndingMusic ();
				playEndmusic = true;
			}

		} else if (health <= 0) {
			health = 0;
		}




	}
	/// <summary>
	/// burn[0] is damage per tick and burn[1] the tick count. After a half-second delay it deals
	/// one tick per second, so {50, 3} deals 50 three times. canBurned stays false while ticks run,
	/// so a burn arriving then is skipped.
	/// </summary>
	IEnumerator ApplyBurnDame(float[] burn){
		yield return new WaitForSeconds (0.5f);
		if (canBurned) {

			int timer = 0;
			while (timer < burn [1]) {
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
	void SlowDown(float[] slow){

	}
	public bool checkBossDeath(){
		return death;

	}

	void DisplayDame(float dame){
		// GUIText positions are in viewport space, so the boss's world position is converted
		// before the damage label is spawned.
		GameObject dameText = Instantiate (displayDame, Camera.main.WorldToViewportPoint (this.transform.position),Quaternion.identity);
		dameText.GetComponent<GUIText> ().text = "-" + dame.ToString ();

	}
	/// <summary>
	/// Clears the three action bools so only the one set next is active; the death bool is left
	/// alone.
	/// </summary>
	void ResetAnimation(){
		anim.SetBool ("attack", false);
		anim.SetBool ("attackTire", false);
		anim.SetBool ("callSupport", false);

	}
	void OnGUI(){
		GUI.skin = skin;

		// Scales all GUI from a 710x400 design size; on a 1420x800 screen both scale factors are
		// 2.
		float nativeWidth = 710;
		float nativeHeight = 400;
		Vector3 scale;
		scale.x = Screen.width / nativeWidth;
		scale.y = Screen.height / nativeHeight;
		scale.z = 1;
		GUI.matrix = Matrix4x4.TRS(UnityEngine.
		                           Vector3.zero, Quaternion.identity, scale);
		if (talking) {
			
			GUI.DrawTexture (new Rect(480, 140, 200, 107), talkcloud);
			// Indexes bossTalk directly with talkIndex, so the list must hold at least four
			// entries.
			GUI.Label (new Rect (500, 150, 150, 100), bossTalk [talkIndex], skin.customStyles [0]);

		}
		if (death) {
			if (LocalizationManager.CurrentLanguage == "English (United States)") {
				GUI.DrawTexture (new Rect(260, 100, 200, 34), Resources.Load ("GUI/Text/victory") as Texture );
				GUI.DrawTexture (new Rect(260, 150, 200, 34), Resources.Load ("GUI/Text/total_score") as Texture);
			}else{
				GUI.DrawTexture (new Rect(260, 80, 200, 40), Resources.Load ("GUI/Text/chienthang") as Texture );
				GUI.DrawTexture (new Rect(260, 130, 200, 46), Resources.Load ("GUI/Text/tongdiem") as Texture);
			}
			GUI.Label (new Rect (260, 200, 200, 34), "" + PlayerPrefs.GetInt ("TotalScore"), skin.customStyles [1]);
			// Saves the total through DataManager before loading the HighScore scene.
			if(GUI.Button (new Rect(550, 300, 82, 62), "", skin.customStyles[2])){
				data.SavePoint(PlayerPrefs.GetInt("TotalScore"));
				Application.LoadLevel ("HighScore");

			}
			// Runs on every OnGUI call while dead. It removes every enemy-tagged object except the
			// one named Boss and disables the pause button.
			GameObject[] enemies = GameObject.FindGameObjectsWithTag ("enemy");
			foreach (GameObject enemy in enemies) {
				if (enemy.name != "Boss") {
					Destroy (enemy);
				}
			}
			GameObject.Find ("pause_button").GetComponent<UIButton>().enabled = false;
		


		}

		GUI.depth = 0;

		// Calculate health ratio
		var healthRatio = health / MAX_HEALTH;

		// Draw HP
		GUI.DrawTexture(new Rect(600, 230, healthRatio * 100, 5), healthBarTexture, ScaleMode.StretchToFill, true, 10);

		// Draw the background over the health ratio.
		GUI.DrawTexture(new Rect(600, 230, 100, 5), healthBarBackground, ScaleMode.StretchToFill, true, 10);
	}

}
