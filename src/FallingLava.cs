/*
 * Keeps this object a fixed height above the player and drops lava copies from it on a timer,
 * scattered along world x, and destroys each copy after decayRate seconds.
 */
using UnityEngine;
using System.Collections;

public class FallingLava : MonoBehaviour {

	public Transform player;

	public GameObject lava;

	public float height = 5f;
	public float spawnSpeed = 0.1f;
	public float spawnRange = 10f;
	public float decayRate = 15f;

	// Use this for initialization
	void Start () {
		StartCoroutine(SpawnLava());
	}

	void Update () {
		transform.position = player.position + (Vector3.up * height);
	}
	
	IEnumerator SpawnLava()  {
		while(true)    {			
			Vector3 spawnPos = transform.position;
			// The offset is only on x, within plus or minus spawnRange.
			spawnPos += new Vector3(Random.Range(-spawnRange,spawnRange),0,0);
			GameObject obj = Instantiate(lava, spawnPos, Quaternion.identity);
			// Each copy gets its own timer.
			StartCoroutine(LavaDecay(obj));
			yield return new WaitForSeconds(spawnSpeed);
		}
	}

	IEnumerator LavaDecay(GameObject obj) {
		yield return new WaitForSeconds(decayRate);
		Destroy(obj);
	}
}
