/*
 * Each physics step aims the camera at Target and eases it toward a point behind and above Target.
 */
using UnityEngine;

public class CameraFollow2D : MonoBehaviour
{
	public Transform Target;

	public float Distance = 15f;

	public float Height = 2f;

	public float MoveSpeed;

	private Vector3 pos;

	private Quaternion tmp;

	private Vector3 dir;

	private void FixedUpdate()
	{
		base.transform.LookAt(this.Target.position);
		// MoveSpeed is the Lerp fraction, clamped to 0..1: 0 never moves the camera and 1 snaps it
		// into place.
		this.pos = Vector3.Lerp(base.transform.position, this.Target.position + this.Target.forward * -this.Distance + Vector3.up * this.Height, this.MoveSpeed);
		if (!float.IsNaN(this.pos.z))
		{
			base.transform.position = this.pos;
		}
	}
}
