/*
 * Moves a bomb left at one unit per second until it reaches the x of "airtarget", then sends its
 * stored damage to "target" through ApplyDame and leaves an explosion for one second. SetDame must
 * arrive first, or the damage sent is zero. A weapon-tagged collider, by collision or trigger,
 * destroys the bomb early with a 0.67 s effect instead.
 */
using UnityEngine;

public class EvilZBomb : MonoBehaviour {
	
	private int dame;
	private GameObject temple;
	private GameObject target;
	// Use this for initialization
	void Start () {	
	GetComponent<Rigidbody2D>().velocity = new Vector2(-1f, 0f);	
	target=GameObject.Find("airtarget");
	temple=GameObject.Find("target");
	}
	
	// Update is called once per frame
	void Update () {
		// The test compares only x, so the bomb explodes on crossing that line whatever its
		// height.
		if(transform.position.x<=target.transform.position.x)
		{
			Damage();
		}
	}
	
	void SetDame(int dmg)
	{
		dame=dmg;
	}
	
	void Damage()
	{
		temple.SendMessage("ApplyDame",dame);
		// Destruction is deferred to the end of the frame, so the explosion below still spawns at
		// the bomb's position.
		Destroy(this.gameObject);
		GameObject boom=Instantiate (Resources.Load("Prefabs/Enemy/bomb_explosion"),transform.position, Quaternion.identity) as GameObject;
                    GameObject.Destroy(boom,1f);
	}
	
	void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "weapon")
        {
            Destroy(gameObject);
			GameObject boom=Instantiate (Resources.Load("Prefabs/Enemy/bomb_collision"),transform.position, Quaternion.identity) as GameObject;
                    GameObject.Destroy(boom,0.67f);
        }
    }
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "weapon")
        {
            Destroy(this.gameObject);
			GameObject boom=Instantiate (Resources.Load("Prefabs/Enemy/bomb_collision"),transform.position, Quaternion.identity) as GameObject;
                    GameObject.Destroy(boom,0.67f);
        }
	}
}
