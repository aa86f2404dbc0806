using UnityEngine;

/// <summary>
/// Empty behaviour with no effect yet.
/// </summary>
public class AIcar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
