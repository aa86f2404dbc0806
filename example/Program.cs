// The host's part of the engine for one level built in code, run frame by frame. Each line of
// standard input is one frame and names the keys held in it by KeyCode name ("d", "space",
// "leftshift w"), or is "click X Y" for a left click at that screen point (800 x 600); an empty
// line is a frame with nothing held. One line a frame comes out: the frame number, the creature's
// position, grounded and in water.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	const int PlayerLayer = 8, GroundLayer = 9;

	static GameObject Part(string name, GameObject parent, Vector3 localPosition)
	{
		GameObject part = new GameObject(name) { layer = PlayerLayer };
		part.transform.parent = parent != null ? parent.transform : null;
		part.transform.localPosition = localPosition;
		part.transform.localRotation = Quaternion.identity;
		return part;
	}

	/// <summary>
	/// The level: a ground on a layer the LevelControler names, a water volume beside the start,
	/// the creature standing on the ground with two legs of two segments, and a camera on it.
	/// </summary>
	public static AmorpheousPinwheelMovement BuildLevel()
	{
		GameObject level = new GameObject("Level") { tag = "LevelController" };
		level.AddComponent<LevelControler>().NoPlayerCollidableLayers = 1 << GroundLayer;

		GameObject ground = new GameObject("Ground") { layer = GroundLayer };
		ground.transform.position = new Vector3(0f, -0.5f, 0f);
		ground.AddComponent<BoxCollider>().size = new Vector3(100f, 1f, 10f);

		GameObject water = new GameObject("Water");
		water.transform.position = new Vector3(10f, 1.5f, 0f);
		BoxCollider waterVolume = water.AddComponent<BoxCollider>();
		waterVolume.size = new Vector3(6f, 3f, 10f);
		waterVolume.isTrigger = true;
		water.AddComponent<WaterPhysics>().WaterDrag = new Vector3(1f, 1f, 1f);

		GameObject body = Part("Creature", null, new Vector3(0f, 0.5f, 0f));
		body.AddComponent<Rigidbody>().mass = 5f;
		body.AddComponent<SphereCollider>();
		Health health = body.AddComponent<Health>();
		body.AddComponent<CollisionCheck2D>();
		// Movement reads the water flag before BouyantObject clears it for the step.
		AmorpheousPinwheelMovement movement = body.AddComponent<AmorpheousPinwheelMovement>();
		body.AddComponent<BouyantObject>();
		Joystick joystick = body.AddComponent<Joystick>();
		movement.Eye = Part("Eye", body, Vector3.zero).transform;
		movement.Eye.gameObject.AddComponent<RelRates>();
		movement.LeftJoystick = movement.RightJoystick = joystick;
		movement.legs = new AmorpheousPinwheelMovement.Leg[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject root = Part("Leg" + i, body, new Vector3(i == 0 ? -0.3f : 0.3f, 0f, 0f));
			root.transform.rotation = Quaternion.LookRotation(i == 0 ? Vector3.left : Vector3.right);
			Transform[] segments = new Transform[2];
			for (int j = 0; j < 2; j++)
			{
				GameObject segment = Part("Segment" + j, j == 0 ? root : segments[0].gameObject, new Vector3(0f, 0f, j == 0 ? 0.5f : 0.6f));
				segment.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.6f);
				segment.AddComponent<Interface>();
				segment.AddComponent<DamageComponent>().HealthCore = health;
				segments[j] = segment.transform;
			}
			GameObject tip = Part("Spear", segments[1].gameObject, new Vector3(0f, 0f, 0.3f));
			SphereCollider point = tip.AddComponent<SphereCollider>();
			point.radius = 0.15f;
			point.isTrigger = true;
			movement.legs[i] = new AmorpheousPinwheelMovement.Leg { name = root.name, RootSegment = root.transform, MovableSegments = segments, Spear = tip.AddComponent<PinwheelSpear>() };
		}

		GameObject view = new GameObject("Camera");
		view.transform.position = new Vector3(0f, 2f, -15f);
		CameraFollow2D follow = view.AddComponent<CameraFollow2D>();
		follow.Target = body.transform;
		follow.MoveSpeed = 1f;
		AttackWhereClicked attack = body.AddComponent<AttackWhereClicked>();
		attack.MainCamera = view.AddComponent<Camera>();
		attack.APM = movement;
		return movement;
	}

	static void Main()
	{
		GameObject body = BuildLevel().gameObject;
		CollisionCheck2D collisionCheck = body.GetComponent<CollisionCheck2D>();
		BouyantObject bouyant = body.GetComponent<BouyantObject>();
		string line;
		for (int frame = 1; (line = Console.ReadLine()) != null; frame++)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			bool click = words.Length == 3 && words[0] == "click";
			if (click)
			{
				Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0f);
			}
			Input.SetMouseButton(0, click);
			foreach (KeyCode key in Enum.GetValues(typeof(KeyCode)))
			{
				Input.SetKey(key, !click && words.Any(w => string.Equals(w, key.ToString(), StringComparison.OrdinalIgnoreCase)));
			}
			bool running = Engine.Frame();
			Console.WriteLine($"{frame} {body.transform.position} grounded={collisionCheck.grounded} water={bouyant.InWater}");
			if (!running)
			{
				break;
			}
		}
	}
}
