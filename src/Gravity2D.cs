/*
 * Moves this object down by a fall step that grows each frame, until a downward ray half the
 * collider's height long hits something and resets the step.
 */
using UnityEngine;

public class Gravity2D : MonoBehaviour
{
    public float GravityAcceleration;
    public bool grounded;
    
    private float grav;
    public float GravityBase = 0.1f;
   
   
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	    grounded = false;
	    if (Physics.Raycast(transform.position, Vector3.down, GetComponent<Collider>().bounds.extents.y))
	    {
	        grounded = true;
	        grav = 0;
	    }
	    else
	    {
	        // With GravityBase 0.1 and GravityAcceleration 2, the steps are 0.2, 0.4, 0.6 per
	        // frame, applied in local space.
	        grav += GravityBase * GravityAcceleration;
	        transform.Translate(0, -grav, 0);
	    }
        
    }
}
