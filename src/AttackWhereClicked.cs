/*
 * Turns a left click into a stab by the nearest idle leg of the linked pinwheel. Update projects
 * the click onto the z = 0 plane and picks the free leg whose root is closest. StabyStaby aims
 * that leg, flags its spear, zeroes its weaknesses and keeps it straight during the stab, then
 * restores all of it. LegFree stops a leg being picked again before its stab ends.
 */
using System.Collections;
using UnityEngine;

public class AttackWhereClicked : MonoBehaviour
{
	public Camera MainCamera;

	public float Reach = 2f;

	public float RetractSpeed = 0.03f;

	public AmorpheousPinwheelMovement APM;

	private int ClosestLeg;

	private float ClosestLegDist;

	private Vector3 LastPlaceClicked;

	private bool[] LegFree;

	private float[][] InitialWeaknesses;

	private void Start()
	{
		// Start runs after the pinwheel's Awake has built damagecomponents, and the Weakness
		// values saved here are what each finished stab restores.
		this.LegFree = new bool[this.APM.legs.Length];
		this.InitialWeaknesses = new float[this.APM.legs.Length][];
		for (int i = 0; i < this.LegFree.Length; i++)
		{
			this.LegFree[i] = true;
			this.InitialWeaknesses[i] = new float[this.APM.legs[i].damagecomponents.Length];
			for (int j = 0; j < this.APM.legs[i].damagecomponents.Length; j++)
			{
				this.InitialWeaknesses[i][j] = this.APM.legs[i].damagecomponents[j].Weakness;
			}
		}
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = MainCamera.ScreenPointToRay(Input.mousePosition);
			// The plane's normal is -z and it passes through the origin, so enter is the ray's
			// distance to z = 0.
			Plane plane = new Plane(Vector3.back, Vector3.zero);
			float enter = 0f;
			plane.Raycast(ray, out enter);
			this.LastPlaceClicked = ray.GetPoint(enter);
			this.ClosestLegDist = float.PositiveInfinity;
			this.ClosestLeg = -1;
			for (int i = 0; i < this.APM.legs.Length; i++)
			{
				float distance = Vector3.Distance(this.APM.legs[i].RootSegment.position, this.LastPlaceClicked);
				if (distance < this.ClosestLegDist && this.LegFree[i])
				{
					this.ClosestLeg = i;
					this.ClosestLegDist = distance;
				}
			}
			// ClosestLeg stays -1 when every leg is mid-stab, and then the click does nothing.
			if (this.ClosestLeg != -1)
			{
				StartCoroutine(this.StabyStaby(this.ClosestLeg));
			}
		}
	}

	/// <summary>
	/// Points the leg at the click, makes it invulnerable, then shrinks its z scale from
	/// Reach to 1 by RetractSpeed per frame; Reach 2 at 0.03 takes 34 frames.
	/// </summary>
	private IEnumerator StabyStaby(int leg)
	{
		this.LegFree[leg] = false;
		Quaternion InitialRot = this.APM.legs[leg].RootSegment.localRotation;
		// Aims from the body's position rather than the leg root; InitialRot is saved as a local
		// rotation so it can be put back afterward.
		Vector3 Dir = this.LastPlaceClicked - base.transform.position;
		this.APM.legs[leg].RootSegment.rotation = Quaternion.LookRotation(Dir);
		yield return new WaitForEndOfFrame();
		this.APM.legs[leg].Spear.IsAttacking = true;
		foreach (DamageComponent damagecomp in this.APM.legs[leg].damagecomponents)
		{
			// DamageComponent multiplies damage by Weakness, so the stabbing leg takes no damage.
			damagecomp.Weakness = 0f;
		}
		float scale = this.Reach;
		while (scale > 1f)
		{
			this.APM.legs[leg].RootSegment.localScale = new Vector3(1f, 1f, scale);
			for (int i = 0; i < this.APM.legs[leg].segments.Length; i++)
			{
				// Undoes each frame the bending that the pinwheel's Update applies, which keeps
				// the leg straight.
				this.APM.legs[leg].segments[i].rot = 0f;
			}
			yield return new WaitForEndOfFrame();
			scale -= this.RetractSpeed;
		}
		for (int j = 0; j < this.APM.legs[leg].damagecomponents.Length; j++)
		{
			this.APM.legs[leg].damagecomponents[j].Weakness = this.InitialWeaknesses[leg][j];
		}
		this.APM.legs[leg].Spear.IsAttacking = false;
		this.APM.legs[leg].RootSegment.localScale = Vector3.one;
		this.APM.legs[leg].RootSegment.localRotation = InitialRot;
		this.LegFree[leg] = true;
	}
}
