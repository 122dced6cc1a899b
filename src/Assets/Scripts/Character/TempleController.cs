/*
 * Keeps the temple's health for the level saved under "CurrentTempleLevel", reading hit points
 * from DataManager's Temple rows. ApplyDame lowers health, feeds the remaining percentage to the
 * parent Animator, and plays the damaged sound or, once, the death sound. UpdateHealth refills
 * health for another level.
 */
using UnityEngine;

public class Temple
{
	public int building_lvl { get; set; }
	public int hp { get; set; }
	public int cost { get; set; }
}

public class TempleController : MonoBehaviour {
	private int health;
	private int maxHealth;
	int currentTempleLevel;
	private Animator anim;
	private DataManager data;

	AudioSource[] audios;
	AudioSource templeDamaged;
	AudioSource templeDeath;
	bool templeDeathPlay;

	void Awake()
	{
		audios = gameObject.GetComponents<AudioSource>();
		// Needs two AudioSources on this object: the damaged sound first, the death sound second.
		templeDamaged = audios[0];
		templeDeath = audios[1];
		
		data = GameObject.Find("DataManager").GetComponent<DataManager>();
		//assign animator
		anim = gameObject.GetComponentInParent<Animator>();
	}
	
	// Use this for initialization
	void Start () {
		currentTempleLevel = PlayerPrefs.GetInt("CurrentTempleLevel");
		health = data.getTempleStat()[currentTempleLevel].hp;
		maxHealth = health;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void ApplyDame(int dame)
	{
		if(health > 0)
		{
			health = health - dame;
			float percent = ((float)health/maxHealth)*100; 
			anim.SetFloat("percent", percent);
			//sound damaged when the health falls to or past 80, 60, 40 or 20 percent
			if(health > 0 && Mathf.CeilToInt(health*5f/maxHealth) < Mathf.CeilToInt((health + dame)*5f/maxHealth))
			{
				// With maxHealth 100, a hit from 85 to 65 compares ceil(3.25)=4 with ceil(4.25)=5,
				// so the sound plays.
				templeDamaged.Play();
			}
			
		}
		if(health<0)
		{
			health = 0;
		}
		//play sound death
		if(health == 0 && !templeDeathPlay)
		{
			templeDeath.Play();
			templeDeathPlay = true;
		}

	}
	
	public int getHealth()
	{
		return health;
	}
	
	/// <summary>
	/// Resets maxHealth as well, so the temple is back at full health for the new level.
	/// </summary>
	public void UpdateHealth(int level)
	{
		health = data.getTempleStat()[level].hp;
		maxHealth = health;
	}
	
}
