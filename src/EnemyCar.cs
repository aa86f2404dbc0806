/*
 * Pushes this Rigidbody toward Target along its local forward axis, without steering.
 */
using UnityEngine;

public class EnemyCar : MonoBehaviour
{
	public Transform Target;
	
	public float ForwardForce = 15;
	public float ReverseForce = 10;
	public float TurnSpeed = 1;


	// FixedUpdate is called once per physics step
	void FixedUpdate ()
	{
		Vector3 direction = Target.position - transform.position;
		direction.Normalize();
		
		// For unit vectors the cross magnitude is the sine of the angle between them, so a value
		// below 0.4 means the target is within about 24 degrees of straight ahead or straight
		// behind.
		if ( Vector3.Cross ( transform.forward, direction ).magnitude < 0.4f )
		{
	        if ( transform.InverseTransformPoint ( Target.position ).z < 0 )
	        {
	            GetComponent<Rigidbody>().AddRelativeForce( 0 , 0, - ReverseForce );
	        }
	        else 
	        {
	            GetComponent<Rigidbody>().AddRelativeForce( 0, 0, ForwardForce );
	
	        }
		}
		
	}
}
