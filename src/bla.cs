/*
 * Each step makes a "Capsule" object with mesh, mat and a default-mass Rigidbody at a random x and
 * z within the collider's extents. It parents the capsule under SpawnerParent and destroys it
 * lifetime seconds later.
 */
using UnityEngine;
using System.Collections;

public class bla : MonoBehaviour {

	public Mesh mesh;
	public Material mat;
	
	public float lifetime = 15f;

	public float spawnSpeed = 0.01f;

	// Use this for initialization
	void Start () {
		
		
		GameObject SpawnerParent = new GameObject("SpawnerParent");
		StartCoroutine(SpawnLoop(SpawnerParent));
	}
	
	IEnumerator SpawnLoop(GameObject parent)  {
		while(true)    {
			//instantiate stuff then start the destruction process.
			GameObject capsule = new GameObject("Capsule");

			Vector3 pos = transform.position;

			pos += Random.Range(-GetComponent<Collider>().bounds.extents.x, GetComponent<Collider>().bounds.extents.x)*Vector3.right;
			pos += Random.Range(-GetComponent<Collider>().bounds.extents.z, GetComponent<Collider>().bounds.extents.z)*Vector3.forward;

			// Setting the world position after parenting still places the capsule at pos.
			capsule.transform.parent = parent.transform;
			capsule.transform.position = pos;
			
			MeshCollider col = capsule.AddComponent<MeshCollider>();
			col.convex = true;
			col.sharedMesh = mesh;
			capsule.AddComponent<Rigidbody>();
			capsule.AddComponent<MeshRenderer>().sharedMaterial = mat;
			capsule.AddComponent<MeshFilter>().mesh = mesh;
			
			StartCoroutine(SlowDestruction(capsule)); //have an object destroy itself so there is no memory leak
			yield return new WaitForSeconds(spawnSpeed);
		}
	}

	/// <summary>
	/// lifetime is read when the wait starts, so later edits affect only new capsules.
	/// </summary>
	IEnumerator SlowDestruction(GameObject obj) {
		yield return new WaitForSeconds(lifetime);
		Destroy(obj);
	}
}
