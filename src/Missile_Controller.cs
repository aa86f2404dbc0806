using UnityEngine;

public class Missile_Controller : MonoBehaviour
{
    public GameObject Player;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	    
    }
}
