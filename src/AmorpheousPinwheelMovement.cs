using System;
using System.Collections;
using UnityEngine;

public class AmorpheousPinwheelMovement : MonoBehaviour
{
	[Serializable]
	public class Segment
	{
		public Transform t;

		public float rot;

		public Segment(Transform transfrm)
		{
			this.t = transfrm;
			this.rot = 0f;
		}
	}

	[Serializable]
	public class Leg
	{
		public string name;

		public Transform RootSegment;

		public PinwheelSpear Spear;

		public Transform[] MovableSegments;

		[NonSerialized]
		public Segment[] segments;

		[NonSerialized]
		public DamageComponent[] damagecomponents;
	}

	public float RotateSpeed = 0.5f;

	public float MoveForce = 200f;

	public float JumpStrength = 1000f;

	public float MaxSegmentRot = 0.25f;

	public float SegmentRotSpeed = 0.05f;

	public Transform Eye;

	private RelRates Eyerates;

	private CollisionCheck2D ColDetect;

	private BouyantObject bouyant;

	private float moveforce;

	public Leg[] legs;

	private Segment[] AllSegments;

	public Joystick LeftJoystick;

	public Joystick RightJoystick;

	/// <summary>
	/// Builds per-leg segment wrappers and damage components, then flattens every segment into
	/// AllSegments; MovableSegments must all carry a DamageComponent.
	/// </summary>
	private void Awake()
	{
		this.ColDetect = GetComponent<CollisionCheck2D>();
		this.bouyant = GetComponent<BouyantObject>();
		this.Eyerates = Eye.GetComponent<RelRates>();
		int num = 0;
		for (int i = 0; i < this.legs.Length; i++)
		{
			this.legs[i].segments = new Segment[this.legs[i].MovableSegments.Length];
			this.legs[i].damagecomponents = new DamageComponent[this.legs[i].MovableSegments.Length];
			for (int j = 0; j < this.legs[i].segments.Length; j++)
			{
				this.legs[i].segments[j] = new Segment(this.legs[i].MovableSegments[j]);
				this.legs[i].damagecomponents[j] = this.legs[i].MovableSegments[j].GetComponent<DamageComponent>();
			}
		}
		Leg[] array = this.legs;
		foreach (Leg leg in array)
		{
			num += leg.segments.Length;
		}
		this.AllSegments = new Segment[num];
		// The first pass only counted segments to size the flat array; the index restarts here for
		// the fill pass.
		num = 0;
		Leg[] array2 = this.legs;
		foreach (Leg leg2 in array2)
		{
			Segment[] segments = leg2.segments;
			foreach (Segment item in segments)
			{
				this.AllSegments[num] = item;
				num++;
			}
		}
	}

	private void Update()
	{
		if (Input.GetKey("q"))
		{
			Application.Quit();
		}
		this.moveforce = this.MoveForce;
		if (Input.GetKey(KeyCode.LeftShift))
		{
			this.moveforce *= 2f;
			// Holding shift forces swim mode and disables the collider for this frame;
			// BouyantObject clears InWater every FixedUpdate, so it must be set again each frame.
			this.bouyant.InWater = true;
			GetComponent<Collider>().enabled = false;
		}
		else
		{
			GetComponent<Collider>().enabled = true;
		}
		// Gravity is off only while InWater is set, which lasts until the next
		// BouyantObject.FixedUpdate reset.
		if (this.bouyant.InWater)
		{
			GetComponent<Rigidbody>().useGravity = false;
		}
		else
		{
			GetComponent<Rigidbody>().useGravity = true;
		}
		if (Input.GetKey("a") || this.LeftJoystick.position.x < 0f)
		{
			Leg[] array = this.legs;
			foreach (Leg leg in array)
			{
				Segment[] segments = leg.segments;
				foreach (Segment segment in segments)
				{
					if (segment.rot < this.MaxSegmentRot)
					{
						segment.rot = Mathf.Clamp(segment.rot + this.SegmentRotSpeed, 0f - this.MaxSegmentRot, this.MaxSegmentRot);
					}
				}
			}
		}
		else if (Input.GetKey("d"))
		{
			Leg[] array2 = this.legs;
			foreach (Leg leg2 in array2)
			{
				Segment[] segments = leg2.segments;
				foreach (Segment segment2 in segments)
				{
					if (segment2.rot > 0f - this.MaxSegmentRot)
					{
						segment2.rot = Mathf.Clamp(segment2.rot - this.SegmentRotSpeed, 0f - this.MaxSegmentRot, this.MaxSegmentRot);
					}
				}
			}
		}
		else
		{
			// With no steering input, legs pointing away from the eye's right (over 135 degrees)
			// curl one way and those within 45 degrees curl the other; legs in between keep their
			// rot.
			Leg[] array3 = this.legs;
			foreach (Leg leg3 in array3)
			{
				float num = Vector3.Angle(this.Eye.right, leg3.RootSegment.forward);
				if (num > 135f)
				{
					Segment[] segments = leg3.segments;
					foreach (Segment segment3 in segments)
					{
						segment3.rot = Mathf.Clamp(segment3.rot - this.SegmentRotSpeed, 0f - this.MaxSegmentRot, this.MaxSegmentRot);
					}
				}
				else if (num < 45f)
				{
					Segment[] segments = leg3.segments;
					foreach (Segment segment4 in segments)
					{
						segment4.rot = Mathf.Clamp(segment4.rot + this.SegmentRotSpeed, 0f - this.MaxSegmentRot, this.MaxSegmentRot);
					}
				}
			}
		}
		Segment[] allSegments = this.AllSegments;
		foreach (Segment segment6 in allSegments)
		{
			// Scales each segment's bend by how far it sits from horizontal relative to the body:
			// a segment level with the centre gives 0/135+0.25 = 0.25, one straight below gives
			// 90/135+0.25 ≈ 0.92.
			float num4 = Mathf.Abs(90f - Vector3.Angle(Vector3.down, segment6.t.position - base.transform.position));
			float num5 = num4 / 135f + 0.25f;
			// Non-normalized quaternion with y = rot*scale; Unity normalizes it, so small rot
			// values give roughly a 2*rot radian turn about y.
			segment6.t.localRotation = new Quaternion(0f, segment6.rot * num5, 0f, 1f);
		}
	}

	private void FixedUpdate()
	{
		if (Input.GetKey("a"))
		{
			this.Move(this.moveforce);
		}
		else if (Input.GetKey("d"))
		{
			this.Move(0f - this.moveforce);
		}
		// Rolling direction depends on which way the body faces in y: under 1 degree rolls against
		// x velocity, under 181 with it; other headings do not roll.
		if (base.transform.rotation.eulerAngles.y < 1f)
		{
			if (!float.IsNaN(GetComponent<Rigidbody>().velocity.x))
			{
				if (Mathf.Abs(GetComponent<Rigidbody>().velocity.x) > 0.1f)
				{
					base.transform.Rotate(0f, 0f, (0f - GetComponent<Rigidbody>().velocity.x) * this.RotateSpeed, Space.World);
				}
			}
		}
		else if (base.transform.rotation.eulerAngles.y < 181f)
		{
			if (!float.IsNaN(GetComponent<Rigidbody>().velocity.x))
			{
				if (Mathf.Abs(GetComponent<Rigidbody>().velocity.x) > 0.1f)
				{
					base.transform.Rotate(0f, 0f, GetComponent<Rigidbody>().velocity.x * this.RotateSpeed, Space.World);
				}
			}
		}
		if (this.bouyant.InWater)
		{
			if (Input.GetKey("w"))
			{
				GetComponent<Rigidbody>().AddForce(0f, this.moveforce / 2f, 0f);
			}
			if (Input.GetKey("s"))
			{
				GetComponent<Rigidbody>().AddForce(0f, (0f - this.moveforce) / 2f, 0f);
			}
		}
		else if (Input.GetKey(KeyCode.Space) && this.ColDetect.grounded && this.ColDetect.JumpEnabled)
		{
			GetComponent<Rigidbody>().AddForce(0f, this.JumpStrength, 0f);
			StartCoroutine(this.JumpDelay());
		}
	}

	public void Move(bool Left)
	{
		if (!Left)
		{
			this.Move(0f - this.MoveForce);
		}
		else
		{
			this.Move(this.MoveForce);
		}
	}

	public void Move(float Force)
	{
		// Forward crossed with up gives the sideways direction in the horizontal plane, so
		// positive Force pushes along that axis.
		Vector3 vector = Vector3.Cross(base.transform.forward, Vector3.up);
		GetComponent<Rigidbody>().AddForce(Force * vector);
	}

	/// <summary>
	/// Flicks all legs to the clamp limit in opposite directions, then eases them back over 20
	/// physics steps before jumping is allowed again.
	/// </summary>
	private IEnumerator JumpDelay()
	{
		this.ColDetect.JumpEnabled = false;
		Leg[] array = this.legs;
		foreach (Leg l in array)
		{
			float angle = Vector3.Angle(this.Eye.right, l.RootSegment.forward);
			if (angle < 90f)
			{
				Segment[] segments = l.segments;
				foreach (Segment s in segments)
				{
					// Subtracting 180 always lands at -MaxSegmentRot after clamping; the large
					// step simply snaps to the limit.
					s.rot = Mathf.Clamp(s.rot - 180f, 0f - this.MaxSegmentRot, this.MaxSegmentRot);
				}
			}
			else if (angle > 90f)
			{
				Segment[] segments = l.segments;
				foreach (Segment s2 in segments)
				{
					s2.rot = Mathf.Clamp(s2.rot + 180f, 0f - this.MaxSegmentRot, this.MaxSegmentRot);
				}
			}
		}
		yield return new WaitForFixedUpdate();
		int j = 0;
		while (j < 20)
		{
			Leg[] array2 = this.legs;
			foreach (Leg l2 in array2)
			{
				float angle = Vector3.Angle(this.Eye.right, l2.RootSegment.forward);
				if (angle > 90f)
				{
					Segment[] segments3 = l2.segments;
					foreach (Segment s5 in segments3)
					{
						s5.rot = Mathf.Clamp(s5.rot - this.SegmentRotSpeed, 0f - this.MaxSegmentRot, this.MaxSegmentRot);
					}
				}
				else if (angle < 90f)
				{
					Segment[] segments3 = l2.segments;
					foreach (Segment s6 in segments3)
					{
						s6.rot = Mathf.Clamp(s6.rot + this.SegmentRotSpeed, 0f - this.MaxSegmentRot, this.MaxSegmentRot);
					}
				}
			}
			yield return new WaitForFixedUpdate();
			j++;
		}
		this.ColDetect.JumpEnabled = true;
	}
}
