// Stand-in for the engine's rendering, camera, sound and animation (UnityEngine), not the engine:
// plain records of what the scripts set and play, nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		bool ownMaterial;

		/// <summary>
		/// The first read gives this renderer its own copy of the shared material.
		/// </summary>
		public Material material
		{
			get
			{
				if (!ownMaterial)
				{
					sharedMaterial = new Material(sharedMaterial);
					ownMaterial = true;
				}
				return sharedMaterial;
			}
			set => sharedMaterial = value;
		}
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material() { }

		public Material(Material source)
		{
			offsets = new Dictionary<string, Vector2>(source.offsets);
			colors = new Dictionary<string, Color>(source.colors);
		}

		public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 offset) ? offset : Vector2.zero;
		public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
		public Color GetColor(string name) => colors.TryGetValue(name, out Color color) ? color : Color.white;
		public void SetColor(string name, Color value) => colors[name] = value;
	}

	public class Mesh : Object
	{
		Vector3[] vertexArray = new Vector3[0], normalArray = new Vector3[0];

		public Vector3[] vertices { get => (Vector3[])vertexArray.Clone(); set => vertexArray = (Vector3[])value.Clone(); }
		public Vector3[] normals { get => (Vector3[])normalArray.Clone(); set => normalArray = (Vector3[])value.Clone(); }

		public Bounds bounds
		{
			get
			{
				if (vertexArray.Length == 0)
				{
					return new Bounds();
				}
				Vector3 min = vertexArray[0], max = vertexArray[0];
				foreach (Vector3 v in vertexArray)
				{
					min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
					max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
				}
				return new Bounds((min + max) * 0.5f, max - min);
			}
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	/// <summary>
	/// A perspective camera over a fixed 800 x 600 screen.
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public Ray ScreenPointToRay(Vector3 position)
		{
			float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			return new Ray(transform.position, transform.rotation * new Vector3((position.x / 400f - 1f) * h * 4f / 3f, (position.y / 300f - 1f) * h, 1f));
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip) => played.Add(clip);
	}

	public class AnimationClip : Object { }

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		string playing;

		public void AddClip(AnimationClip clip, string newName) => clips[newName] = clip;

		public bool Play(string animation)
		{
			playing = clips.ContainsKey(animation) ? animation : playing;
			return playing == animation;
		}

		public bool IsPlaying(string name) => playing == name;
	}
}
