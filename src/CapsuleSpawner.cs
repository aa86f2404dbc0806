/*
 * Spawns a physics capsule at a random spot over this collider's footprint every SpawnSpeed
 * seconds, without end. Each capsule is parented under one SpawnerParent object and destroyed
 * after lifetime seconds.
 */
using System.Collections;
using UnityEngine;

public class CapsuleSpawner : MonoBehaviour
{
	public Mesh mesh;

	public Material mat;

	public float lifetime = 30f;

	public float SpawnSpeed = 0.01f;

	private void Start()
	{
		GameObject parent = new GameObject("SpawnerParent");
		StartCoroutine(this.SpawnLoop(parent));
	}

	private IEnumerator SpawnLoop(GameObject Parent)
	{
		while (true)
		{
			GameObject capsule = new GameObject("Capsule");
			Vector3 pos = base.transform.position;
			// x and z are drawn within the collider bounds' half-extents around this transform,
			// and y stays at this transform's height.
			pos += Random.Range(-GetComponent<Collider>().bounds.extents.x, GetComponent<Collider>().bounds.extents.x) * Vector3.right;
			pos += Random.Range(-GetComponent<Collider>().bounds.extents.z, GetComponent<Collider>().bounds.extents.z) * Vector3.forward;
			capsule.transform.position = pos;
			capsule.transform.parent = Parent.transform;
			MeshCollider col = capsule.AddComponent<MeshCollider>();
			col.convex = true;
			col.sharedMesh = mesh;
			capsule.AddComponent<MeshRenderer>().sharedMaterial = mat;
			capsule.AddComponent<Rigidbody>();
			capsule.AddComponent<MeshFilter>().mesh = mesh;
			StartCoroutine(this.SlowDestruction(capsule));
			// WaitForSeconds resumes on a frame, so 0.01 gives about one capsule per frame at
			// rates below 100 fps.
			yield return new WaitForSeconds(this.SpawnSpeed);
		}
	}

	private IEnumerator SlowDestruction(GameObject obj)
	{
		yield return new WaitForSeconds(this.lifetime);
		Object.Destroy(obj);
	}
}
