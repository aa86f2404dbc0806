using UnityEngine;

/// <summary>
/// The tip of a leg: while the leg stabs, what it touches takes Damage through its Interface.
/// </summary>
public class PinwheelSpear : MonoBehaviour
{
	public bool IsAttacking;

	public float Damage = 10f;

	private void OnTriggerStay(Collider col)
	{
		if (this.IsAttacking && col.GetComponent<Interface>())
		{
			col.GetComponent<Interface>().Damage(this.Damage, base.transform);
		}
	}
}
