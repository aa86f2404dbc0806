/*
 * Drives a Rigidbody from the keyboard in physics steps: W/S push along local forward, A/D yaw by
 * torque, and E/Q push along local up. When both keys of a pair are held, the first one checked
 * wins.
 */
using UnityEngine;

public class Car_Controller : MonoBehaviour
{

    public Floats floats;
    /// <summary>
    /// Serializable, so the inspector shows UpForce and DownForce as one nested group.
    /// </summary>
    [System.Serializable]
    public class Floats
    {
        public float UpForce;
        public float DownForce;
    }

	public float ForwardForce = 15;
	public float ReverseForce = 10;
	public float TurnSpeed = 1;

	// Use this for initialization
	void Start ()
	{
		

	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		// Without a Rigidbody on this object, no input is applied.
		if ( GetComponent<Rigidbody>() )
		{
			if ( Input.GetKey( "w" ) )
			{
				GetComponent<Rigidbody>().AddRelativeForce( 0, 0, ForwardForce);
			}
	         else if ( Input.GetKey( "s" ))
	        {
				GetComponent<Rigidbody>().AddRelativeForce( 0 , 0, - ReverseForce );
			}
	
			if ( Input.GetKey( "a" ) )
			 {
				  GetComponent<Rigidbody>().AddRelativeTorque( 0, - TurnSpeed, 0 );
			 }
			 else if ( Input.GetKey( "d" ))
			{
				  GetComponent<Rigidbody>().AddRelativeTorque( 0 ,TurnSpeed, 0 );
			}
	
	
			if (Input.GetKey("e"))
			{
                GetComponent<Rigidbody>().AddRelativeForce(0, floats.UpForce, 0);
			}
			else if (Input.GetKey("q"))
			{
                GetComponent<Rigidbody>().AddRelativeForce(0, -floats.DownForce, 0);
			}
		}
	
	
		
	}
}
