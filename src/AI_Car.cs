/*
 * Pushes the rigidbody along its own z axis toward Target whenever Target lies near its
 * front-to-back axis.
 */
using UnityEngine;

public class AI_Car : MonoBehaviour
{
	public Transform Target;

	public float ForwardForce = 50f;

	public float ReverseForce = 15f;

	public float TurnSpeed = 5f;

	private void FixedUpdate()
	{
		Vector3 direction = Target.position - base.transform.position;
		direction.Normalize();
		// Crossing two unit vectors gives sin(angle), so under 0.4 means within about 23.6 degrees
		// of forward or backward.
		if (Vector3.Cross(base.transform.forward, direction).magnitude < 0.4f)
		{
			if (base.transform.InverseTransformPoint(Target.position).z < 0f)
			{
				GetComponent<Rigidbody>().AddRelativeForce(0f, 0f, -ReverseForce);
			}
			else
			{
				GetComponent<Rigidbody>().AddRelativeForce(0f, 0f, ForwardForce);
			}
		}
	}
}
