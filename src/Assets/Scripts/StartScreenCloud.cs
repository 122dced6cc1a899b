using UnityEngine;

public class StartScreenCloud : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
    {
       
        // Resets the time scale so the drift moves even if an earlier scene changed it.
        Time.timeScale = 1;
        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-1.5f, 0);
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Clouds drift left at 1.5 units per second. Past x -12.7 they jump to 13.3, so they loop
        // across the screen.
        if (transform.position.x <= -12.7f)
        {
            transform.position = new Vector3(13.3f, transform.position.y, transform.position.z);
        }
    }

}
