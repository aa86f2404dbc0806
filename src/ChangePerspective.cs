/*
 * Lets W turn an overlapping object whose Interface matches ActivationTag about its own up axis,
 * switching direction on each press.
 */
using UnityEngine;

public class ChangePerspective : MonoBehaviour
{
	public float Rotation;

	public string ActivationTag = "ChangesPerspective";

	private bool toggle;

	private Transform target;

	private int count;

	private void OnTriggerStay(Collider col)
	{
		if (col.GetComponent<Interface>() && col.GetComponent<Interface>().Cmp(this.ActivationTag))
		{
			this.target = col.transform;
		}
	}

	private void Update()
	{
		if (this.target != null)
		{
			if (Input.GetKeyDown(KeyCode.W))
			{
				if (this.toggle)
				{
					this.target.Rotate(Vector3.up, this.Rotation);
				}
				else
				{
					this.target.Rotate(Vector3.up, -this.Rotation);
				}
				this.toggle = !this.toggle;
			}
			this.count++;
			// target is dropped every 6 frames and picked up again by OnTriggerStay, so it clears
			// within 6 frames after the object leaves.
			if (this.count > 5)
			{
				this.target = null;
				this.count = 0;
			}
		}
	}
}
