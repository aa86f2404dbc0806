/*
 * Drives a Rigidbody from keys each physics step: w pushes along local z, otherwise s pushes back;
 * a turns left about local y, otherwise d turns right.
 */
using UnityEngine;

public class car : MonoBehaviour {

	public float forwardforce = 50.0f;
	public float reverseforce = -30.0f;
	public float turnspeed = 5.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if(GetComponent<Rigidbody>()) {
			if(Input.GetKey("w"))
			{
				GetComponent<Rigidbody>().AddRelativeForce(0, 0, forwardforce);			
			}
			else if(Input.GetKey("s"))
			{
				GetComponent<Rigidbody>().AddRelativeForce(0, 0, reverseforce);			
			}
			
			if(Input.GetKey("a"))
			{
				GetComponent<Rigidbody>().AddRelativeTorque(0, -turnspeed, 0);
			}
			
			else if(Input.GetKey("d"))
			{
				GetComponent<Rigidbody>().AddRelativeTorque(0, turnspeed, 0);
			}
		}
		else {
			// Printed every physics step while no Rigidbody is attached.
			print("need rigid body lol");
		}
	}
}
