/*
 * Launches a physics tire up and left on spawn, then each frame checks whether it has passed the x
 * position of the object named "target"; if so it sends that object its damage and destroys
 * itself. Any "weapon"-tagged contact, by collision or trigger, spawns a brief effect and destroys
 * both objects.
 */
using UnityEngine;

public class TireController : MonoBehaviour {

    private GameObject target;
    private int hp = 200;
    private int damage = 200;

	// Use this for initialization
	void Start () {
        this.GetComponent<Rigidbody2D>().AddForce(new Vector2(-200, 200));
        // Looked up by name once; Update reads it every frame, so the scene must contain an object
        // named "target".
        target = GameObject.Find("target");
	}
	
	// Update is called once per frame
	void Update () {
        // Only x is compared, so height does not matter once the tire moves left of the target.
        if (this.transform.position.x < target.transform.position.x)
        {
            Dame();
            GameObject.Destroy(this.gameObject);
        }
    }
        void OnCollisionEnter2D(Collision2D other)
        {
            if (other.gameObject.tag == "weapon")
            {
                GameObject cloned = Instantiate(Resources.Load("Prefabs/Enemy/tire_collision"), this.transform.position, Quaternion.identity) as GameObject;
                // The effect clone removes itself after 0.67 seconds.
                GameObject.Destroy(cloned, 0.67f);
                GameObject.Destroy(gameObject);
                GameObject.Destroy(other.gameObject);
            }
        }

        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.gameObject.tag == "weapon")
            {
                GameObject cloned = Instantiate(Resources.Load("Prefabs/Enemy/tire_collision"), this.transform.position, Quaternion.identity) as GameObject;
                GameObject.Destroy(cloned, 0.67f);
                GameObject.Destroy(gameObject);
                GameObject.Destroy(other.gameObject);
            }
        }
        
        private void Dame()
        {
            // SendMessage runs an ApplyDame method on every script attached to the target, passing
            // damage (200).
            target.SendMessage("ApplyDame",damage);
        }
        private void SlowDown(float[] slow)
        {
        }
}
