using UnityEngine;

/// <summary>
/// WaterPhysics script for making objects act like they would in water.
///  
/// Attach to any object that should act like it is in water.
/// 
/// Objects must have Rigidbodies and colliders.
/// </summary>
public class WaterPhysics : MonoBehaviour
{
	/// <summary>
	/// WaterDrag controls the resistance of the water
	/// The higher the number the heavier it feels.
	/// </summary>
	public Vector3 WaterDrag;

	/// <summary>
	/// This is the bouyant force that is applied to entering bouyancy objects
	/// For the intended effect, enable gravity on whatever is entering this volume.
	/// The higher the number the stronger the force.
	/// </summary>
	public float BouyantForce = 1;
	
	/// <summary>
	///  This waveforce or 'bob' will cause object to bob up and down on the waves
	///  Separate this from the bouyant force if there is no wind in the water
	///  Although, you may not want calm water to begin with?
	/// </summary>
	public float WaveForce = 2;

	/// <summary>
	/// This variable is used with the waveforce above:
	/// A smaller number will cause the objects in the water to travel in a slower rhythm.
	/// </summary>
	public float WaveFrequency = 1;
	
	/// <summary>
	/// This is the Trigger function which won't be called unless there is a collider ( trigger ) and rigidbody involved.
	/// The main difference between this and any other trigger is that this is called once per frame that the intended object 
	/// remains in the volume.
	/// </summary>
	/// <param name="col">
	/// The object that has entered the water ( trigger ) volume is passed to this function.
	/// </param>
	void OnTriggerStay( Collider col )
	{
		// Any exception, such as a collider with no BouyantObject or Rigidbody, is swallowed, so
		// that collider just gets no force for this step.
		try
		{
			/// The BuoyantObject is used to determine volume in water for scaling the bouyant force due to specific gravities.
			BouyantObject bouyant = col.GetComponent<BouyantObject>();

			/// the distance from the top of the object to the middle of the waters volume is used to  determine actual buoyant force.
			float distance = col.transform.position.y;
			// The surface is taken as this object's y plus half its collider height, so the value
			// is negative below it; e.g. surface at 2 and object at 1 gives -1.
			distance -= ( transform.position.y + GetComponent<Collider>().bounds.extents.y );
			// Negating turns depth below the surface into an upward force scaled by the object's
			// bouyancy; e.g. depth 1, BouyantForce 1 and bouyancy 2 give +2, and above the surface
			// it pushes down instead.
			distance *= -BouyantForce * bouyant.bouyancy;

			/// Below is a trick using the object velocity as drag
			/// You could have other methods of drag (duh) but this gets the job done
			/// and is used to reduce the y springing of an object once it enters a bouyancy volume ( the water )
			distance += ( col.GetComponent<Rigidbody>().velocity.y * -WaterDrag.y ) + ( WaveForce * Mathf.Sin( Time.time * WaveFrequency ) );

			/// This is sanity, if something should go wrong due to any other components in the project why allow NAN to be passed to physics
			if ( float.IsNaN( distance ) )
				distance = 0;
			/// This AddForce is the meat and potatoes so to speak.
			col.GetComponent<Rigidbody>().AddForce( ( col.GetComponent<Rigidbody>().velocity.x * -WaterDrag.x ), distance, ( col.GetComponent<Rigidbody>().velocity.z * -WaterDrag.z ) );

			/// Tell the bouyant object that it is in the water ( Assuming that the water volume is the same distance from the shore as the ground )
			bouyant.InWater = true;
		}
		catch
		{
			/// Is there rigidbody? Does it have a bouyancy component? is it colliding with something I didn't want it to?
			/// This is here to keep from having to put console error logs everywhere, this is expected behavior at times.
		}
    }
}
