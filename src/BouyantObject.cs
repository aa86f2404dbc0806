/*
 * Holds water and lava flags, cleared every physics step, plus a bouyancy value.
 */
using UnityEngine;

public class BouyantObject : MonoBehaviour
{
	public bool InWater;

	public bool InLava;

	public float bouyancy = 1f;

	private void FixedUpdate()
	{
		this.InWater = false;
		this.InLava = false;
	}
}
