/*
 * Tests for the car scripts: two keyboard cars, a hover float mode, a wheeled car with ground
 * contact and steering, and two chasing cars. Drive clears both velocities before one frame, so
 * each result comes from that frame's input alone. The keyboard and chase tests run the same
 * checks on two script types, each in a fresh scene.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class VehicleTests : Scene
{
	static Rigidbody Drive(Rigidbody body, params KeyCode[] keys)
	{
		body.velocity = body.angularVelocity = Vector3.zero;
		Run(1, keys);
		return body;
	}

	[Fact]
	public void KeyboardCarsPushAlongTheirFacingAndTurn()
	{
		foreach (Type type in new[] { typeof(car), typeof(Car_Controller) })
		{
			Engine.Clear();
			Rigidbody body = Body();
			// A yaw of 90 degrees turns forward to +x, so W must push along x with no z.
			body.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
			body.gameObject.AddComponent(type);
			Assert.True(Drive(body, KeyCode.W).velocity.x > 0f && Math.Abs(body.velocity.z) < 1e-4f);
			Assert.True(Drive(body, KeyCode.S).velocity.x < 0f);
			Assert.True(Drive(body, KeyCode.A).angularVelocity.y < 0f);
			Assert.True(Drive(body, KeyCode.D).angularVelocity.y > 0f);
		}
		Car_Controller hover = Body().gameObject.AddComponent<Car_Controller>();
		// Rolled 90 degrees about z, the body's up points along -x, so E pushes toward -x and Q
		// toward +x.
		hover.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
		hover.floats = new Car_Controller.Floats { UpForce = 5f, DownForce = 5f };
		Assert.True(Drive(hover.GetComponent<Rigidbody>(), KeyCode.E).velocity.x < 0f);
		Assert.True(Drive(hover.GetComponent<Rigidbody>(), KeyCode.Q).velocity.x > 0f);

		// Console output is captured to find the message a car without a Rigidbody writes, then
		// restored.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Add<car>();
		Run(1, KeyCode.W);
		Console.SetOut(console);
		Assert.Contains("need rigid body", output.ToString());
	}

	[Fact]
	public void CarWithWheelsDrivesOnlyOnGroundAndSteersItsFrontWheels()
	{
		Add<BoxCollider>(0f, -0.5f).size = new Vector3(100f, 1f, 100f);
		Rigidbody body = Body(0f, 1f);
		body.mass = 10f;
		CarControllerNew controller = body.gameObject.AddComponent<CarControllerNew>();
		controller.Wheels = new WheelController[4];
		for (int i = 0; i < 4; i++)
		{
			controller.Wheels[i] = Add<SphereCollider>().gameObject.AddComponent<WheelController>();
			controller.Wheels[i].transform.parent = body.transform;
			// Wheels 0 and 1 sit at z 1.5 at the front, 2 and 3 at z -1.5; even indexes go left,
			// odd ones right.
			controller.Wheels[i].transform.localPosition = new Vector3(i % 2 == 0 ? -1f : 1f, -0.5f, i < 2 ? 1.5f : -1.5f);
		}
		Transform front = controller.Wheels[0].transform;
		controller.FrontWheels = new[] { front, controller.Wheels[1].transform };
		Run(1);
		Assert.True(Drive(body, KeyCode.W).velocity.z > 0f);
		float reverse = Drive(body, KeyCode.S).velocity.z;
		Assert.True(reverse < 0f && Drive(body, KeyCode.S, KeyCode.LeftShift).velocity.z < reverse);

		body.velocity = Vector3.right * 2f;
		Run(1);
		// One frame of sideways motion damps it below its starting 2.
		Assert.InRange(body.velocity.x, 0f, 1.99f);

		Run(20, KeyCode.A);
		Assert.True(body.angularVelocity.y < 0f);
		// Steering stops at 30 degrees either way (330 is -30), and with no key the front wheels
		// return to straight.
		Assert.Equal(330f, front.localRotation.eulerAngles.y, 0.01f);
		Run(40, KeyCode.D);
		Assert.True(body.angularVelocity.y > 0f);
		Assert.Equal(30f, front.localRotation.eulerAngles.y, 0.01f);
		Run(20);
		Assert.True(front.localRotation == Quaternion.identity);

		body.transform.rotation = Quaternion.Euler(20f, 45f, 10f);
		body.transform.position = Vector3.up;
		// By the following frame, R has lifted the car 10 above where it was and left only its
		// yaw, with no spin.
		Run(1, KeyCode.R);
		float yaw = body.transform.rotation.eulerAngles.y;
		Run(1);
		Assert.Equal(11f, body.transform.position.y, 0.01f);
		Assert.True(body.transform.rotation == Quaternion.Euler(0f, yaw, 0f) && body.angularVelocity == Vector3.zero);

		body.transform.position = Vector3.up * 50f;
		Run(1);
		// At 50 up the wheels touch no ground, so W adds no velocity.
		Assert.Equal(Vector3.zero, Drive(body, KeyCode.W).velocity);
	}

	[Fact]
	public void ChasingCarsDriveTowardATargetAheadOrBehindOnly()
	{
		foreach (Type type in new[] { typeof(AI_Car), typeof(EnemyCar) })
		{
			Engine.Clear();
			Rigidbody body = Body();
			Transform target = new GameObject("Target").transform;
			// Target is set by reflection so that the same code handles both types.
			type.GetField("Target").SetValue(body.gameObject.AddComponent(type), target);
			float Chase(float x, float z)
			{
				target.position = new Vector3(x, 0f, z);
				Run(1);
				float before = body.velocity.z;
				Run(1);
				return body.velocity.z - before;
			}
			Assert.True(Chase(0f, 10f) > 0f);
			Assert.True(Chase(0f, -10f) < 0f);
			// A target straight ahead speeds the car along +z, one behind pushes it along -z, and
			// one to the side changes nothing.
			Assert.Equal(0f, Chase(10f, 0f));
		}
	}
}
