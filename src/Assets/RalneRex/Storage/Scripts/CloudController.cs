using UnityEngine;

public class CloudController : MonoBehaviour {

	public float speed;

	// Use this for initialization
	void Start () {
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (-speed, 0);
	}
	
	// Update is called once per frame
	void Update () {
		// Wraps once past the left edge plus 4 units, to the same margin on the right. For
		// example, aspect 1.5 and size 5 give a half width of 7.5, so x < -11.5 moves to 11.5.
		if (transform.position.x < -Camera.main.aspect * Camera.main.orthographicSize - 4f) {
			transform.position = new Vector3(Camera.main.aspect * Camera.main.orthographicSize + 4f, transform.position.y, 0f);
		}
	}
}
