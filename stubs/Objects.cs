// Stand-in for the engine's object model (UnityEngine), not the engine: objects, components and
// transforms with only the members the scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum Space { World, Self }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type) { this.type = type; }
	}

	public class ExecuteInEditMode : Attribute { }

	public class Object
	{
		public virtual string name { get; set; }

		internal virtual bool alive => true;

		/// <summary>
		/// False for null and for an object destroyed at the end of an earlier frame.
		/// </summary>
		public static implicit operator bool(Object o) => !(o is null) && o.alive;

		public static T[] FindObjectsOfType<T>() => Engine.objects.SelectMany(g => g.components.OfType<T>()).ToArray();

		/// <summary>
		/// The object goes at the end of this frame, with its children.
		/// </summary>
		public static void Destroy(GameObject obj) => Engine.doomed.Add(obj);

		/// <summary>
		/// A new object with copies of the original's components and their field values; children
		/// are not copied.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components)
			{
				// MemberwiseClone copies fields shallowly, so arrays and references to other
				// objects stay shared with the original, where Unity copies serialized fields and
				// remaps references into the copied hierarchy.
				copy.Attach((Component)c.MemberwiseClone());
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		/// <summary>
		/// The Transform is not in components, so GetComponent&lt;Transform&gt;() gives null and
		/// FindObjectsOfType&lt;Transform&gt;() finds none here, unlike Unity.
		/// </summary>
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		internal override bool alive => !destroyed;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!components.Any(required.type.IsInstanceOfType))
				{
					AddComponent(required.type);
				}
			}
			return Attach((Component)Activator.CreateInstance(type));
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m)
			{
				// Awake and Start wait for the next Engine.Frame, whereas Unity runs Awake inside
				// AddComponent on an active object.
				Engine.born.Add(m);
			}
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.alive && g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		internal override bool alive => gameObject.alive;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

		public static void print(object message) => Console.WriteLine(message);
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Quaternion local = Quaternion.identity;
		Transform parentTransform;

		public Quaternion localRotation { get => local; set => local = value.normalized; }

		/// <summary>
		/// Setting a parent keeps the world position and rotation.
		/// </summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform = value;
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get => parentTransform != null ? parentTransform.TransformPoint(localPosition) : localPosition;
			set => localPosition = parentTransform != null ? parentTransform.InverseTransformPoint(value) : value;
		}

		public Quaternion rotation
		{
			get => parentTransform != null ? parentTransform.rotation * local : local;
			set => localRotation = parentTransform != null ? Quaternion.Inverse(parentTransform.rotation) * value : value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => parentTransform != null ? Vector3.Scale(parentTransform.lossyScale, localScale) : localScale;
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 inParent = localPosition + local * Vector3.Scale(localScale, p);
			return parentTransform != null ? parentTransform.TransformPoint(inParent) : inParent;
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(local) * ((parentTransform != null ? parentTransform.InverseTransformPoint(p) : p) - localPosition);
			return new Vector3(l.x / localScale.x, l.y / localScale.y, l.z / localScale.z);
		}

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;

		public void Translate(Vector3 translation, Space relativeTo = Space.Self) => position += relativeTo == Space.Self ? TransformDirection(translation) : translation;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

		public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self) => Turn(Quaternion.AngleAxis(angle, axis), relativeTo);
		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self) => Turn(Quaternion.Euler(xAngle, yAngle, zAngle), relativeTo);

		void Turn(Quaternion q, Space relativeTo)
		{
			if (relativeTo == Space.Self)
			{
				localRotation = local * q;
			}
			else
			{
				rotation = q * rotation;
			}
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
	}
}
