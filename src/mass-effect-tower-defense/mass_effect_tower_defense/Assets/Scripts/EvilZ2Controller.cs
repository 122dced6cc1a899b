/*
 * Controls one flying enemy that drifts left toward "target" while bouncing up and down, then
 * attacks by dropping bombs. Awake gathers DataManager, GameControl, the target and the Animator.
 * Start copies stats from the first DataManager row and picks a random vertical speed. Update
 * moves the enemy, reports range to the Animator and handles death and scoring. ApplyDame,
 * ApplyBurnDame and SlowDown change hit points and velocity. Damage spawns a bomb and hands it
 * this enemy's damage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class EvilZ2Controller : MonoBehaviour {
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
	/// <summary>
	/// The vertical speed in use; it switches between the two stored signs below.
	/// </summary>
	private float ySpeed;
	private float negative_ySpeed;
	private float positive_yspeed;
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
		
		velocity=data.getEvilZ2Stat()[0].velocity;
		hp=data.getEvilZ2Stat()[0].hp;
		attackRange=data.getEvilZ2Stat()[0].attackRange;
		damage=data.getEvilZ2Stat()[0].damage;
		gain_score=data.getEvilZ2Stat()[0].gain_score;
		// Each instance draws its own vertical speed between 0.6 and 0.8, so several of these
		// enemies bob out of step. Both signs are stored for the bounce in Update.
		ySpeed=UnityEngine.Random.Range(0.6f,0.8f);
		negative_ySpeed=-ySpeed;
		positive_yspeed=ySpeed;
	}
	
	// Update is called once per frame
	void Update () {
		range=this.gameObject.transform.position.x-target.transform.position.x;
		anim.SetFloat("range",range);
		//---move---
		if(range>=attackRange)
		{
			transform.Translate(new Vector2(-velocity*Time.deltaTime,ySpeed*Time.deltaTime));
			// At y 0.7 the vertical speed turns negative, and at -1.1 it turns positive, so the
			// enemy zigzags between those heights. The flip only happens while the enemy moves,
			// because it sits inside the range test.
			if(transform.position.y>=0.7f)
			{
				ySpeed=negative_ySpeed;
			}else if(transform.position.y<=-1.1f)
			{
				ySpeed=positive_yspeed;
			}
		}
		
		//---die---
		if(hp<=0)
		{
			if(PlayerPrefs.GetInt("ChosenWeapon")==0&&PlayerPrefs.GetInt("CurrentPower1Level")>=3)
			{
				Instantiate(Resources.Load("Prefabs/Effect/Fire") as GameObject, new Vector3(transform.position.x, -2.8f, 0), Quaternion.identity);
			}
			// Destroy takes effect at the end of the frame, so the position used below is still
			// valid and this block runs only once.
			Destroy(gameObject);
			control.setPosition(this.gameObject.transform.position);
			control.UpdateEnemyKilled();
			control.UpdatePoint(gain_score);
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
	/// After a 0.5 s delay, burn[1] ticks each subtract (int)burn[0] and wait 1 s; for example, {3,
	/// 4} removes 12 hit points. A burn whose delay ends while another is ticking finds canBurned
	/// false and does nothing.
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
	/// velocity is multiplied by 1 - slow[0] for slow[1] seconds and then divided by the same
	/// factor. For example, 0.5 halves 2 to 1, then restores it to 2.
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
	/// The bomb is created at this enemy's position, and SetDame passes it the damage to deliver on
	/// impact.
	/// </summary>
	void Damage()
	{
		GameObject bomb=Instantiate (Resources.Load("Prefabs/Enemy/bomb"),transform.position, Quaternion.Euler(0 , 180 , 0)) as GameObject;
		bomb.SendMessage("SetDame",damage);
	}
	
	void DisplayDame(float dame)
	{
		GameObject dame_display = Instantiate(displayDame, Camera.main.WorldToViewportPoint(transform.position), Quaternion.identity);
				dame_display.GetComponent<GUIText>().text = "-" + dame.ToString();
	}
}
