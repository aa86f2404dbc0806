/*
 * Slows any Rigidbody inside this trigger with a force opposite its velocity, scaled by Drag; for
 * example, velocity (4, 0, 0) with Drag 2 gives a force of (-8, 0, 0).
 */
using UnityEngine;

public class InhibitMovementScript : MonoBehaviour
{

    private Vector3 ObjectDrag;
    public float Drag = 2;


    void OnTriggerStay(Collider collider)
	{
	    if (collider.GetComponent<Rigidbody>())
	    {
	        ObjectDrag = -collider.GetComponent<Rigidbody>().velocity * Drag;
	        collider.GetComponent<Rigidbody>().AddForce(ObjectDrag);
	    }

	}
}
