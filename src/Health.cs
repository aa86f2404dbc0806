using UnityEngine;

public class Health : MonoBehaviour
{
	public float HitPoints = 100f;

	public void Damage(float damage, Transform pointOfOrigin)
	{
		this.HitPoints -= damage;
		// Out of hit points, the object this health belongs to is gone.
		if (this.HitPoints <= 0f)
		{
			Object.Destroy(base.gameObject);
		}
	}
}
