/*
 * Pushes rigidbodies inside this trigger upward in proportion to how far they sit below its top,
 * damps their velocity, adds a sine wave, and marks them InLava.
 */
using UnityEngine;
public class LavaPhysics : MonoBehaviour {
	public Vector3 LavaDrag;
	public float BouyantForce = 1f;
	public float WaveForce = 2f;
	public float WaveFrequency = 1f;
	
	void OnTriggerStay(Collider col)
		{
		try {
			BouyantObject BuoyObj = col.GetComponent<BouyantObject>();
			float YForce = col.transform.position.y;

			// Example: the top is at 2.5 and the object is at 1; with BouyantForce and bouyancy of
			// 1 this gives 1.5 upward.
			YForce -= (transform.position.y + GetComponent<Collider>().bounds.extents.y);
			YForce *= -BouyantForce*BuoyObj.bouyancy;
			YForce += col.GetComponent<Rigidbody>().velocity.y * -LavaDrag.y + WaveForce * Mathf.Sin(Time.time * WaveFrequency);
			
			if(float.IsNaN(YForce)) {
				YForce = 0;
			}
			col.GetComponent<Rigidbody>().AddForce(col.GetComponent<Rigidbody>().velocity.x * -LavaDrag.x, YForce, col.GetComponent<Rigidbody>().velocity.z * -LavaDrag.z);
			
			BuoyObj.InLava = true;
		}
		catch {
		}
	}
}
