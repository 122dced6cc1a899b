/*
 * Shows a stage title that slides left at 3 units per second, stops once x reaches 0.55, and
 * destroys itself after 1.5 seconds. The stage number is the scene index minus one.
 */
using UnityEngine;
using System.Collections;

public class DisplayStage : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
		Invoke ("Visible", 1.5f);
        GetComponent<Rigidbody2D>().velocity = new Vector2(-3, 0);
        gameObject.GetComponent<GUIText>().fontSize = Screen.width / 10;
    }

    // Update is called once per frame
    void Update()
    {
        // For example, scene index 3 shows STAGE 2.
        gameObject.GetComponent<GUIText>().text = "STAGE " + (Application.loadedLevel - 1);
        if (gameObject.transform.position.x <= 0.55f)
        {
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        }
    }

    IEnumerator VisibleText()
    {
        yield return new WaitForSeconds(1);
        Destroy(this.gameObject);
    }

	void Visible() {
		Destroy (gameObject);
	}
}
