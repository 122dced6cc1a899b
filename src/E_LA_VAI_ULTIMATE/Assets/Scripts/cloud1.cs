using UnityEngine;

public class cloud1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<Rigidbody2D>().velocity = new Vector2(1.5f,0);
	}
	
	// Update is called once per frame
	void Update () {
		// Moves right at 1.5 units/s and stops once x reaches -3.2.
		if (transform.position.x >= -3.2f) {
			GetComponent<Rigidbody2D>().velocity=Vector2.zero;
		}
	}
}
