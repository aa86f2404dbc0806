using UnityEngine;

public class Arrow : MonoBehaviour {

    /// <summary>
    /// Applied once as a force in Start, so the launch speed also depends on the Rigidbody mass.
    /// </summary>
    public float InitialSpeed;

	// Use this for initialization
	void Start () {
        // Force to push arrow
	    GetComponent<Rigidbody>().AddForce(transform.forward*InitialSpeed);
	}

}
