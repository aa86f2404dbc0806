using UnityEngine;
using Xunit;

// The engine stand-in is one global scene: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and builds what it needs, as a scene file would.
/// </summary>
public abstract class Scene
{
	protected Scene() => Engine.Clear();

	protected static T Add<T>(float x = 0f, float y = 0f, float z = 0f) where T : Component
	{
		GameObject g = new GameObject(typeof(T).Name);
		g.transform.position = new Vector3(x, y, z);
		return g.AddComponent<T>();
	}

	protected static Rigidbody Body(float x = 0f, float y = 0f, float z = 0f)
	{
		Rigidbody body = Add<Rigidbody>(x, y, z);
		body.useGravity = false;
		return body;
	}

	protected static T Box<T>(T on, float size, bool trigger = false) where T : Component
	{
		BoxCollider box = on.gameObject.AddComponent<BoxCollider>();
		box.size = Vector3.one * size;
		box.isTrigger = trigger;
		return on;
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"expected {expected}, got {actual}");
	}

	protected static void Run(int frames, params KeyCode[] held)
	{
		foreach (KeyCode key in held)
		{
			Input.SetKey(key, true);
		}
		for (int i = 0; i < frames; i++)
		{
			Engine.Frame();
		}
		foreach (KeyCode key in held)
		{
			Input.SetKey(key, false);
		}
	}
}
