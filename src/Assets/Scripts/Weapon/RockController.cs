/*
 * Handles one thrown rock, reading base damage and critical chance on Start as the bow does.
 * Trigger contacts with Power 2 (bashing) let it pass through enemies, scaling damage by
 * dmg_over_unit per enemy and sending SlowDown. Collisions with Power 1 (bounce) let it keep
 * striking ground and enemies. Both modes share count and destroy the rock when count reaches
 * hits, which GetBashingStat or GetBounceStat reload on each contact. With neither power, it hits
 * once.
 */
using UnityEngine;

public class RockController : MonoBehaviour {
	float damage;
	int currentWeaponLevel;
	Vector3 shootDirection;
	float angle;
	Vector3 velocity;
	Vector3 origin;
	float criticalChance;
	int currentCriticalLevel;
	
	
	int currentLevel, hits;
	float dameOverUnit, slow, duration;
	int count;
	DataManager data;
	
	public GameObject displayDame;
	public GameObject projectTileLine;
	AudioSource[] audios;
	AudioSource hitEnemy, hitGround;
	
	
	void DisplayProjectileLine()
	{
		Instantiate(projectTileLine, transform.position, Quaternion.identity);
	}
	
	// Use this for initialization
	void Start () {
		Instantiate(projectTileLine, transform.position, Quaternion.identity);
		
		GameObject[] dotObjects = GameObject.FindGameObjectsWithTag("dot");
		foreach(GameObject g in dotObjects)
		{Destroy(g);}
		
		data = GameObject.Find("DataManager").GetComponent<DataManager>();
		
		currentWeaponLevel = PlayerPrefs.GetInt("CurrentWeaponLevel");	
		damage = data.getRockStat()[currentWeaponLevel].dmg;
				
		currentCriticalLevel = PlayerPrefs.GetInt("CurrentCriticalLevel");
		criticalChance = data.getCharacterStat()[currentCriticalLevel].critical;
		
		// Needs two AudioSources on this object: the enemy hit sound first, the ground hit sound
		// second.
		audios = gameObject.GetComponents<AudioSource>();
		hitEnemy = audios[0];
		hitGround = audios[1];
		
	}
	
	void Update()
	{
		// Only ever clears isTrigger, so with Power 2 the collider keeps whatever trigger setting
		// it already has.
		if(PlayerPrefs.GetInt("CurrentPower2Level") < 1)
		{
			gameObject.GetComponent<CircleCollider2D>().isTrigger = false;
		}
	
	}

		void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag == "ground")
		{
			// The rock is removed 0.05 s later, after the smoke and sound below have started.
			Destroy(gameObject, 0.05f);
			GameObject smoke = Instantiate(Resources.Load("Prefabs/Effect/smoke"), transform.position, Quaternion.identity) as GameObject;
			Destroy(smoke, 0.2f);
			hitGround.Play();
		}
		
		else if(other.gameObject.tag == "armor")
		{
			hitEnemy.Play();
			
			if(PlayerPrefs.GetInt("CurrentPower2Level") >= 1)
			{
				GetBashingStat();
				
				count++;
				
				int checkCritical = Random.Range(0,100);
				
				// Damage decays from the second enemy on and compounds: 20 with a factor of 0.8
				// gives 20, 16, then 12.8.
				if(count > 1)
				{
					damage *= dameOverUnit;
				}
				
				// Destroy waits until the end of the frame, so this last enemy is still damaged
				// and slowed below. hits is the table's value plus one, so a value of 2 lets the
				// rock strike 3 enemies.
				if(count == hits)
				{
					Destroy(gameObject);
				}
				
				// A critical doubles only this hit's copy, so it does not carry into the decayed
				// damage for later enemies.
				float hitDamage = damage;
				if(checkCritical < criticalChance)
				{
					hitDamage = damage*2;
					Instantiate(Resources.Load("Prefabs/Effect/critical"), new Vector2(transform.position.x,transform.position.y + 0.2f), Quaternion.identity);
				}
				// Armor takes half: 16 damage applies 8, or 16 on a critical.
				other.transform.parent.SendMessage("ApplyDame",hitDamage*0.5f);
				DisplayDame((int)hitDamage/2);
				
				// SlowDown receives the slow amount and its duration as a two-element array.
				float[] slowdown ={slow, duration};
				other.transform.parent.SendMessage("SlowDown", slowdown);
				
			}
			
			GameObject blood = Instantiate(Resources.Load("Prefabs/Effect/blooding"), other.transform.position, Quaternion.identity) as GameObject;
			Destroy(blood, 0.7f);
		}
		
		else if(other.gameObject.tag == "body")
		{
			hitEnemy.Play();
			
			if(PlayerPrefs.GetInt("CurrentPower2Level") >= 1)
			{
				GetBashingStat();
				
				count++;
				
				int checkCritical = Random.Range(0,100);
				
				if(count > 1)
				{
					damage *= dameOverUnit;
				}
				
				if(count == hits)
				{
					Destroy(gameObject);
				}
				
				float hitDamage = damage;
				if(checkCritical < criticalChance)
				{
					hitDamage = damage*2;
					Instantiate(Resources.Load("Prefabs/Effect/critical"), new Vector2(transform.position.x,transform.position.y + 0.2f), Quaternion.identity);
				}
				
				other.transform.parent.SendMessage("ApplyDame",hitDamage);
				DisplayDame((int)hitDamage);
				
				float[] slowdown ={slow, duration};
				other.transform.parent.SendMessage("SlowDown", slowdown);
			}
			
			GameObject blood = Instantiate(Resources.Load("Prefabs/Effect/blooding"), other.transform.position, Quaternion.identity) as GameObject;
			Destroy(blood, 0.7f);
		}
	}
	
	/// <summary>
	/// Fires only while the collider is not a trigger. With Power 1, each ground or enemy contact
	/// adds to count, which also includes earlier trigger hits.
	/// </summary>
	void OnCollisionEnter2D(Collision2D other)
	{
	if(PlayerPrefs.GetInt("CurrentPower1Level") >= 1)
		{
			// Reloads hits, slow and duration from the bounce row on each collision, replacing any
			// bashing values.
			GetBounceStat();
			
			if(other.collider.tag == "ground")
			{
				hitGround.Play();
				
				count ++;
				Debug.Log("count: "+count + " hit: "+hits);
				// With 2 bounces in the table, hits is 3, so the third counted contact destroys
				// the rock; only a ground contact adds smoke.
				if(count == hits)
				{
					
					Destroy(gameObject);
					//InstantiateAnimation
					GameObject smoke = Instantiate(Resources.Load("Prefabs/Effect/smoke"), transform.position, Quaternion.identity) as GameObject;
					Destroy(smoke, 0.2f);
				}
			}
			
			else if(other.collider.tag == "body" || other.collider.tag == "head")
			{
				hitEnemy.Play();
				
				if(PlayerPrefs.GetInt("CurrentPower1Level") >= 1)
				{
					
					count ++;
					
					int checkCritical = Random.Range(0,100);
					
					if(count == hits)
					{
						Destroy(gameObject);
					}
					
					
					float hitDamage = damage;
					if(checkCritical < criticalChance)
					{
						hitDamage = damage*2;
						Instantiate(Resources.Load("Prefabs/Effect/critical"), new Vector2(transform.position.x,transform.position.y + 0.2f), Quaternion.identity);
					}
					
					other.transform.parent.SendMessage("ApplyDame",hitDamage);
					DisplayDame((int)hitDamage);
					
					float[] slowdown ={slow, duration};
					other.transform.parent.SendMessage("SlowDown", slowdown);
				}
				
				
			}
			
			else if(other.gameObject.tag == "armor")
			{
				hitEnemy.Play();
				
				if(PlayerPrefs.GetInt("CurrentPower1Level") >= 1)
				{
					
					count ++;
					
					int checkCritical = Random.Range(0,100);
					
					if(count == hits)
					{
						Destroy(gameObject);
					}
					
					float hitDamage = damage;
					if(checkCritical < criticalChance)
					{
						hitDamage = damage*2;
						Instantiate(Resources.Load("Prefabs/Effect/critical"), new Vector2(transform.position.x,transform.position.y + 0.2f), Quaternion.identity);
					}
					
					other.transform.parent.SendMessage("ApplyDame",hitDamage/2);
					DisplayDame((int)hitDamage/2);
					
					float[] slowdown ={slow, duration};
					other.transform.parent.SendMessage("SlowDown", slowdown);
				}
				
			}
		}
		
		else
		{
			// Without Power 1, the first ground or enemy contact ends the rock.
			if(other.collider.tag == "ground")
			{
				Destroy(gameObject);
				//InstantiateAnimation
				GameObject smoke = Instantiate(Resources.Load("Prefabs/Effect/smoke"), transform.position, Quaternion.identity) as GameObject;
				Destroy(smoke, 0.2f);
			}
			
			else if(other.collider.tag == "body" || other.collider.tag == "head")
			{
				int checkCritical = Random.Range(0,100);
				
				if(checkCritical < criticalChance)
				{
					// The field is doubled in place; the rock is destroyed after this hit, so no
					// later hit reads it.
					damage = damage*2;
					Instantiate(Resources.Load("Prefabs/Effect/critical"), new Vector2(transform.position.x,transform.position.y + 0.2f), Quaternion.identity);
				}
				
				other.transform.parent.SendMessage("ApplyDame",damage);
				DisplayDame((int)damage);

				GameObject blood = Instantiate(Resources.Load("Prefabs/Effect/blooding"), other.transform.position, Quaternion.identity) as GameObject;
				Destroy(blood, 0.7f);
				
				Destroy(gameObject);
			}
			
			else if(other.gameObject.tag == "armor")
			{
				int checkCritical = Random.Range(0,100);

				if(checkCritical < criticalChance)
				{
					damage = damage*2;
					Instantiate(Resources.Load("Prefabs/Effect/critical"), new Vector2(transform.position.x,transform.position.y + 0.2f), Quaternion.identity);
				}
				
				// Armor halves after the critical: 20 becomes 40 and then 20 is applied; the
				// display casts first, so 15 shows as 7.
				other.transform.parent.SendMessage("ApplyDame",damage/2);
				DisplayDame((int)damage/2);
				
				GameObject blood = Instantiate(Resources.Load("Prefabs/Effect/blooding"), other.transform.position, Quaternion.identity) as GameObject;
				Destroy(blood, 0.7f);
				Destroy(gameObject);
				
			}
		}	
	}
	
	void FixedUpdate () {
		Vector2 v = GetComponent<Rigidbody2D>().velocity;
		float angle = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg - 90;
		
		Quaternion newDir = Quaternion.AngleAxis(angle, Vector3.forward);
		// Same rotation as the arrow: the sprite's up axis turns toward the velocity, snapping
		// when the physics step exceeds 1/90 s.
		transform.rotation = Quaternion.Slerp(transform.rotation, newDir, 90 * Time.deltaTime);
		
		if(Application.loadedLevel <= 11)
		{
			DisplayProjectileLine();
		}
		
	}
	
	void GetBashingStat()
	{
		// Saved level 1 maps to row 0; it is called only when Power 2 is at least 1, so the index
		// is never negative.
		currentLevel = PlayerPrefs.GetInt("CurrentPower2Level") - 1;
		hits = data.getBashingStat()[currentLevel].hits + 1;
		dameOverUnit = data.getBashingStat()[currentLevel].dmg_over_unit;
		slow = data.getBashingStat()[currentLevel].slow;
		duration = data.getBashingStat()[currentLevel].duration;
	}
	
	void GetBounceStat()
	{
		currentLevel = PlayerPrefs.GetInt("CurrentPower1Level") - 1;
		// The bounce count plus one gives the total contacts before removal; it is called only
		// when Power 1 is at least 1.
		hits = data.getBounceStat()[currentLevel].bounces + 1;
		dameOverUnit = data.getBounceStat()[currentLevel].dmg_over_unit;
		slow = data.getBounceStat()[currentLevel].slow;
		duration = data.getBounceStat()[currentLevel].duration;
	}
	
	void DisplayDame(int dame)
	{
		GameObject damageText= Instantiate(displayDame, Camera.main.WorldToViewportPoint(transform.position),Quaternion.identity);
		damageText.GetComponent<GUIText>().text = "-"+ dame.ToString();
	}
	
}
