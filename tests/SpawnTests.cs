/*
 * Tests for scripts that create objects: an arrow shooter, three area spawners and a lava dropper.
 * Copies are found by the (Clone) suffix Instantiate gives their names. The checks cover where
 * copies are placed, how often they appear, which sound plays and when copies are destroyed.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SpawnTests : Scene
{
	static Rigidbody[] Copies(string name) => UnityEngine.Object.FindObjectsOfType<Rigidbody>().Where(b => b.name == name + "(Clone)").ToArray();

	[Fact]
	public void ArrowsFireByDirectionAtTheRateAndSoundOfTheChosenType()
	{
		Rigidbody arrow = Body(0f, -100f), bolt = Body(0f, -100f);
		arrow.name = "Arrow";
		bolt.name = "Bolt";
		arrow.gameObject.AddComponent<Arrow>().InitialSpeed = 100f;
		AudioClip twang = new AudioClip(), thud = new AudioClip();
		AudioSource sound = Add<AudioSource>();
		ArrowScript shooter = sound.gameObject.AddComponent<ArrowScript>();
		shooter.ArrowType = shooter.OriginalArrowType = arrow.gameObject;
		shooter.FireRate = shooter.FireRateOriginal = 0.5f;
		shooter.FiringSound = shooter.FiringSoundOriginal = twang;
		shooter.ArrowType_2 = bolt.gameObject;
		shooter.FireRate_2 = 1f;
		shooter.FiringSound_2 = thud;
		shooter.ArrowLife = 2;
		// One frame without keys before the first shot.
		Run(1);

		Run(1, KeyCode.RightArrow);
		Rigidbody first = Assert.Single(Copies("Arrow"));
		Near(Vector3.right, first.transform.position);
		Near(Vector3.right, first.transform.forward);
		Assert.Equal(new[] { twang }, sound.played);
		Run(1);
		Assert.True(first.velocity.x > 0f && Math.Abs(first.velocity.y) < 1e-4f);
		// A fire rate of 0.5 has not passed within the 23 frames after the first shot, so holding
		// the key adds no arrow; the next four bring the second.
		Run(22, KeyCode.RightArrow);
		Assert.Single(Copies("Arrow"));
		Run(4, KeyCode.RightArrow);
		Assert.Equal(2, Copies("Arrow").Length);

		// Alpha2 switches to the second type: Bolt, fire rate 1 and the thud sound.
		Run(30, KeyCode.Alpha2);
		// With RightAlt held, Up fires from (0, 0, 1) along +z, pitched upward.
		Run(30, KeyCode.RightAlt, KeyCode.UpArrow);
		Rigidbody tilted = Assert.Single(Copies("Bolt"));
		Near(Vector3.forward, tilted.transform.position);
		Assert.True(tilted.transform.forward.y > 0.3f && tilted.transform.forward.z > 0.9f);
		Assert.Equal(thud, sound.played.Last());
		Run(1, KeyCode.Alpha1);
		Run(30, KeyCode.LeftArrow);
		Assert.Equal(twang, sound.played.Last());
		// ArrowLife 2 has long passed for the first arrow, so it has been destroyed and tests
		// false.
		Assert.False(first.gameObject);
	}

	[Fact]
	public void SpawnersDropItemsAcrossTheirColliderUnderOneParentForTheirLifetime()
	{
		Mesh mesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.one } };
		Material material = new Material();
		// Each entry adds and sets up one spawner kind and returns the item mass expected. Only
		// Spawner_Script is given ItemMass; the others are expected to give mass 1.
		Func<GameObject, float>[] spawners =
		{
			g => { CapsuleSpawner s = g.AddComponent<CapsuleSpawner>(); s.mesh = mesh; s.mat = material; s.lifetime = 0.1f; return 1f; },
			g => { Spawner_Script s = g.AddComponent<Spawner_Script>(); s.ItemMesh = mesh; s.texture = material; s.lifetime = 0.1f; s.ItemMass = 3f; return 3f; },
			g => { bla s = g.AddComponent<bla>(); s.mesh = mesh; s.mat = material; s.lifetime = 0.1f; return 1f; },
		};
		foreach (Func<GameObject, float> spawner in spawners)
		{
			Engine.Clear();
			// Zero gravity keeps items at the spawn height, so y can be compared exactly.
			Physics.gravity = Vector3.zero;
			BoxCollider area = Add<BoxCollider>(5f, 3f, 7f);
			area.size = new Vector3(4f, 1f, 2f);
			float mass = spawner(area.gameObject);
			Run(3);
			Rigidbody[] items = UnityEngine.Object.FindObjectsOfType<Rigidbody>();
			Assert.Equal(3, items.Length);
			foreach (Rigidbody item in items)
			{
				Assert.Equal(mass, item.mass);
				Assert.Same(items[0].transform.parent, item.transform.parent);
				Assert.Equal("SpawnerParent", item.transform.parent.name);
				Assert.Same(mesh, item.GetComponent<MeshFilter>().mesh);
				Assert.Same(mesh, item.GetComponent<MeshCollider>().sharedMesh);
				Assert.Same(material, item.GetComponent<MeshRenderer>().sharedMaterial);
				Vector3 p = item.transform.position;
				// The area centred at (5, 3, 7) with size (4, 1, 2) spans x 3 to 7 and z 6 to 8;
				// items spread in x and z only.
				Assert.True(Math.Abs(p.x - 5f) <= 2f && p.y == 3f && Math.Abs(p.z - 7f) <= 1f);
			}
			Run(10);
			Assert.False(items[0].gameObject);
			// With lifetime 0.1 the earliest item is gone while new ones keep coming, leaving
			// between 5 and 7.
			Assert.InRange(UnityEngine.Object.FindObjectsOfType<Rigidbody>().Length, 5, 7);
		}
	}

	[Fact]
	public void FallingLavaKeepsAbovePlayerAndDropsDecayingCopies()
	{
		Rigidbody lava = Body(0f, -100f);
		lava.name = "Lava";
		FallingLava dropper = Add<FallingLava>(2f, 6f);
		dropper.player = new GameObject("Player").transform;
		dropper.player.position = new Vector3(2f, 1f, 0f);
		dropper.lava = lava.gameObject;
		dropper.decayRate = 0.15f;
		Run(1);
		Rigidbody first = Assert.Single(Copies("Lava"));
		dropper.player.position = new Vector3(-3f, 2f, 0f);
		Run(6);
		// The dropper keeps 5 above the player, as at the start: (2, 1) gave (2, 6), and (-3, 2)
		// gives (-3, 7).
		Near(new Vector3(-3f, 7f, 0f), dropper.transform.position);
		Assert.Equal(2, Copies("Lava").Length);
		Rigidbody second = Copies("Lava")[1];
		Assert.True(Math.Abs(second.transform.position.x + 3f) <= 10f && second.transform.position.y == 7f);
		Run(2);
		Assert.False(first.gameObject);
		Assert.True(second.gameObject);
	}
}
