// Stand-in for the engine's player loop, time, input and application (UnityEngine), not the
// engine: Engine.Frame() runs one frame of a scene built in code the way the engine would, and
// Engine.Clear() empties it. Engine, Input.SetKey, Input.SetMouseButton and the mousePosition
// setter are the host's side of this stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// One frame is one fixed step of this many seconds.
		/// </summary>
		public const float Step = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>(), doomed = new List<GameObject>();
		internal static readonly List<MonoBehaviour> born = new List<MonoBehaviour>(), behaviours = new List<MonoBehaviour>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		internal static bool quit;
		static int frames;

		/// <summary>
		/// Runs one frame; false once Application.Quit() was called.
		/// </summary>
		public static bool Frame()
		{
			MonoBehaviour[] started = born.ToArray();
			born.Clear();
			foreach (MonoBehaviour m in started)
			{
				Send(m, "Awake");
			}
			foreach (MonoBehaviour m in started)
			{
				Send(m, "Start");
			}
			behaviours.AddRange(started);
			Broadcast("FixedUpdate");
			Physics.Simulate(Step);
			Resume(wait => wait is WaitForFixedUpdate);
			Broadcast("Update");
			Resume(wait => wait == null || wait is WaitForSeconds w && w.until <= Time.time);
			Resume(wait => wait is WaitForEndOfFrame);
			foreach (GameObject g in objects)
			{
				g.destroyed = Doomed(g.transform);
			}
			doomed.Clear();
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(m => !m.alive);
			coroutines.RemoveAll(c => !c.owner.alive);
			Input.EndFrame();
			Time.time = (float)(++frames * (double)Step);
			return !quit;
		}

		public static void Clear()
		{
			objects.Clear();
			doomed.Clear();
			born.Clear();
			behaviours.Clear();
			coroutines.Clear();
			quit = false;
			frames = 0;
			Time.time = 0f;
			Input.Clear();
			Physics.gravity = new Vector3(0f, -9.81f, 0f);
		}

		static bool Doomed(Transform t) => t != null && (doomed.Contains(t.gameObject) || Doomed(t.parent));

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour m in behaviours.ToArray())
			{
				Send(m, message);
			}
		}

		/// <summary>
		/// Calls the message by name, private or public, on an enabled behaviour of a live object;
		/// an exception in it is printed and the frame goes on.
		/// </summary>
		internal static void Send(MonoBehaviour m, string message, params object[] args)
		{
			MethodInfo method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || !m.enabled || !m.alive)
			{
				return;
			}
			try
			{
				method.Invoke(m, args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		/// <summary>
		/// Runs the coroutine to its first yield at once.
		/// </summary>
		internal static void Run(MonoBehaviour owner, IEnumerator routine)
		{
			if (Advance(routine))
			{
				coroutines.Add((owner, routine));
			}
		}

		static bool Advance(IEnumerator routine)
		{
			try
			{
				return routine.MoveNext();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				return false;
			}
		}

		static void Resume(Func<object, bool> due)
		{
			foreach (var c in coroutines.ToArray())
			{
				if (c.owner.alive && due(c.routine.Current) && !Advance(c.routine))
				{
					coroutines.Remove(c);
				}
			}
		}
	}

	public class WaitForFixedUpdate { }

	public class WaitForEndOfFrame { }

	public class WaitForSeconds
	{
		internal readonly float until;

		public WaitForSeconds(float seconds) { until = Time.time + seconds; }
	}

	public static class Time
	{
		public static float time { get; internal set; }
	}

	public static class Application
	{
		public static void Quit() => Engine.quit = true;
	}

	public enum KeyCode { A, D, E, Q, R, S, W, Space, LeftShift, RightAlt, UpArrow, DownArrow, RightArrow, LeftArrow, Alpha1, Alpha2, Alpha3, Alpha4 }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static readonly bool[] buttons = new bool[3], buttonsDown = new bool[3];

		public static Vector3 mousePosition { get; set; }

		/// <summary>
		/// Key names as the engine writes them: "w", "space", "left shift".
		/// </summary>
		public static bool GetKey(string name) => GetKey(Key(name));
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(string name) => GetKeyDown(Key(name));
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetMouseButtonDown(int button) => buttonsDown[button];

		/// <summary>
		/// Holds or releases a key; a key that goes down counts as down for the next frame only.
		/// </summary>
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (!pressed)
			{
				held.Remove(key);
			}
			else if (held.Add(key))
			{
				down.Add(key);
			}
		}

		public static void SetMouseButton(int button, bool pressed)
		{
			buttonsDown[button] |= pressed && !buttons[button];
			buttons[button] = pressed;
		}

		static KeyCode Key(string name) => (KeyCode)Enum.Parse(typeof(KeyCode), name.Replace(" ", ""), true);

		internal static void EndFrame()
		{
			down.Clear();
			Array.Clear(buttonsDown, 0, buttonsDown.Length);
		}

		internal static void Clear()
		{
			EndFrame();
			held.Clear();
			Array.Clear(buttons, 0, buttons.Length);
			mousePosition = Vector3.zero;
		}
	}
}
