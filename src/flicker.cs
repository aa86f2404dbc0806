using UnityEngine;
using System.Collections;

/// <summary>
/// Flicker controls a renderer component with respect to on and off states of the renderer.
/// 
/// This is a great way to incite panic or fear in the user.
/// It is also a great way to startle them.
///  
/// </summary>
public class flicker : MonoBehaviour
{
	/// <summary>
	/// Switch points are switches on and off of the renderer component
	/// Flicker will loop through the switch points.
	/// </summary>
	public int[] SwitchPoints;
	
	/// <summary>
	/// Seconds to wait before flickering the light.
	/// </summary>
	public float Framerate = 0.2f;
	
	void Start()
	{
		StartCoroutine( Flicker() );
	}
	
    /// <summary>
    /// SwitchPoints needs at least one entry, since element 0 seeds the maximum.
    /// </summary>
    IEnumerator Flicker()
    {	
		int index = 0;
		
		/// figure out the number of cycles should occur in the framerate of the flicker
		int Max = SwitchPoints[0];
		for ( int i = 1; i < SwitchPoints.Length; ++i )
		{
			if ( SwitchPoints[i] > Max )
				Max = SwitchPoints[i];
		}
		// One past the largest point gives the cycle length, so every point is reached; e.g.
		// points {1,4} give cycles of 5 waits of Framerate.
		Max++;
		
		while( true )
		{
			for ( int i = 0; i < Max; ++i )
			{
				// index only advances on a match, so points toggle the renderer in array order.
				if ( i == SwitchPoints[ ( index % SwitchPoints.Length ) ] )
				{
					/// Switch the current state of the renderer
					GetComponent<Renderer>().enabled = !GetComponent<Renderer>().enabled;
					/// Update the next state
					index++;				
				}
				
					yield return new WaitForSeconds( Framerate );
			}
		}
    }

}
