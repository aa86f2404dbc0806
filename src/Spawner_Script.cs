/*
 * Endlessly spawns physics items using ItemMesh and texture at random points within the collider's
 * x and z extents around this position. It groups them under a new SpawnerParent object and
 * destroys each one after lifetime seconds.
 */
using UnityEngine;
using System.Collections;

public class Spawner_Script : MonoBehaviour {

	public Mesh ItemMesh;
	public Material texture;

	public float lifetime = 30f;

	public float SpawnSpeed = 0.01f;

	public float ItemMass = 1.0f;
	// Use this for initialization
	void Start () {
		GameObject SpawnerParent = new GameObject("SpawnerParent");
		StartCoroutine(SpawnLoop(SpawnerParent));
	}

	IEnumerator SpawnLoop(GameObject Parent)  {
		while(true)    {
			GameObject Item = new GameObject("Item");

			Vector3 pos = transform.position;
			
			// Extents are half sizes, so the offsets span the full width, centred on the transform
			// rather than on the bounds centre.
			pos += Random.Range(-GetComponent<Collider>().bounds.extents.x, GetComponent<Collider>().bounds.extents.x)*Vector3.right;
			pos += Random.Range(-GetComponent<Collider>().bounds.extents.z, GetComponent<Collider>().bounds.extents.z)*Vector3.forward;

			Item.transform.position = pos;
			Item.transform.parent = Parent.transform;

			Item.AddComponent<Rigidbody>().mass = ItemMass;

			MeshCollider col = Item.AddComponent<MeshCollider>();
			// Unity requires convex mesh colliders on non-kinematic rigidbodies.
			col.convex = true;
			col.sharedMesh = ItemMesh;
			Item.AddComponent<MeshRenderer>().sharedMaterial = texture;
			Item.AddComponent<MeshFilter>().mesh = ItemMesh;

			StartCoroutine(SlowDestruction(Item, lifetime)); //have an object destroy itself so there is no memory leak
			// A wait shorter than a frame still yields for one frame.
			yield return new WaitForSeconds(SpawnSpeed);
		}
	}

	IEnumerator SlowDestruction(GameObject obj, float lifetime) {
		yield return new WaitForSeconds(lifetime);
		Destroy(obj);
	}
}
