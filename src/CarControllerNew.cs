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
		WheelController[] wheels = Wheels;
		foreach (WheelController wheelController in wheels)
		{
			wheelController.source = GetComponent<Rigidbody>();
		}
		// All front wheels return to the first wheel's starting rotation, so they should share
		// one.
		InitialWheelRot = FrontWheels[0].localRotation.eulerAngles;
	}

	private void Update()
	{
		if (Input.GetKeyDown("r"))
		{
			reset = true;
		}
	}

	private void FixedUpdate()
	{
		if ((bool)GetComponent<Rigidbody>())
		{
			WheelController[] wheels = Wheels;
			// Forces are applied once per grounded wheel, so drive and turn strength scale with
			// how many wheels touch ground.
			foreach (WheelController wheelController in wheels)
			{
				if (!wheelController.grounded)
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
					GetComponent<Rigidbody>().AddRelativeForce(0f, 0f, ForwardForce + (float)boost);
				}
				if (Input.GetKey("s"))
				{
					GetComponent<Rigidbody>().AddRelativeForce(0f, 0f, 0f - (ReverseForce + (float)boost));
				}
				if (Input.GetKey("a"))
				{
					GetComponent<Rigidbody>().AddRelativeTorque(0f, 0f - TurnSpeed, 0f);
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
			// Reset lifts the car 10 units and keeps only its yaw, righting it.
			base.transform.rotation = Quaternion.Euler(Vector3.zero + Vector3.up * base.transform.rotation.eulerAngles.y);
			GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
		Transform[] frontWheels = FrontWheels;
		foreach (Transform transform in frontWheels)
		{
			// Wheels drift back 2 degrees per step; steering turns them 4 per step toward ±30,
			// outpacing the return.
			transform.localRotation = Quaternion.RotateTowards(transform.localRotation, Quaternion.Euler(InitialWheelRot), 2f);
		}
		if (Input.GetKey("a"))
		{
			Transform[] frontWheels2 = FrontWheels;
			foreach (Transform transform2 in frontWheels2)
			{
				transform2.localRotation = Quaternion.RotateTowards(transform2.localRotation, Quaternion.Euler(InitialWheelRot - Vector3.up * 30f), 4f);
			}
		}
		if (Input.GetKey("d"))
		{
			Transform[] frontWheels3 = FrontWheels;
			foreach (Transform transform3 in frontWheels3)
			{
				transform3.localRotation = Quaternion.RotateTowards(transform3.localRotation, Quaternion.Euler(InitialWheelRot + Vector3.up * 30f), 4f);
			}
		}
	}
}
