// Stand-in for the engine's physics (UnityEngine), not the engine: forces and gravity integrated
// into velocity and position, a body kept on top of the static colliders it comes down onto,
// trigger overlaps and raycasts against collider bounds. No other contacts.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float mass = 1f;
		public bool useGravity = true;
		Vector3 force, torque;

		public void AddForce(Vector3 force) => this.force += force;
		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
		public void AddRelativeForce(float x, float y, float z) => AddForce(transform.rotation * new Vector3(x, y, z));
		public void AddRelativeTorque(float x, float y, float z) => torque += transform.rotation * new Vector3(x, y, z);

		internal void Integrate(float dt)
		{
			velocity += (force / mass + (useGravity ? Physics.gravity : Vector3.zero)) * dt;
			angularVelocity += torque / mass * dt;
			force = torque = Vector3.zero;
			transform.position += velocity * dt;
			transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		/// <summary>
		/// The shape's box in the object's own space; the world bounds scale it by the transform and
		/// ignore its rotation.
		/// </summary>
		internal abstract Bounds shape { get; }

		public Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				return new Bounds(transform.position + Vector3.Scale(scale, shape.center), Vector3.Scale(scale, shape.size));
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Bounds shape => new Bounds(center, size);
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override Bounds shape => new Bounds(center, Vector3.one * radius * 2f);
	}

	public class MeshCollider : Collider
	{
		public bool convex;
		public Mesh sharedMesh;

		internal override Bounds shape => sharedMesh != null ? sharedMesh.bounds : new Bounds();
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		static readonly Vector3[] axes = { Vector3.right, Vector3.up, Vector3.forward };

		/// <summary>
		/// The Rigidbody a collider moves with: on its object or a parent.
		/// </summary>
		static Rigidbody Body(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				Rigidbody body = t.GetComponent<Rigidbody>();
				if (body != null)
				{
					return body;
				}
			}
			return null;
		}

		internal static void Simulate(float dt)
		{
			Collider[] all = Object.FindObjectsOfType<Collider>();
			Rigidbody[] owners = Array.ConvertAll(all, Body);
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
			{
				Collider own = body.GetComponent<Collider>();
				float bottom = own != null ? own.bounds.min.y : 0f;
				body.Integrate(dt);
				if (own == null || !own.enabled || own.isTrigger)
				{
					continue;
				}
				for (int k = 0; k < all.Length; k++)
				{
					Collider ground = all[k];
					Bounds g = ground.bounds;
					if (ground.enabled && !ground.isTrigger && owners[k] == null && bottom >= g.max.y - 0.01f && own.bounds.Intersects(g))
					{
						body.transform.position += Vector3.up * (g.max.y - own.bounds.min.y);
						body.velocity.y = Math.Max(body.velocity.y, 0f);
					}
				}
			}
			for (int i = 0; i < all.Length; i++)
			{
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.enabled && b.enabled && (a.isTrigger || b.isTrigger) && owners[i] != owners[j] && a.bounds.Intersects(b.bounds))
					{
						Tell(a, b);
						Tell(b, a);
					}
				}
			}
		}

		static void Tell(Collider to, Collider other)
		{
			foreach (MonoBehaviour m in to.gameObject.components.OfType<MonoBehaviour>().ToArray())
			{
				Engine.Send(m, "OnTriggerStay", other);
			}
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = -1) => Raycast(origin, direction, out _, maxDistance, layerMask);

		/// <summary>
		/// The nearest enabled non-trigger collider's bounds on a layer in the mask, along the ray
		/// and within maxDistance; a collider that holds the origin is not hit.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = maxDistance };
			Vector3 d = direction.normalized;
			bool hit = false;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				Bounds b = c.bounds;
				if (!c.enabled || c.isTrigger || (layerMask & 1 << c.gameObject.layer) == 0 || b.Contains(origin))
				{
					continue;
				}
				float near = 0f, far = hitInfo.distance;
				Vector3 normal = Vector3.zero;
				for (int k = 0; k < 3; k++)
				{
					if (Math.Abs(d[k]) < 1e-9f)
					{
						far = origin[k] < b.min[k] || origin[k] > b.max[k] ? -1f : far;
						continue;
					}
					float t1 = (b.min[k] - origin[k]) / d[k], t2 = (b.max[k] - origin[k]) / d[k];
					if (Math.Min(t1, t2) > near)
					{
						near = Math.Min(t1, t2);
						normal = axes[k] * -Math.Sign(d[k]);
					}
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far)
				{
					hit = true;
					hitInfo = new RaycastHit { point = origin + d * near, normal = normal, distance = near, collider = c };
				}
			}
			return hit;
		}
	}
}
