/*
 * Passes damage to the shared Health scaled by Weakness: 0 blocks it and 2 doubles it.
 */
using UnityEngine;

public class DamageComponent : MonoBehaviour
{
	public Health HealthCore;
	public float Weakness = 1f;

	public void Damage(float damage, Transform pointOfOrigin)
	{
		HealthCore.Damage(damage * this.Weakness, pointOfOrigin);
	}
}
