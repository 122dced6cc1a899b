/*
 * Turns mouse swipes into thrown weapons and tracks the stamina that gates them. Awake reads the
 * chosen weapon and the strength, stamina-regen and multishoot levels from PlayerPrefs, then looks
 * up their values in DataManager; UpdateData repeats that lookup later. Each frame, Update runs
 * Swipe. Swipe records the press point, and on release it sizes and aims a shot from the drag
 * vector, spawns one projectile or a fan of arrows, and subtracts stamina. FixedUpdate refills
 * stamina, OnGUI draws it as a bar, and DisableShoot/EnableShoot decide whether a release may
 * shoot.
 */
using UnityEngine;

public class CharacterController : MonoBehaviour {

	Vector2 originPosition;
	Vector2 dragPosition;
	Vector2 shootVector;
	float shootPower;
	int currentShootPowerLevel;
	public GameObject[] weapon;
	public int weaponIndex;
	GameObject shootPoint;
	public Texture staminaBarTexture;
	public Texture staminaBarBackground;
	GameObject staminaBar;
	/// <summary>
	/// Last shot direction in degrees. Swipe overwrites it on every release, and the multishoot
	/// loop leaves it at the aim angle minus angleDiff.
	/// </summary>
	public float angle;
	float stamina;
	float staminaPerShoot;
	float staminaRegenRate;
	int currentStaminaRegenLevel;
	bool tired;
	float maxStamina=100f;
	Animator anim;
	float shootScale;
	DataManager data;
	public GameObject displayDame;
	public GameObject arrowMultishoot;
	int arrowNumbers;
	float angleDiff;
	/// <summary>
	/// Multiplier on staminaPerShoot; stays 1 unless multishoot stats are loaded.
	/// </summary>
	float staminaCost=1;
	float damePerBonusArrow;
	AudioSource[] audios;
	public bool canShoot=true;
	public Sprite[] weaponRender;

	void Awake(){
		data = GameObject.Find("DataManager").GetComponent<DataManager>();
		audios=this.gameObject.GetComponents<AudioSource>();
		// ChosenWeapon indexes weaponRender, weapon, audios and the animator's weapon parameter
		// alike, so each of those must hold an entry for it.
		weaponIndex = PlayerPrefs.GetInt("ChosenWeapon");
		GameObject.Find("hercules-12_8").GetComponent<SpriteRenderer>().sprite = weaponRender[weaponIndex];
		// Character stats are indexed by the stored level itself, while the power stats below use
		// level minus one.
		currentShootPowerLevel=PlayerPrefs.GetInt("CurrentStrengthLevel");
		shootPower= data.getCharacterStat()[currentShootPowerLevel].strength;
		anim=this.gameObject.GetComponent<Animator>();
		if (weaponIndex==2)
		shootPoint= GameObject.Find("ShootPoint");
		else
		shootPoint= GameObject.Find("ShootPoint2");
		stamina=maxStamina;
		currentStaminaRegenLevel= PlayerPrefs.GetInt("CurrentStaminaRegenLevel");
		staminaRegenRate= data.getCharacterStat()[currentStaminaRegenLevel].stamina;
		staminaBar= GameObject.Find("staminaBar");
		// An index outside 0 to 2 leaves staminaPerShoot at 0.
		switch(weaponIndex){
		case 0: staminaPerShoot=28f;break;
		case 1: staminaPerShoot=33f;break;
		case 2: staminaPerShoot=25f;break;
		}
		// Power-2 level 0 means multishoot is not taken; level n reads multishoot entry n-1.
		if (weaponIndex==2 && PlayerPrefs.GetInt("CurrentPower2Level")>=1){
			GetMultiShootStat();
		}
	}

	void Start () {
		anim.SetInteger("weapon", weaponIndex);
	}
	
	void Update () {
		Swipe ();
		anim.SetFloat ("stamina",stamina);
		// While the button is held, the animator gets the cursor's angle measured from the
		// screen's bottom-left corner. The local angle here hides the field of the same name.
		if (Input.GetMouseButton (0)) {
			Vector2 direction =new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			float angle= Mathf.Atan2(direction.y,direction.x)*Mathf.Rad2Deg;
			anim.SetFloat("angle",angle);

		}
	}

	/// <summary>
	/// Regen runs at the physics step, where Time.deltaTime returns the fixed step length.
	/// </summary>
	void FixedUpdate () {
		RegenStamina();
	}

	void Swipe() {
		// hotControl is 0 only when no IMGUI control holds the mouse, so presses on GUI buttons
		// don't start a swipe.
		if (Input.GetMouseButtonDown (0)&& GUIUtility.hotControl == 0) {
			originPosition = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			// A press inside the pixel box x 650 to 688, y 343 to 380 still records the origin but
			// does not switch the pose to ready.
			if (Input.mousePosition.x < 650 || Input.mousePosition.x > 688 ||Input.mousePosition.y < 343 ||Input.mousePosition.y > 380 ){
				anim.SetBool("isReady",true);
				anim.SetBool("isShoot",false);
			}
		}
 
		if (Input.GetMouseButtonUp (0) && canShoot==true&& GUIUtility.hotControl == 0) {
			// When not tired and stamina sits between 10 and one shot's cost, it is raised to
			// exactly the cost so this release can still fire. For example, 15 with cost 25
			// becomes 25 and ends at 0.
			if (stamina>10f && stamina<staminaPerShoot && tired ==false){
				stamina=staminaPerShoot;
			}
			dragPosition = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			shootVector = new Vector2 (dragPosition.x - originPosition.x, dragPosition.y - originPosition.y);
			float length =Mathf.Sqrt( shootVector.x * shootVector.x + shootVector.y * shootVector.y );

			float swipeAngle= Mathf.Atan2(shootVector.y,shootVector.x)*Mathf.Rad2Deg;
			// Drags pointing down-left (-179 to -90 degrees) or left and slightly up (140 to 180)
			// are reversed, so dragging backwards aims forwards: a drag at -135 degrees becomes
			// 45.
			if (swipeAngle <= -90f && swipeAngle >= -179f || swipeAngle <= 180f && swipeAngle >=140f){
				shootVector=-shootVector;
			}

			// Length is taken before normalizing. A zero drag normalizes to the zero vector, which
			// selects the tap branch below.
			shootVector.Normalize();
			// Scale rises 0.05 per 20 pixels of drag: 0 gives 0.3, up to 20 gives 0.4, 50 gives
			// 0.5, and anything over 240 caps at 1.
			if (length==0) shootScale=0.3f;
			else if (length<=20) shootScale=0.4f;
			else if (length>20 && length<=40) shootScale=0.45f;
			else if (length>40 && length<=60) shootScale=0.5f;
			else if (length>60 && length<=80) shootScale=0.55f;
			else if (length>80 && length<=100) shootScale=0.6f;
			else if (length>100 && length<=120) shootScale=0.65f;
			else if (length>120 && length<=140) shootScale=0.7f;
			else if (length>140 && length<=160) shootScale=0.75f;
			else if (length>160 && length<=180) shootScale=0.8f;
			else if (length>180 && length <=200) shootScale=0.85f;
			else if (length>200 && length<=220) shootScale=0.9f;
			else if (length>220 && length <=240) shootScale=0.95f;
			else if (length>240) shootScale=1f;
			angle= Mathf.Atan2(shootVector.y,shootVector.x)*Mathf.Rad2Deg;


			// A tap with enough stamina fires too, but a single weapon then flies at the fixed
			// vector (0.7, 0.2) times a per-weapon speed instead of strength and scale.
			if (shootVector.x==0f && shootVector.y==0f && stamina>= staminaPerShoot){
				anim.SetBool("isShoot",true);
				anim.SetBool("isReady",false);
				if (weaponIndex==2 && PlayerPrefs.GetInt("CurrentPower2Level")>=1){
					// The first arrow starts angleDiff*(arrowNumbers-1) above the aim and each
					// next one is angleDiff lower. With 3 arrows, 10 degrees and aim 30, they fly
					// at 50, 40 and 30.
					angle+=angleDiff*(arrowNumbers-1);
					for (int i = 0; i<arrowNumbers; i++){
						GameObject newWeapon = Instantiate(arrowMultishoot, shootPoint.transform.position, Quaternion.Euler(0,0,angle + 270));
						float[] shootPara = new float[2]{shootPower,shootScale};
						// Arrows receive strength and scale as one two-float message; no velocity
						// is set here.
						newWeapon.SendMessage("ApplyShootPower", shootPara);
						angle-=angleDiff;
						// Only arrows after the first are sent the bonus damage value.
						if (i>0){
							newWeapon.SendMessage("SetArrowDame",damePerBonusArrow);
						}
					}
					audios[weaponIndex].Play();

				}
				else
				{GameObject newWeapon = Instantiate(weapon[weaponIndex], shootPoint.transform.position, Quaternion.Euler(0,0,270f + angle));	
				shootVector=new Vector2 (0.7f, 0.2f);
				if (weaponIndex==0)
					newWeapon.GetComponent<Rigidbody2D>().velocity =shootVector * 3.9f;
				else if (weaponIndex ==1)
					newWeapon.GetComponent<Rigidbody2D>().velocity =shootVector * 4.5f;
				else
					newWeapon.GetComponent<Rigidbody2D>().velocity =shootVector * 3f;
				audios[weaponIndex].Play();}
				// With multishoot loaded, the cost is scaled by its stamina_cost; otherwise
				// staminaCost is 1.
				stamina-=staminaPerShoot*staminaCost;
			}
			else if (stamina>= staminaPerShoot) {
				anim.SetBool("isShoot",true);
				anim.SetBool("isReady",false);
				if (weaponIndex==2 && PlayerPrefs.GetInt("CurrentPower2Level")>=1){
					angle+=angleDiff*(arrowNumbers-1);
					for (int i = 0; i<arrowNumbers; i++){
						GameObject newWeapon = Instantiate(arrowMultishoot, shootPoint.transform.position, Quaternion.Euler(0,0,angle + 270));
						float[] shootPara = new float[2]{shootPower,shootScale};
						newWeapon.SendMessage("ApplyShootPower", shootPara);
						angle-=angleDiff;
						if (i>0){
							newWeapon.SendMessage("SetArrowDame",damePerBonusArrow);
						}
					}
					audios[weaponIndex].Play();
			
				}
				else
				{GameObject newWeapon = Instantiate(weapon[weaponIndex], shootPoint.transform.position, Quaternion.Euler(0,0,270f + angle));
				newWeapon.GetComponent<Rigidbody2D>().velocity =shootVector * shootPower * shootScale;
				audios[weaponIndex].Play();}
				stamina-=staminaPerShoot*staminaCost;
			}
		}
	}

	public void ResetAnimation(){
		anim.SetBool("isShoot",false);
		anim.SetBool("isReady",true);

	}

	/// <summary>
	/// There are two regen speeds with a gap between them. At or below 10 the rate halves and tired
	/// is set; the full rate returns only at one shot's cost or more. In between, the last state
	/// holds: rising from 5 to 20 with cost 25 stays tired at half rate.
	/// </summary>
	void RegenStamina () {
		if (stamina<=10f) {
			staminaRegenRate=data.getCharacterStat()[currentStaminaRegenLevel].stamina * 0.5f;
			anim.SetBool("isTired",true);
			tired=true;
			}
		if (stamina>=staminaPerShoot) {
			staminaRegenRate= data.getCharacterStat()[currentStaminaRegenLevel].stamina;
			anim.SetBool("isTired",false);
			tired=false;
			}
		// Rate is per second, and the total is clamped to maxStamina (100).
		stamina+=Time.deltaTime*staminaRegenRate;
		if (stamina>maxStamina) stamina=maxStamina;
	}

	void OnGUI() {
		GUI.depth = 0;
		Vector2 staminaBarScreenPos =Camera.main.WorldToScreenPoint(staminaBar.transform.position);
		// GUI rectangles measure y from the top and screen points from the bottom, so y is
		// flipped.
		staminaBarScreenPos.y = Screen.height - staminaBarScreenPos.y;
		float ratio = (stamina / maxStamina);
		// The fill is stamina/100 of a bar a tenth of the screen wide; the background is drawn
		// afterwards over the same full-width rect.
		GUI.DrawTexture(new Rect(staminaBarScreenPos.x, staminaBarScreenPos.y, ratio* Screen.width*0.1f , Screen.height*0.02f), staminaBarTexture, ScaleMode.StretchToFill, true, 10.0F);
		GUI.DrawTexture(new Rect(staminaBarScreenPos.x, staminaBarScreenPos.y, Screen.width*0.1f ,Screen.height*0.02f ), staminaBarBackground, ScaleMode.StretchToFill, true, 10.0F);
	}

	/// <summary>
	/// Re-reads the strength and regen levels and re-arms the animator. The multishoot block
	/// repeats GetMultiShootStat without logging.
	/// </summary>
	public void UpdateData(){
		currentShootPowerLevel=PlayerPrefs.GetInt("CurrentStrengthLevel");
		shootPower= data.getCharacterStat()[currentShootPowerLevel].strength;
		currentStaminaRegenLevel= PlayerPrefs.GetInt("CurrentStaminaRegenLevel");
		staminaRegenRate= data.getCharacterStat()[currentStaminaRegenLevel].stamina;
		anim.SetBool("isShoot",false);
		anim.SetBool("isReady",false);
		anim.SetInteger("weapon", weaponIndex);
		anim.SetBool("active", true);
		if (weaponIndex==2 && PlayerPrefs.GetInt("CurrentPower2Level")>=1){
			int lvl=PlayerPrefs.GetInt("CurrentPower2Level")-1;
			arrowNumbers=data.getMultishootStat()[lvl].arrow_number;
			angleDiff=data.getMultishootStat()[lvl].angle_diff;
			staminaCost=data.getMultishootStat()[lvl].stamina_cost;
			damePerBonusArrow=data.getMultishootStat()[lvl].dame_per_bonus_arrow;
		}



	}
	/// <summary>
	/// Copies the multishoot row for power-2 level n from entry n-1. Awake calls it only when that
	/// level is at least 1.
	/// </summary>
	void GetMultiShootStat(){
		int lvl=PlayerPrefs.GetInt("CurrentPower2Level")-1;
		arrowNumbers=data.getMultishootStat()[lvl].arrow_number;
			Debug.Log ("arrowNums:"+ arrowNumbers);
			angleDiff=data.getMultishootStat()[lvl].angle_diff;
			Debug.Log ("angleDiff: "+ angleDiff);
		staminaCost=data.getMultishootStat()[lvl].stamina_cost;
			Debug.Log ("stamina: " + staminaCost);
		damePerBonusArrow=data.getMultishootStat()[lvl].dame_per_bonus_arrow;
		Debug.Log ("dameBonus: " + damePerBonusArrow);
	}

	void DisplayDame(float dame){
		
		// The text object is placed in viewport coordinates, the 0-to-1 space that GUIText
		// positions use.
		GameObject display=Instantiate(displayDame, Camera.main.WorldToViewportPoint(transform.position), Quaternion.identity); 
		display.GetComponent<GUIText> ().text = "-" + dame.ToString ();

	}
	/// <summary>
	/// Blocks shots on release only; presses still set the ready pose.
	/// </summary>
	public void DisableShoot(){
		canShoot=false;
	}
	public void EnableShoot(){
		canShoot=true;
	}

}
