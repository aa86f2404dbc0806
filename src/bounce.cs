using UnityEngine;

public class bounce : MonoBehaviour {

	public float grav = 2;
	public float speed = 3;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Amplitude shrinks by 0.01 per frame, so the decay depends on frame rate, and can end
		// slightly below zero.
		if(grav > 0) {
			grav -= .01f;
		}
		// Abs of sine gives a bounce from 0 to grav on x and y, with z fixed at 5.
		transform.position = new Vector3(Mathf.Abs(Mathf.Sin(Time.time*speed)) * grav,Mathf.Abs(Mathf.Sin(Time.time*speed)) * grav,5);
	}
}
