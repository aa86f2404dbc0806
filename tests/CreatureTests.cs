/*
 * Tests for the player creature of the level that Program.BuildLevel assembles. The constructor
 * builds the level after the base constructor has cleared the scene. The tests drive the creature
 * with held keys, the joystick, direct Move calls and mouse clicks. They then check Rigidbody
 * velocity, leg segment rotations, jump and water state, and spear attacks. The steps run in
 * sequence, so velocity or position is reset wherever a step must not inherit the last one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The creature of the example's level, driven as the player drives it.
/// </summary>
public class CreatureTests : Scene
{
	readonly AmorpheousPinwheelMovement movement;
	readonly Rigidbody body;

	public CreatureTests()
	{
		movement = Program.BuildLevel();
		body = movement.GetComponent<Rigidbody>();
	}

	/// <summary>
	/// Flattens every segment rotation of every leg so that one assertion covers all of them.
	/// </summary>
	float[] Rots() => movement.legs.SelectMany(l => l.segments).Select(s => s.rot).ToArray();

	[Fact]
	public void MovesCurlsJumpsSwimsAndQuits()
	{
		Run(2);
		Run(3, KeyCode.A);
		Assert.True(body.velocity.x < 0f);
		Run(20, KeyCode.A);
		// Twenty frames of A bring every segment to the clamp MaxSegmentRot; D curls them to the
		// opposite limit.
		Assert.All(Rots(), rot => Assert.Equal(movement.MaxSegmentRot, rot));
		body.velocity = Vector3.zero;
		Run(20, KeyCode.D);
		Assert.True(body.velocity.x > 0f);
		Assert.All(Rots(), rot => Assert.Equal(-movement.MaxSegmentRot, rot));
		Assert.True(movement.legs[0].segments[0].t.localRotation.y < -0.1f);
		movement.LeftJoystick.position = new Vector2(-1f, 0f);
		Run(20);
		Assert.All(Rots(), rot => Assert.Equal(movement.MaxSegmentRot, rot));
		movement.LeftJoystick.position = Vector2.zero;

		body.velocity = Vector3.zero;
		movement.Move(true);
		Run(1);
		Assert.True(body.velocity.x < 0f);
		body.velocity = Vector3.zero;
		movement.Move(false);
		Run(1);
		Assert.True(body.velocity.x > 0f);

		CollisionCheck2D check = movement.GetComponent<CollisionCheck2D>();
		body.transform.position = new Vector3(0f, 5f, 0f);
		body.velocity = Vector3.zero;
		// Five units up the creature is not grounded, so Space leaves it falling with JumpEnabled
		// still set.
		Run(1, KeyCode.Space);
		Assert.True(body.velocity.y < 0f && check.JumpEnabled);
		body.transform.position = new Vector3(0f, 0.5f, 0f);
		body.velocity = Vector3.zero;
		check.levelControl.NoPlayerCollidableLayers = 0;
		Run(2, KeyCode.Space);
		Assert.True(body.velocity.y <= 0f && check.JumpEnabled);
		// Space only jumps once layer 9 is in NoPlayerCollidableLayers. JumpEnabled then stays
		// false for the 19 frames after the jump and is set again on the 20th.
		check.levelControl.NoPlayerCollidableLayers = 1 << 9;
		Run(1, KeyCode.Space);
		Assert.True(body.velocity.y > 0f && !check.JumpEnabled);
		Run(19);
		Assert.False(check.JumpEnabled);
		Run(1);
		Assert.True(check.JumpEnabled);

		Run(1, KeyCode.LeftShift);
		Assert.True(movement.GetComponent<BouyantObject>().InWater && !body.useGravity && !movement.GetComponent<Collider>().enabled);
		body.velocity = Vector3.zero;
		Run(2, KeyCode.LeftShift, KeyCode.W);
		Assert.True(body.velocity.y > 0f);

		Input.SetKey(KeyCode.Q, true);
		// Holding Q makes Engine.Frame return false, ending the loop.
		Assert.False(Engine.Frame());
	}

	/// <summary>
	/// Holds the left button for exactly one frame at the given screen point, then releases it so
	/// the next Click is a fresh press.
	/// </summary>
	static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0f);
		Input.SetMouseButton(0, true);
		Run(1);
		Input.SetMouseButton(0, false);
	}

	[Fact]
	public void ClickStabsWithTheNearestFreeLeg()
	{
		AmorpheousPinwheelMovement.Leg left = movement.legs[0], right = movement.legs[1];
		Run(2);
		// (700, 300) lies right of the centre of the stub's 800 x 600 screen. The right leg is the
		// one that stabs: its root turns toward +x and stretches to 2 along z, and its parts take
		// no damage while it attacks.
		Click(700f, 300f);
		Assert.True(right.Spear.IsAttacking && !left.Spear.IsAttacking);
		Assert.True(right.RootSegment.forward.x > 0.9f);
		Assert.Equal(2f, right.RootSegment.localScale.z);
		Assert.All(right.damagecomponents, d => Assert.Equal(0f, d.Weakness));

		Health target = Box(Add<Health>(), 1f);
		target.transform.position = right.Spear.transform.position;
		target.gameObject.AddComponent<Interface>();
		target.gameObject.AddComponent<DamageComponent>().HealthCore = target;
		Run(1);
		Assert.True(target.HitPoints < 100f);

		// The right leg is still attacking, so the same click goes to the left leg.
		Click(700f, 300f);
		Assert.True(left.Spear.IsAttacking && left.RootSegment.forward.x > 0.9f);
		Run(40);
		Assert.False(right.Spear.IsAttacking);
		Assert.Equal(Vector3.one, right.RootSegment.localScale);
		Assert.All(right.damagecomponents, d => Assert.Equal(1f, d.Weakness));
	}
}
