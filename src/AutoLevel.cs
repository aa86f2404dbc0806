/*
 * Each physics step adds torque that pulls the rigidbody's local rotation back to zero on the two
 * axes other than Axis, leaving Axis free. Each Euler angle in [0, 360) is read as signed, with
 * values above 180 taken as angle minus 360. The torque is ForceScale times the negative of that
 * signed angle. AddForce runs the same correction once, using a strength the caller passes in
 * place of ForceScale.
 */
using UnityEngine;

public class AutoLevel : MonoBehaviour
{
	/// <summary>
	/// Names the axis left free: Y corrects x and z, Z corrects x and y, and X corrects z and y.
	/// </summary>
	public enum ChooseAxis
	{
		X,
		Y,
		Z
	}

	public ChooseAxis Axis = ChooseAxis.Y;

	/// <summary>
	/// Torque per degree of tilt: 10 degrees with ForceScale 1 gives 10 units about that local
	/// axis.
	/// </summary>
	public float ForceScale = 1f;

	private void FixedUpdate()
	{
		if (Axis == ChooseAxis.Y)
		{
			// x 350 means -10 degrees and gives torque +10·ForceScale, while x 10 gives
			// -10·ForceScale; exactly 180 fails both tests and gets no torque.
			if (base.transform.localRotation.eulerAngles.x > 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(ForceScale * (360f - base.transform.localRotation.eulerAngles.x), 0f, 0f);
			}
			else if (base.transform.localRotation.eulerAngles.x < 180f)
			{
				// At x 0 this branch still runs but adds zero torque.
				GetComponent<Rigidbody>().AddRelativeTorque(ForceScale * -base.transform.localRotation.eulerAngles.x, 0f, 0f);
			}
			if (base.transform.localRotation.eulerAngles.z > 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(0f, 0f, ForceScale * (360f - base.transform.localRotation.eulerAngles.z));
			}
			else if (base.transform.localRotation.eulerAngles.z < 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(0f, 0f, ForceScale * -base.transform.localRotation.eulerAngles.z);
			}
		}
		else if (Axis == ChooseAxis.Z)
		{
			// Z mode applies the same rule to x, then to y in place of z.
			if (base.transform.localRotation.eulerAngles.x > 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(ForceScale * (360f - base.transform.localRotation.eulerAngles.x), 0f, 0f);
			}
			else if (base.transform.localRotation.eulerAngles.x < 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(ForceScale * -base.transform.localRotation.eulerAngles.x, 0f, 0f);
			}
			if (base.transform.localRotation.eulerAngles.y > 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(0f, ForceScale * (360f - base.transform.localRotation.eulerAngles.y), 0f);
			}
			else if (base.transform.localRotation.eulerAngles.y < 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(0f, ForceScale * -base.transform.localRotation.eulerAngles.y, 0f);
			}
		}
		else if (Axis == ChooseAxis.X)
		{
			// X mode corrects z and then y; both torques add up within the same step, so their
			// order has no effect.
			if (base.transform.localRotation.eulerAngles.z > 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(0f, 0f, ForceScale * (360f - base.transform.localRotation.eulerAngles.z));
			}
			else if (base.transform.localRotation.eulerAngles.z < 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(0f, 0f, ForceScale * -base.transform.localRotation.eulerAngles.z);
			}
			if (base.transform.localRotation.eulerAngles.y > 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(0f, ForceScale * (360f - base.transform.localRotation.eulerAngles.y), 0f);
			}
			else if (base.transform.localRotation.eulerAngles.y < 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(0f, ForceScale * -base.transform.localRotation.eulerAngles.y, 0f);
			}
		}
	}

	/// <summary>
	/// Adds one extra correction scaled by Force, on top of the FixedUpdate torque; a negative
	/// Force pushes away from level.
	/// </summary>
	public void AddForce(float Force)
	{
		if (Axis == ChooseAxis.Y)
		{
			if (base.transform.localRotation.eulerAngles.x > 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(Force * (360f - base.transform.localRotation.eulerAngles.x), 0f, 0f);
			}
			else if (base.transform.localRotation.eulerAngles.x < 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(Force * -base.transform.localRotation.eulerAngles.x, 0f, 0f);
			}
			if (base.transform.localRotation.eulerAngles.z > 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(0f, 0f, Force * (360f - base.transform.localRotation.eulerAngles.z));
			}
			else if (base.transform.localRotation.eulerAngles.z < 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(0f, 0f, Force * -base.transform.localRotation.eulerAngles.z);
			}
		}
		else if (Axis == ChooseAxis.Z)
		{
			if (base.transform.localRotation.eulerAngles.x > 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(Force * (360f - base.transform.localRotation.eulerAngles.x), 0f, 0f);
			}
			else if (base.transform.localRotation.eulerAngles.x < 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(Force * -base.transform.localRotation.eulerAngles.x, 0f, 0f);
			}
			if (base.transform.localRotation.eulerAngles.y > 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(0f, Force * (360f - base.transform.localRotation.eulerAngles.y), 0f);
			}
			else if (base.transform.localRotation.eulerAngles.y < 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(0f, Force * -base.transform.localRotation.eulerAngles.y, 0f);
			}
		}
		else if (Axis == ChooseAxis.X)
		{
			if (base.transform.localRotation.eulerAngles.z > 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(0f, 0f, Force * (360f - base.transform.localRotation.eulerAngles.z));
			}
			else if (base.transform.localRotation.eulerAngles.z < 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(0f, 0f, Force * -base.transform.localRotation.eulerAngles.z);
			}
			if (base.transform.localRotation.eulerAngles.y > 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(0f, Force * (360f - base.transform.localRotation.eulerAngles.y), 0f);
			}
			else if (base.transform.localRotation.eulerAngles.y < 180f)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(0f, Force * -base.transform.localRotation.eulerAngles.y, 0f);
			}
		}
	}
}
