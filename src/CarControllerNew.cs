/*
 * Drives a car rigidbody from keys. Forward, reverse and turning forces are added once per
 * grounded wheel each physics step, an r press lifts the body and sets it upright, and the front
 * wheel transforms swing toward the steering side.
 */
using UnityEngine;

public class CarControllerNew : MonoBehaviour
{
	public WheelController[] Wheels;

	public Transform[] FrontWheels;

	public float ForwardForce = 50f;

	public float ReverseForce = 15f;

	public float TurnSpeed = 5f;

	private int boost;

	private Vector3 InitialWheelRot;

	private bool reset;

	private void Start()
	{
		foreach (WheelController wheel in Wheels)
		{
			wheel.source = GetComponent<Rigidbody>();
		}
		// The first front wheel's rest angle serves as the rest angle for every front wheel.
		InitialWheelRot = FrontWheels[0].localRotation.eulerAngles;
	}

	private void Update()
	{
		if (Input.GetKeyDown("r"))
		{
			// GetKeyDown is polled each frame, and this flag carries the press to the next physics
			// step.
			reset = true;
		}
	}

	private void FixedUpdate()
	{
		if (GetComponent<Rigidbody>())
		{
			foreach (WheelController wheel in Wheels)
			{
				// The inputs sit inside the wheel loop, so force grows with grounded wheels: w
				// plus shift on 4 grounded wheels adds 4 × (50 + 100) = 600.
				if (!wheel.grounded)
				{
					continue;
				}
				if (Input.GetKey(KeyCode.LeftShift))
				{
					boost = 100;
				}
				else
				{
					boost = 0;
				}
				if (Input.GetKey("w"))
				{
					GetComponent<Rigidbody>().AddRelativeForce(0f, 0f, ForwardForce + boost);
				}
				if (Input.GetKey("s"))
				{
					GetComponent<Rigidbody>().AddRelativeForce(0f, 0f, -(ReverseForce + boost));
				}
				if (Input.GetKey("a"))
				{
					GetComponent<Rigidbody>().AddRelativeTorque(0f, -TurnSpeed, 0f);
				}
				if (Input.GetKey("d"))
				{
					GetComponent<Rigidbody>().AddRelativeTorque(0f, TurnSpeed, 0f);
				}
			}
		}
		else
		{
			print("You need a rigidbody component");
		}
		if (reset)
		{
			reset = false;
			base.transform.position += Vector3.up * 10f;
			// Keeps only the yaw and zeroes spin, but linear velocity is kept.
			base.transform.rotation = Quaternion.Euler(Vector3.zero + Vector3.up * base.transform.rotation.eulerAngles.y);
			GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
		foreach (Transform frontWheel in FrontWheels)
		{
			// Each step first eases 2 degrees toward rest, then a or d turns 4 degrees toward ±30
			// degrees of yaw, for a net of about 2 degrees toward the held side.
			frontWheel.localRotation = Quaternion.RotateTowards(frontWheel.localRotation, Quaternion.Euler(InitialWheelRot), 2f);
		}
		if (Input.GetKey("a"))
		{
			foreach (Transform frontWheel in FrontWheels)
			{
				frontWheel.localRotation = Quaternion.RotateTowards(frontWheel.localRotation, Quaternion.Euler(InitialWheelRot - Vector3.up * 30f), 4f);
			}
		}
		if (Input.GetKey("d"))
		{
			foreach (Transform frontWheel in FrontWheels)
			{
				frontWheel.localRotation = Quaternion.RotateTowards(frontWheel.localRotation, Quaternion.Euler(InitialWheelRot + Vector3.up * 30f), 4f);
			}
		}
	}
}
