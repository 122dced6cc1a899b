/*
 * Handles one fired arrow. On Start it reads damage, the headshot multiplier and the critical
 * chance from DataManager, using levels saved in PlayerPrefs, and may attach a poison effect. On
 * collision it branches on the tag: ground leaves a stuck arrow for two seconds and calls
 * GameControl's StartTimer. Head, body and armor hits each send ApplyDame to the collider's
 * parent, show the number and destroy the arrow. FixedUpdate turns the arrow along its velocity
 * and removes it once it leaves the play area.
 */
using UnityEngine;

public class BowController : MonoBehaviour {
	
	float damage, headshotDame;
	int currentWeaponLevel;
	Vector3 shootDirection;
	float angle;
	Vector3 velocity;
	Vector3 origin;
	float criticalChance;
	int currentCriticalLevel;
	
	public GameObject inGround; //after hit wall, draw arrow in wall
	DataManager data;
	public GameObject poisonEffect;

	public GameObject displayDame;
	
	float damePerArrow = 1;
	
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
		
		// Removes every object tagged dot, clearing the trail left by earlier shots.
		GameObject[] dotObjects = GameObject.FindGameObjectsWithTag("dot");
		
		foreach(GameObject g in dotObjects)
		{Destroy(g);}
		
		data = GameObject.Find("DataManager").GetComponent<DataManager>();
		
		// Scene 21 skips the GameControl lookup, so control stays null there and ground hits skip
		// StartTimer.
		if(Application.loadedLevel != 21)
		{control = GameObject.Find("GameControl").GetComponent<GameControl>();}
		
		currentWeaponLevel = PlayerPrefs.GetInt("CurrentWeaponLevel");
		// Damage is computed once here, so SetArrowDame changes it only if called before Start.
		damage = data.getBowStat()[currentWeaponLevel].dmg * damePerArrow;
		
		headshotDame = data.getBowStat()[currentWeaponLevel].headshot_multi_dmg;
				
		currentCriticalLevel = PlayerPrefs.GetInt("CurrentCriticalLevel");
		
		// The chance is a percentage compared with Random.Range(0,100), which yields 0 to 99; a
		// chance of 15 succeeds on 15 of those 100 values.
		criticalChance = data.getCharacterStat()[currentCriticalLevel].critical;
		
		// Power 1 at level 1 or more attaches a poison effect that travels with the arrow; level 2
		// or more adds a poison burst on each enemy hit.
		if(PlayerPrefs.GetInt("CurrentPower1Level") >= 1)
		{
			GameObject psn = Instantiate(poisonEffect, transform.position, transform.rotation);
			psn.transform.parent = this.gameObject.transform;
		}
	}
	
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.collider.tag == "ground")
		{
			GameObject MyArrow = Instantiate(inGround, transform.position, transform.rotation);
			
			Destroy(this.gameObject);
			Destroy(MyArrow, 2f);
			if(control!=null)
			{control.StartTimer();}
		}
		
		else if(other.collider.tag == "head")
		{
			// Head hits use the headshot multiplier and skip the critical roll.
			damage = damage * headshotDame;
			Instantiate(Resources.Load("Prefabs/Effect/headshot"), new Vector2(transform.position.x,transform.position.y + 0.2f), Quaternion.identity);
			//sau khi va cham tra ve trigger cho enemy
			other.transform.parent.SendMessage("ApplyDame",damage);
			DisplayDame((int)damage);
			
			GameObject blood = Instantiate(Resources.Load("Prefabs/Effect/blooding"), this.gameObject.transform.GetChild(0).position, Quaternion.identity) as GameObject;
			Destroy(blood, 0.7f);
			
			if(PlayerPrefs.GetInt("CurrentPower1Level") >= 2)
			{
				GameObject psned = Instantiate(Resources.Load("Prefabs/Effect/Poison"), this.gameObject.transform.GetChild(0).position, Quaternion.identity) as GameObject;
				Destroy(psned,0.5f);
			}
			Destroy(this.gameObject);
		}
		
		else if(other.collider.tag == "body")
		{
			int checkCritical = Random.Range(0,100);
			if(checkCritical < criticalChance)
			{
				damage = damage*2;
				Instantiate(Resources.Load("Prefabs/Effect/critical"), new Vector2(transform.position.x,transform.position.y + 0.2f), Quaternion.identity);
			}
			other.transform.parent.SendMessage("ApplyDame",damage);
			DisplayDame((int)damage);
			GameObject blooded = Instantiate(Resources.Load("Prefabs/Effect/blooding"), this.gameObject.transform.GetChild(0).position, Quaternion.identity) as GameObject;
			Destroy(blooded, 0.7f);
			
			if(PlayerPrefs.GetInt("CurrentPower1Level") >= 2)
			{
				GameObject psned = Instantiate(Resources.Load("Prefabs/Effect/Poison"), this.gameObject.transform.GetChild(0).position, Quaternion.identity) as GameObject;
				Destroy(psned,0.5f);
			}
			Destroy(this.gameObject);
		}
		
		else if(other.collider.tag == "armor")
		{
			int checkCritical = Random.Range(0,100);
			if(checkCritical < criticalChance)
			{
				damage = damage*2;
				Instantiate(Resources.Load("Prefabs/Effect/critical"), new Vector2(transform.position.x,transform.position.y + 0.2f), Quaternion.identity);
			}
			// Armor halves the damage after the critical roll: 10 becomes 20 on a critical, and
			// then 10 is applied.
			other.transform.parent.SendMessage("ApplyDame",damage/2);
			// The cast comes before the division, so 15.0 damage shows as 7 while 7.5 is applied.
			DisplayDame((int)damage/2);
			
			GameObject blooded = Instantiate(Resources.Load("Prefabs/Effect/blooding"), this.gameObject.transform.GetChild(0).position, Quaternion.identity) as GameObject;
			Destroy(blooded, 0.7f);
			if(PlayerPrefs.GetInt("CurrentPower1Level") >= 2)
			{
				GameObject psned = Instantiate(Resources.Load("Prefabs/Effect/Poison"), this.gameObject.transform.GetChild(0).position, Quaternion.identity) as GameObject;
				Destroy(psned,0.5f);
			}
			Destroy(this.gameObject);
		}
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		Vector2 v = GetComponent<Rigidbody2D>().velocity;
		// The 90-degree offset aligns the sprite's local up axis with the velocity.
		float angle = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg - 90;
		
		Quaternion newDir = Quaternion.AngleAxis(angle, Vector3.forward);
		// Slerp clamps its factor to 1, so whenever a physics step is longer than 1/90 s the arrow
		// snaps straight to its heading.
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
	
	void SetArrowDame(float dame)
	{
		damePerArrow = dame;
		Debug.Log("dame: " + damage);
	}
}
