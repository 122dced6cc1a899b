using UnityEngine;

public class DisplayBonus : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        // Rises at 0.2 units per second. Nothing here stops or destroys it.
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0.2f);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
