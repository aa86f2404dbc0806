/*
 * Controls a legged body from the keyboard. Awake wraps each leg's movable segments with a bend
 * value, and Update eases those bends by key or by leg facing before turning them into local
 * rotations. FixedUpdate pushes the rigidbody sideways, rolls it with its x velocity, and either
 * swims or jumps. A jump runs JumpDelay, which whips the legs over about twenty physics steps.
 * Update writes moveforce and FixedUpdate applies it, while the BouyantObject's InWater flag
 * chooses between swimming and jumping.
 */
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

		public Segment(Transform transform)
		{
			this.t = transform;
			this.rot = 0f;
		}
	}

	/// <summary>
	/// segments and damagecomponents are built in Awake and match MovableSegments index for index;
	/// an entry is null when that transform has no DamageComponent.
	/// </summary>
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

	private void Awake()
	{
		this.ColDetect = GetComponent<CollisionCheck2D>();
		this.bouyant = GetComponent<BouyantObject>();
		this.Eyerates = Eye.GetComponent<RelRates>();
		int segmentCount = 0;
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
		// AllSegments holds the same Segment objects as the legs, in leg order, so a bend set
		// through either one is seen by both.
		foreach (Leg leg in this.legs)
		{
			segmentCount += leg.segments.Length;
		}
		this.AllSegments = new Segment[segmentCount];
		segmentCount = 0;
		foreach (Leg leg in this.legs)
		{
			foreach (Segment segment in leg.segments)
			{
				this.AllSegments[segmentCount] = segment;
				segmentCount++;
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
			// BouyantObject clears InWater in its own FixedUpdate, so shift must set it again
			// every frame; while shift is held, both the collider and gravity are off.
			this.bouyant.InWater = true;
			GetComponent<Collider>().enabled = false;
		}
		else
		{
			GetComponent<Collider>().enabled = true;
		}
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
			foreach (Leg leg in this.legs)
			{
				foreach (Segment segment in leg.segments)
				{
					if (segment.rot < this.MaxSegmentRot)
					{
						segment.rot = Mathf.Clamp(segment.rot + this.SegmentRotSpeed, -this.MaxSegmentRot, this.MaxSegmentRot);
					}
				}
			}
		}
		else if (Input.GetKey("d"))
		{
			foreach (Leg leg in this.legs)
			{
				foreach (Segment segment in leg.segments)
				{
					if (segment.rot > -this.MaxSegmentRot)
					{
						segment.rot = Mathf.Clamp(segment.rot - this.SegmentRotSpeed, -this.MaxSegmentRot, this.MaxSegmentRot);
					}
				}
			}
		}
		else
		{
			// With no steering input, a leg whose root points over 135 degrees from Eye.right
			// bends negative and one under 45 degrees bends positive; legs in between keep their
			// bend.
			foreach (Leg leg in this.legs)
			{
				float angle = Vector3.Angle(this.Eye.right, leg.RootSegment.forward);
				if (angle > 135f)
				{
					foreach (Segment segment in leg.segments)
					{
						segment.rot = Mathf.Clamp(segment.rot - this.SegmentRotSpeed, -this.MaxSegmentRot, this.MaxSegmentRot);
					}
				}
				else if (angle < 45f)
				{
					foreach (Segment segment in leg.segments)
					{
						segment.rot = Mathf.Clamp(segment.rot + this.SegmentRotSpeed, -this.MaxSegmentRot, this.MaxSegmentRot);
					}
				}
			}
		}
		foreach (Segment segment in this.AllSegments)
		{
			// angleFromLevel is 0 for a segment level with the body's center and 90 for one
			// straight above or below, so bendScale runs from 0.25 to about 0.92; rot 0.25 at 90
			// degrees gives y 0.229.
			float angleFromLevel = Mathf.Abs(90f - Vector3.Angle(Vector3.down, segment.t.position - base.transform.position));
			float bendScale = angleFromLevel / 135f + 0.25f;
			// A quaternion with w 1 and a lone y term turns 2·atan(y) about local y, so y 0.229 is
			// about 25.8 degrees.
			segment.t.localRotation = new Quaternion(0f, segment.rot * bendScale, 0f, 1f);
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
			this.Move(-this.moveforce);
		}
		// Below yaw 1 the roll is -vx·RotateSpeed degrees about world z, from 1 up to 181 it is
		// +vx·RotateSpeed, and above that there is none; vx 2 at 0.5 gives 1 degree per step.
		if (base.transform.rotation.eulerAngles.y < 1f)
		{
			if (!float.IsNaN(GetComponent<Rigidbody>().velocity.x))
			{
				if (Mathf.Abs(GetComponent<Rigidbody>().velocity.x) > 0.1f)
				{
					base.transform.Rotate(0f, 0f, -GetComponent<Rigidbody>().velocity.x * this.RotateSpeed, Space.World);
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
				GetComponent<Rigidbody>().AddForce(0f, -this.moveforce / 2f, 0f);
			}
		}
		else if (Input.GetKey(KeyCode.Space) && this.ColDetect.grounded && this.ColDetect.JumpEnabled)
		{
			GetComponent<Rigidbody>().AddForce(0f, this.JumpStrength, 0f);
			StartCoroutine(this.JumpDelay());
		}
	}

	/// <summary>
	/// Uses MoveForce directly, so this overload never gets the LeftShift doubling.
	/// </summary>
	public void Move(bool Left)
	{
		if (!Left)
		{
			this.Move(-this.MoveForce);
		}
		else
		{
			this.Move(this.MoveForce);
		}
	}

	public void Move(float Force)
	{
		// Facing +z, forward × up is (-1, 0, 0), so a positive Force pushes toward -x.
		Vector3 sideways = Vector3.Cross(base.transform.forward, Vector3.up);
		GetComponent<Rigidbody>().AddForce(Force * sideways);
	}

	private IEnumerator JumpDelay()
	{
		this.ColDetect.JumpEnabled = false;
		// Adding or subtracting 180 and then clamping lands the bend exactly on a limit; a root at
		// exactly 90 degrees keeps its bend.
		foreach (Leg leg in this.legs)
		{
			float angle = Vector3.Angle(this.Eye.right, leg.RootSegment.forward);
			if (angle < 90f)
			{
				foreach (Segment segment in leg.segments)
				{
					segment.rot = Mathf.Clamp(segment.rot - 180f, -this.MaxSegmentRot, this.MaxSegmentRot);
				}
			}
			else if (angle > 90f)
			{
				foreach (Segment segment in leg.segments)
				{
					segment.rot = Mathf.Clamp(segment.rot + 180f, -this.MaxSegmentRot, this.MaxSegmentRot);
				}
			}
		}
		yield return new WaitForFixedUpdate();
		int j = 0;
		// Eases every bend back by SegmentRotSpeed for 20 steps; at 0.05 with limit 0.25 a leg
		// goes from -0.25 to +0.25 in 10 steps. JumpEnabled stays false until the last step, which
		// blocks another jump.
		while (j < 20)
		{
			foreach (Leg leg in this.legs)
			{
				float angle = Vector3.Angle(this.Eye.right, leg.RootSegment.forward);
				if (angle > 90f)
				{
					foreach (Segment segment in leg.segments)
					{
						segment.rot = Mathf.Clamp(segment.rot - this.SegmentRotSpeed, -this.MaxSegmentRot, this.MaxSegmentRot);
					}
				}
				else if (angle < 90f)
				{
					foreach (Segment segment in leg.segments)
					{
						segment.rot = Mathf.Clamp(segment.rot + this.SegmentRotSpeed, -this.MaxSegmentRot, this.MaxSegmentRot);
					}
				}
			}
			yield return new WaitForFixedUpdate();
			j++;
		}
		this.ColDetect.JumpEnabled = true;
	}
}
