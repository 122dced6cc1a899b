/*
 * Controls one ground enemy that walks left toward "target", stops within attackRange and dies
 * when its hit points run out. References are found in Awake, and stats are copied in Start from
 * the first row DataManager returns. Update then moves the enemy, feeds the distance to the
 * Animator and runs the death sequence. Hit points drop through ApplyDame, called directly or once
 * per tick by ApplyBurnDame. SlowDown temporarily scales velocity, and the canBurned and canSlow
 * flags block overlapping effects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DZombieController : MonoBehaviour {
	public GameObject displayDame;
	public GameObject gameObjectDie;
	
	
	private float velocity;
	private int hp;
	private float attackRange;
	private int damage;
	private int gain_score;	
	
	private Animator anim;
	private GameObject target;
	private float range;
	private GameControl control;
	private DataManager data;
	private bool canBurned=true;
	private bool canSlow=true;
	// Use this for initialization
	void Awake()
	{
		data = GameObject.Find ("DataManager").GetComponent<DataManager> ();
		control =GameObject.Find("GameControl").GetComponent<GameControl>();	
		target=GameObject.Find("target");
		anim = this.gameObject.GetComponent<Animator> ();
		range=this.gameObject.transform.position.x-target.transform.position.x;
		anim.SetFloat("range",range);
		
	}
	void Start () {
		
		// Every stat is read from index 0 of the returned list.
		velocity=data.getDZombieStat()[0].velocity;
		hp=data.getDZombieStat()[0].hp;
		attackRange=data.getDZombieStat()[0].attackRange;
		damage=data.getDZombieStat()[0].damage;
		gain_score=data.getDZombieStat()[0].gain_score;
	}
	
	// Update is called once per frame
	void Update () {
		range=this.gameObject.transform.position.x-target.transform.position.x;
		anim.SetFloat("range",range);
		//---move---
		if(range>=attackRange)
		{
			transform.Translate(Vector3.left* velocity * Time.deltaTime);
		}
		
		//---die---
		if(hp<=0)
		{
			// Fire is spawned only for weapon 0 at power level 3 or higher, at this enemy's x and
			// at the fixed height -2.8.
			if(PlayerPrefs.GetInt("ChosenWeapon")==0&&PlayerPrefs.GetInt("CurrentPower1Level")>=3)
			{
				Instantiate(Resources.Load("Prefabs/Effect/Fire") as GameObject, new Vector3(transform.position.x, -2.8f, 0), Quaternion.identity);
			}
			// The object is not removed until the end of the frame, so its position is still valid
			// for GameControl and the effects below.
			Destroy(gameObject);
			control.setPosition(this.gameObject.transform.position);
			control.UpdateEnemyKilled();
			control.UpdatePoint(gain_score);
			// The death animation is kept for 2 seconds. The Burn effect below, added for weapon 0
			// from power level 1, lasts 1 second.
			GameObject DieAnim = Instantiate (gameObjectDie , transform.position,Quaternion.identity);
			
			if(PlayerPrefs.GetInt("ChosenWeapon")==0&&PlayerPrefs.GetInt("CurrentPower1Level")>=1)
			{
				GameObject effect=Instantiate (Resources.Load("Prefabs/Effect/Burn"), transform.position , Quaternion.identity) as GameObject;
				GameObject.Destroy(effect,1f);
			}
			
			GameObject.Destroy(DieAnim,2f);
		}
		
	}
	
	void ApplyDame(int dame)
	{
		hp -= dame;
	}
	
	/// <summary>
	/// burn[0] is the damage per tick and burn[1] is the number of ticks, each 1 s apart after a
	/// 0.5 s delay. For example, {4, 2} takes 8 hit points. Setting canBurned false on the first
	/// tick makes a later burn skip its ticks.
	/// </summary>
	IEnumerator ApplyBurnDame(float[] burn)
	{
		
		yield return new WaitForSeconds(0.5f);
		
		if(canBurned)
		{
			int timer=0;
			while(timer<burn[1])
			{
				for(int i=0;i<burn[1];i++)
				{
					canBurned=false;
					this.ApplyDame((int)burn[0]);
					timer++;
					DisplayDame((int)burn[0]);
					yield return new WaitForSeconds(1f);
				}
			}
			
			canBurned=true;
		}
	}
	
	/// <summary>
	/// slow[0] is the fraction of speed removed and slow[1] is the duration in seconds. Dividing by
	/// the same factor afterwards restores the speed: 5 × 0.6 = 3, then 3 / 0.6 = 5.
	/// </summary>
	IEnumerator SlowDown(float[] slow)
	{
		if(canSlow)
		{
			canSlow=false;
			velocity*=(1-slow[0]);
			yield return new WaitForSeconds(slow[1]);
			canSlow=true;
			velocity/=(1-slow[0]);
		}
	}
	
	/// <summary>
	/// SendMessage calls ApplyDame on the target's components with this enemy's damage. A hit
	/// effect is then shown at the target for half a second.
	/// </summary>
	void Damage()
	{
		target.SendMessage("ApplyDame",damage);
		GameObject hit=Instantiate (Resources.Load("Prefabs/Effect/EnemyHit"),target.transform.position, Quaternion.identity) as GameObject;
                    GameObject.Destroy(hit,0.5f);
	}
	
	void DisplayDame(float dame)
	{
		GameObject dame_display = Instantiate(displayDame, Camera.main.WorldToViewportPoint(transform.position), Quaternion.identity);
				dame_display.GetComponent<GUIText>().text = "-" + dame.ToString();
	}
}
