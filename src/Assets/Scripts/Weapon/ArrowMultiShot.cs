/*
 * Sends the arrow from its transform toward its first child at shootPower times shootScale;
 * ApplyShootPower must supply both before Start, or they stay zero and so does the speed.
 */
using UnityEngine;

public class ArrowMultiShot : MonoBehaviour {
	 
	private float shootPower;
	private float shootScale;

	// Use this for initialization
	void Start () {
		Vector2 direction = new Vector2 (transform.GetChild(0).transform.position.x - transform.position.x, transform.GetChild(0).transform.position.y - transform.position.y);
		direction.Normalize();
		GetComponent<Rigidbody2D>().velocity = direction * shootPower * shootScale;
	}

	void ApplyShootPower(float[] power)
	{
		shootPower = power[0];
		shootScale = power[1];
	}
}
