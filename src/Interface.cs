using UnityEngine;

/// <summary>
/// What other objects know this one by: its tags, and the way damage reaches its DamageComponent.
/// </summary>
public class Interface : MonoBehaviour
{
	public string[] Tags = new string[0];

	public bool Cmp(string tag)
	{
		return System.Array.IndexOf(this.Tags, tag) >= 0;
	}

	public void Damage(float damage, Transform pointOfOrigin)
	{
		GetComponent<DamageComponent>().Damage(damage, pointOfOrigin);
	}
}
