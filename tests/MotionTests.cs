/*
 * Tests for the motion scripts: a following camera, axis levelling, centre of mass,
 * two-dimensional gravity and a bounce. Each test builds its objects in an empty scene and runs a
 * counted number of frames. It then compares positions, velocities or Rigidbody fields with values
 * worked from the script's settings.
 */
using System;
using UnityEngine;
using Xunit;

public class MotionTests : Scene
{
	[Fact]
	public void CameraMovesBehindAndAboveItsTargetAndLooksAtIt()
	{
		CameraFollow2D follow = Add<CameraFollow2D>(10f, 10f, 10f);
		follow.Target = new GameObject("Target").transform;
		follow.MoveSpeed = 0.5f;
		Run(1);
		// A MoveSpeed of 0.5 covers half the way each frame. From (10, 10, 10) toward the target
		// offset (0, 2, -15), the first frame lands on the midpoint (5, 6, -2.5).
		Near(new Vector3(5f, 6f, -2.5f), follow.transform.position);
		Run(40);
		Near(new Vector3(0f, 2f, -15f), follow.transform.position);
		Assert.True(Vector3.Angle(follow.transform.forward, -follow.transform.position) < 0.01f);
	}

	[Fact]
	public void AutoLevelTorquesTheCorrectedAxesBackTowardLevel()
	{
		foreach (AutoLevel.ChooseAxis free in Enum.GetValues(typeof(AutoLevel.ChooseAxis)))
		{
			for (int k = 0; k < 6; k++)
			{
				Engine.Clear();
				float tilt = k < 3 ? 10f : -10f;
				AutoLevel level = Body().gameObject.AddComponent<AutoLevel>();
				level.Axis = free;
				level.transform.rotation = Quaternion.Euler(k % 3 == 0 ? tilt : 0f, k % 3 == 1 ? tilt : 0f, k % 3 == 2 ? tilt : 0f);
				level.AddForce(2f);
				Run(1);
				Vector3 spin = level.GetComponent<Rigidbody>().angularVelocity;
				// (int)free is compared with the tilted axis index, so the enum's three values
				// stand for x, y and z. A 10 degree tilt on a corrected axis gives -0.6, and the
				// free axis gives 0.
				Assert.Equal(k % 3 == (int)free ? 0f : -0.06f * tilt, spin[k % 3], 0.01f);
			}
		}
	}

	[Fact]
	public void CenterOfMassIsSetOnTheRigidbody()
	{
		Rigidbody body = Add<Rigidbody>();
		body.gameObject.AddComponent<CenterOfMass>().centerOfMass = Vector3.down;
		Run(1);
		Assert.Equal(Vector3.down, body.centerOfMass);
	}

	[Fact]
	public void Gravity2DFallsFasterUntilItIsGrounded()
	{
		Add<BoxCollider>(0f, -0.5f).size = new Vector3(10f, 1f, 10f);
		Gravity2D faller = Box(Add<Gravity2D>(0f, 4.8f), 1f);
		faller.GravityAcceleration = 1f;
		float[] heights = new float[4];
		for (int i = 0; i < 4; i++)
		{
			heights[i] = faller.transform.position.y;
			Run(1);
		}
		Assert.True(heights[0] - heights[1] < heights[1] - heights[2] && heights[1] - heights[2] < heights[2] - heights[3]);
		Run(20);
		Assert.True(faller.grounded);
		Assert.Equal(0.3f, faller.transform.position.y, 0.001f);
	}

	[Fact]
	public void BounceFollowsTheSineWhileItsHeightDecays()
	{
		bounce ball = Add<bounce>();
		Run(10);
		float expected = Math.Abs((float)Math.Sin(0.18 * 3)) * 1.9f;
		Assert.Equal(1.9f, ball.grav, 0.0001f);
		Near(new Vector3(expected, expected, 5f), ball.transform.position);
	}
}
