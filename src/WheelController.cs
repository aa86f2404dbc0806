using UnityEngine;

/// <summary>
/// Wheel controller.
/// A simply ground detection and lateral friction model.
/// </summary>
public class WheelController : MonoBehaviour
{
	/// <summary>
	/// This is the object of which drag is applied to when using the wheel:
	/// a wheel is a transform instance
	/// </summary>
	public Rigidbody source;
	
	public bool grounded;

	/// <summary>
	/// The sideways drag is used to cause a car to not slide sideways when on a curve
	/// this is a lateral force applied to simulated wheels.
	/// </summary>
	public float SidewaysDrag = 40;

	/// <summary>
	/// The forward drag is used to cause a car's traction to simmulate the friction of the wheels on pavement
	/// this is a horizontal force applied to simulated wheels.
	/// </summary>
	public float ForwardDrag = 5;

	/// <summary>
	/// The ground detect tolerance is the ratio of tire radius used to detect a ray collision.
	/// </summary>
	public float GroundDetectTolerance = 1.4f;

	/// <summary>
	/// Fixeds the update.
	/// This controls the wheels of a hovering or car type object.
	/// </summary>
	void FixedUpdate(  )
	{
		// The ray reaches the collider's half-size along world y times GroundDetectTolerance; e.g.
		// extent 0.5 with 1.4 checks 0.7 below the wheel centre.
		grounded = Physics.Raycast( transform.position, ( Vector3.down * GetComponent<Collider>().bounds.extents.y ) * GroundDetectTolerance , GetComponent<Collider>().bounds.extents.y * GroundDetectTolerance  );

		if ( grounded )
		{

			// Local axes make x the sideways slip and z the rolling speed of the body.
			Vector3 localVel = source.transform.InverseTransformDirection( source.velocity );
			
			// Each local component is opposed in proportion, so with the defaults 40 and 5
			// sideways slip is damped eight times harder than rolling.
			source.AddRelativeForce( - ( localVel.x * SidewaysDrag ), 0 , - ( localVel.z * ForwardDrag ) );
		}
		/// I want as much float as possible
		/// Therefore there is no negative force applied to wheel when not on the ground.
    }
}
