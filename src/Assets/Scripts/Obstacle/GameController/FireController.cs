/*
 * Moves left at 2 units per second; once it passes the x of the object named target, it sends that
 * object 250 damage, plays a short fire effect there and destroys itself.
 */
using UnityEngine;

public class FireController : MonoBehaviour {

    private GameObject target;

    private int damage = 250;

    void Start () {
        target = GameObject.Find("target");
	}
	
	void Update () {
        transform.Translate(Vector3.left * 2f * Time.deltaTime);
        if(transform.position.x < target.transform.position.x)
        {
            Dame();
            Destroy(gameObject);
        }
	}

    private void Dame()
    {
        target.SendMessage("ApplyDame", damage);
        GameObject hit = (GameObject)Instantiate(Resources.Load("Prefabs/Enemy/fire2"), target.transform.position, Quaternion.identity);
        Destroy(hit, 0.8f);
    }
}
