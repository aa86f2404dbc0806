using UnityEngine;

public class DamageTrigger : MonoBehaviour
{
	public float Damage;

	public Transform pointOfOrigin;

	private void OnTriggerStay(Collider col)
	{
		// Applies damage every physics step while overlapping; the collider must carry an
		// Interface component.
		col.GetComponent<Interface>().Damage(this.Damage, this.pointOfOrigin);
	}
}
