/*
 * Projectile that flies left at 4 units per second; once its x reaches the object named target, it
 * sends that object ApplyDame with the damage stored by SetDame, spawns a hit effect there and
 * removes itself.
 */
using UnityEngine;

public class GorgonArrow : MonoBehaviour {

    private int dame;

    private GameObject temple;

    void Start () {
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(-4f, 0f);
        temple = GameObject.Find("target");
	}
	
	
	void Update () {
		if(transform.position.x <= temple.transform.position.x)
        {
            Damage();
        }
	}

    private void SetDame(int dmg)
    {
        dame = dmg;
    }

    private void Damage()
    {
        temple.SendMessage("ApplyDame", dame);
        Destroy(gameObject);
        GameObject dmg = Instantiate(Resources.Load("Prefabs/Effect/EnemyHit"), temple.transform.position, Quaternion.identity) as GameObject;
        Destroy(dmg, 1f);
    }
}
