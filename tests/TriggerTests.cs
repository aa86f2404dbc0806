/*
 * Tests for trigger volumes: damage, water and lava lift, movement slowing, the blackhole and the
 * perspective switch. Each test puts a body inside a trigger box built by Box. Where the effect
 * depends on a tag or component, a second object or tag checks that it stays unaffected.
 */
using System;
using UnityEngine;
using Xunit;

public class TriggerTests : Scene
{
	[Fact]
	public void DamageTriggerHurtsAPartByItsWeaknessUntilItsHealthIsGone()
	{
		Box(Add<DamageTrigger>(), 2f, true).Damage = 10f;
		Rigidbody body = Box(Body(), 1f);
		Health health = body.gameObject.AddComponent<Health>();
		body.gameObject.AddComponent<Interface>();
		DamageComponent part = body.gameObject.AddComponent<DamageComponent>();
		part.HealthCore = health;
		part.Weakness = 2f;
		Run(2);
		// Two frames at damage 10 times weakness 2 take 40 points, leaving 60; three more frames
		// take the remaining 60 and destroy the object.
		Assert.Equal(60f, health.HitPoints);
		Assert.True(body.gameObject);
		Run(3);
		Assert.False(body.gameObject);
	}

	[Fact]
	public void WaterAndLavaLiftAndFlagWhatFloatsInThem()
	{
		foreach (Type type in new[] { typeof(WaterPhysics), typeof(LavaPhysics) })
		{
			Engine.Clear();
			Box(new GameObject("Volume").transform, 10f, true).gameObject.AddComponent(type);
			// The stone sits inside the volume without BouyantObject, so it must not move.
			Rigidbody stone = Box(Body(1f), 1f);
			Rigidbody body = Box(Body(), 1f);
			BouyantObject bouyant = body.gameObject.AddComponent<BouyantObject>();
			Func<bool> inside = () => type == typeof(WaterPhysics) ? bouyant.InWater : bouyant.InLava;
			Run(2);
			Assert.True(body.velocity.y > 0f && inside());
			Assert.Equal(Vector3.zero, stone.velocity);
			// Moving the body far above the volume clears the flag on the next frame.
			body.transform.position = Vector3.up * 20f;
			Run(1);
			Assert.False(inside());
		}
	}

	[Fact]
	public void InhibitingVolumeSlowsWhatMovesInsideIt()
	{
		Box(Add<InhibitMovementScript>(), 2f, true);
		// Both start at 3 along x; only the one inside the 2-unit box is slowed.
		Rigidbody inside = Box(Body(), 0.5f), outside = Box(Body(50f), 0.5f);
		inside.velocity = outside.velocity = Vector3.right * 3f;
		Run(2);
		Assert.InRange(inside.velocity.x, 0f, 2.9f);
		Assert.Equal(3f, outside.velocity.x);
	}

	[Fact]
	public void BlackholeTurnsTheSceneAndGravityForTheTaggedCharacterOnly()
	{
		foreach (string tag in new[] { "Other", "Player" })
		{
			Engine.Clear();
			Transform scene = new GameObject("Scene").transform;
			Interface character = Box(Body(3f), 1f).gameObject.AddComponent<Interface>();
			character.Tags = new[] { tag };
			Blackhole_Script hole = Add<Blackhole_Script>();
			hole.SPHERE = hole.gameObject.AddComponent<SphereCollider>();
			hole.SPHERE.radius = 10f;
			hole.SPHERE.isTrigger = true;
			hole.Scene = scene;
			hole.Character = character.transform;
			hole.Axis = Vector3.forward;
			hole.BlackholeStrength = 5f;
			hole.CharacterTag = "Player";
			Run(1);
			// Only a character carrying CharacterTag inside the sphere changes gravity and turns
			// the scene; otherwise gravity stays at -9.81.
			Assert.Equal(tag == "Player" ? 8.5f : -9.81f, Physics.gravity.y, 0.001f);
			Assert.Equal(tag == "Player", scene.rotation != Quaternion.identity);
		}
	}

	[Fact]
	public void ChangePerspectiveTurnsATaggedObjectInsideOnW()
	{
		foreach (string tag in new[] { "Other", "ChangesPerspective" })
		{
			Engine.Clear();
			Box(Add<ChangePerspective>(), 4f, true).Rotation = 90f;
			Interface thing = Box(Body(), 1f).gameObject.AddComponent<Interface>();
			thing.Tags = new[] { tag };
			// One frame first lets the trigger register the object; then each W press toggles the
			// 90 degree turn on and off again.
			Run(1);
			Run(1, KeyCode.W);
			Assert.Equal(tag == "Other" ? 0f : 90f, Quaternion.Angle(thing.transform.rotation, Quaternion.identity), 0.01f);
			Run(1, KeyCode.W);
			Assert.True(thing.transform.rotation == Quaternion.identity);
		}
	}
}
