using UnityEngine;

public class DamageTrigger : MonoBehaviour
{
	public float Damage;

	public Transform pointOfOrigin;

	private void OnTriggerStay(Collider col)
	{
		// Applies damage every physics step while overlapping, to a collider that carries an
		// Interface component.
		if (col.GetComponent<Interface>())
		{
			col.GetComponent<Interface>().Damage(this.Damage, this.pointOfOrigin);
		}
	}
}
