/*
 * Caches the object's TweenPosition components and offers calls that enable the second tween or
 * destroy the object.
 */
using UnityEngine;

public class tweeningText : MonoBehaviour {
	
	private TweenPosition[] tween;
	// Use this for initialization
	void Start () {
		this.tween = GetComponents<TweenPosition>();
	}
	
	public void EnableTween2()
	{
		this.tween[1].enabled = true;
	}
	
	public void DestroyGameObject()
	{
		Destroy(this.gameObject);
	}
}
