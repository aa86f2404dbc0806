// Stand-in for the on-screen touch joystick, not the real one: the host sets position in place of
// a touch.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Vector2 position;
}
