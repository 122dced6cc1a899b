using UnityEngine;
using System.Collections;

public class DisplayDame : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
		// Destroyed after 1.6 seconds. At 0.1 units per second it rises about 0.16 units in that
		// time.
		Invoke ("Visible", 1.6f);
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0.1f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator VisibleText()
    {
        yield return new WaitForSeconds(1);
        Destroy(this.gameObject);
    }

	void Visible() {
		Destroy (this.gameObject);
	}
}
