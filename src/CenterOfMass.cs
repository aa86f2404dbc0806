/*
 * Sets the rigidbody's center of mass once at Start to centerOfMass, given in this transform's
 * local space.
 */
using UnityEngine;

public class CenterOfMass : MonoBehaviour
{
	public Vector3 centerOfMass;

	private void Start()
	{
		GetComponent<Rigidbody>().centerOfMass = this.centerOfMass;
	}
}
