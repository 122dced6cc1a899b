/*
 * Flies a thrown spear and turns its hits into damage. Start reads damage, headshot multiplier and
 * critical chance at the levels saved in PlayerPrefs, and FixedUpdate keeps the spear pointed
 * along its velocity. Hitting ground plants an inGround copy and calls GameControl.StartTimer.
 * Hitting a creep's head, body or armor collider scales the damage and hands it to HitEnemy, which
 * messages the creep, shows the number and effects and destroys the spear.
 */
using UnityEngine;

public class SpearController : MonoBehaviour {
	
	float damage, headshotDame;
	int currentWeaponLevel;
	float criticalChance;
	int currentCriticalLevel;
	
	public GameObject inGround; //after hit wall, draw spear in wall
	DataManager data;
	public GameObject fire;
	public GameObject lightning;
	public GameObject lightningStrike;

	public GameObject displayDame;
	
	GameControl control;
	
	public GameObject projectTileLine;
	void DisplayProjectileLine()
	{
		//emit dots
		Instantiate(projectTileLine, transform.position, Quaternion.identity);
	}
	
	// Use this for initialization
	void Start () {
		Instantiate(projectTileLine, transform.position, Quaternion.identity);
		
		// Every object tagged dot goes, clearing the trail of an earlier throw before FixedUpdate
		// draws this one.
		GameObject[] dotObjects = GameObject.FindGameObjectsWithTag("dot");
		
		foreach(GameObject g in dotObjects)
		{Destroy(g);}
		
		data = GameObject.Find("DataManager").GetComponent<DataManager>();
		
		// In scene 21 no GameControl is looked up, so control stays null and a ground hit starts
		// no timer.
		if(Application.loadedLevel != 21)
		{control = GameObject.Find("GameControl").GetComponent<GameControl>();}
		
		currentWeaponLevel = PlayerPrefs.GetInt("CurrentWeaponLevel");
		damage = data.getSpearStat()[currentWeaponLevel].dmg;
		
		headshotDame = data.getSpearStat()[currentWeaponLevel].headshot_multi_dmg;
		
		currentCriticalLevel = PlayerPrefs.GetInt("CurrentCriticalLevel");
		
		criticalChance = data.getCharacterStat()[currentCriticalLevel].critical;
		
		if(PlayerPrefs.GetInt("CurrentPower1Level") >= 1)
		{
			GameObject fr = Instantiate(fire, transform.position, transform.rotation);
			fr.transform.parent = this.gameObject.transform;
		}
	}
	
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.collider.tag == "ground")
		{
			GameObject MySpear = Instantiate(inGround, transform.position, transform.rotation);
			
			Destroy(this.gameObject);
			Destroy(MySpear, 2f);
			if(control!=null)
			{control.StartTimer();}
		}
		
		else if(other.collider.tag == "head")
		{
			damage = damage * headshotDame;
			Instantiate(Resources.Load("Prefabs/Effect/headshot"), new Vector2(transform.position.x,transform.position.y + 0.2f), Quaternion.identity);
			HitEnemy(other, damage);
		}
		
		else if(other.collider.tag == "body" || other.collider.tag == "armor")
		{
			// Range(0, 100) gives 0 to 99, so a criticalChance of 15 crits on 15 of the 100
			// values: 10 damage becomes 20, and on armor it is halved back to 10.
			int checkCritical = Random.Range(0,100);
			if(checkCritical < criticalChance)
			{
				damage = damage*2;
				Instantiate(Resources.Load("Prefabs/Effect/critical"), new Vector2(transform.position.x,transform.position.y + 0.2f), Quaternion.identity);
			}
			//armor takes half dame
			if(other.collider.tag == "armor")
			{damage = damage/2;}
			HitEnemy(other, damage);
		}
		
	}
	
	void HitEnemy(Collision2D other, float dame)
	{
		// The hit collider is a head, body or armor child, so its parent is the creep that
		// receives ApplyDame.
		other.transform.parent.SendMessage("ApplyDame",dame);
		// The int cast truncates, so 12.7 damage is shown as -12.
		DisplayDame((int)dame);
		
		// Child 0 is the tip that Prefabs places ahead of the point; the fire child added in Start
		// comes after it.
		GameObject blood = Instantiate(Resources.Load("Prefabs/Effect/blooding"), this.gameObject.transform.GetChild(0).position, Quaternion.identity) as GameObject;
		Destroy(blood, 0.7f);
		
		//lightning at the hit point, strike from power level 3
		if(PlayerPrefs.GetInt("CurrentPower2Level") >= 1)
		{
			GameObject lgt = Instantiate(lightning, this.gameObject.transform.GetChild(0).position, Quaternion.identity);
			Destroy(lgt, 0.5f);
		}
		if(PlayerPrefs.GetInt("CurrentPower2Level") >= 3)
		{
			GameObject strike = Instantiate(lightningStrike, this.gameObject.transform.GetChild(0).position, Quaternion.identity);
			Destroy(strike, 0.5f);
		}
		Destroy(this.gameObject);
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		Vector2 v = GetComponent<Rigidbody2D>().velocity;
		// Minus 90 because the spear points along local +y: a velocity of (1, 1) gives 45 - 90 =
		// -45 degrees. With a 0.02 s step the Slerp weight of 1.8 clamps to 1, so the spear snaps
		// to its heading.
		float angle = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg - 90;
		
		Quaternion newDir = Quaternion.AngleAxis(angle, Vector3.forward);
		transform.rotation = Quaternion.Slerp(transform.rotation, newDir, 90 * Time.deltaTime);
		
		if(Application.loadedLevel <= 11)
		{
			DisplayProjectileLine();
		}
		
		if(gameObject.transform.position.x > 7.5f || gameObject.transform.position.y  > 4.5)
		{
			Destroy(gameObject); 
		}
		
	}
	
	void DisplayDame(float dame)
	{
		//show dame
		GameObject damageText= Instantiate(displayDame, Camera.main.WorldToViewportPoint(transform.position),Quaternion.identity);
		damageText.GetComponent<GUIText>().text = "-"+ dame.ToString();
	}
}
