/*
 * Awake finds DataManager, GameControl and the object named target; Start copies this type's
 * stats; Update walks the enemy left until it is within attack range and handles death once hp
 * reaches zero. ApplyDame and the burn and slow coroutines lower hp or speed, and Damage hits
 * target directly with a short hit effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LightZombieController : MonoBehaviour {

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

    private bool canBurned = true;
    private bool canSlow = true;

    private GameControl control;
    private DataManager data;

    void Awake()
    {
        data = GameObject.Find("DataManager").GetComponent<DataManager>();
        control = GameObject.Find("GameControl").GetComponent<GameControl>();
        target = GameObject.Find("target");
        anim = gameObject.GetComponent<Animator>();
        range = gameObject.transform.position.x - target.transform.position.x;
        anim.SetFloat("range", range);
    }

    // Use this for initialization
    void Start () {
        // Every stat comes from element 0 of the returned list, so only the first entry is used.
        velocity = data.getLightZombieStat()[0].velocity;
        hp = data.getLightZombieStat()[0].hp;
        attackRange = data.getLightZombieStat()[0].attackRange;
        damage = data.getLightZombieStat()[0].damage;
        gain_score = data.getLightZombieStat()[0].gain_score;
    }
	
	// Update is called once per frame
	void Update () {
        range = gameObject.transform.position.x - target.transform.position.x;
        anim.SetFloat("range", range);

        // Walks left only while the gap is at least attackRange; e.g. at x = 5 with target at x =
        // -3 the range is 8, so with attackRange 1.5 it keeps moving until the gap drops below
        // 1.5.
        if (range >= attackRange)
        {
            
            transform.Translate(Vector3.left * velocity * Time.deltaTime);
        }

        if(hp <= 0)
        {
            if (PlayerPrefs.GetInt("ChosenWeapon") == 0)
            {
                if (PlayerPrefs.GetInt("CurrentPower1Level") >= 3)
                {
                    Instantiate(Resources.Load("Prefabs/Effect/Fire") as GameObject, new Vector3(transform.position.x, -2.8f, 0f), Quaternion.identity);
                }

            }
            // Destroy takes effect at the end of the frame, so the lines below can still read this
            // object's position for GameControl and the death effects.
            Destroy(this.gameObject);
            control.setPosition(gameObject.transform.position);
            control.UpdateEnemyKilled();
            control.UpdatePoint(gain_score);
            GameObject dieAnim = Instantiate(gameObjectDie, transform.position, Quaternion.identity);
            if (PlayerPrefs.GetInt("ChosenWeapon") == 0)
            {
                if (PlayerPrefs.GetInt("CurrentPower1Level") >= 1)
                {
                    GameObject burn = (GameObject)Instantiate(Resources.Load("Prefabs/Effect/Burn"), transform.position, Quaternion.identity);
                    Destroy(burn, 1f);
                }
                
            }
            
            Destroy(dieAnim, 2f);
        }
    }

    void ApplyDame(int dame)
    {
        hp -= dame;
    }

    /// <summary>
    /// After a 0.5 s delay it applies burn[0] as int damage once per second for burn[1] ticks; e.g.
    /// {20, 3} hits for 20 at 0.5, 1.5 and 2.5 s. A burn that reaches its check while canBurned is
    /// false is skipped.
    /// </summary>
    private IEnumerator ApplyBurnDame(float[] burn)
    {
        yield return new WaitForSeconds(0.5f);

        if (canBurned)
        {
            int timer = 0;

            while (timer < burn[1])
            {
                for (int i = 0; i < burn[1]; i++)
                {
                    canBurned = false;
                    ApplyDame((int)burn[0]);
                    timer++;
                    DisplayDame((int)burn[0]);
                    yield return new WaitForSeconds(1f);
                }
            }

            canBurned = true;

        }
    }

    private IEnumerator SlowDown(float[] slow)
    {
        if (canSlow)
        {
            canSlow = false;
            // slow[0] is the share of speed removed for slow[1] seconds; e.g. velocity 2 with
            // slow[0] = 0.25 drops to 1.5, and dividing by 0.75 afterwards restores 2.
            velocity = velocity * (1 - slow[0]);
            yield return new WaitForSeconds(slow[1]);
            canSlow = true;
            velocity = velocity / (1 - slow[0]);
        }
    }

    void Damage()
    {
        target.SendMessage("ApplyDame", damage);
        GameObject hit = (GameObject)Instantiate(Resources.Load("Prefabs/Effect/EnemyHit"), target.transform.position, Quaternion.identity);
        Destroy(hit, 0.5f);
    }

    private void DisplayDame(float dame)
    {
        // GUIText is placed in viewport coordinates from 0 to 1, so the world position is
        // converted first.
        GameObject dameText = Instantiate(displayDame, Camera.main.WorldToViewportPoint(transform.position), Quaternion.identity);
        dameText.GetComponent<GUIText>().text = "-" + dame.ToString();
    }
}
