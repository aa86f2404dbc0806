/*
 * Moves the object forward, steering by a random walk and turning away from surfaces that a
 * forward raycast finds on the level controller's layers. If it has neither moved nor turned since
 * two frames ago, it does a U-turn.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BouyantObject))]
public class fishyfishy : MonoBehaviour {

	public float speed = 0.1f;
	public Vector3 forwardDir = Vector3.forward;
	public Vector3 rotateAxis = Vector3.up;
	public float colRayDist = 1f;
	public float ohShitRayDist = 5f;
	public float turnSpeed = 1f;
	public int uTurnSpeed = 2;
	public float decisiveness = 2;

	/// <summary>
	/// Infinite values cannot match a real pose, so the stuck check cannot fire in the first
	/// frames.
	/// </summary>
	Quaternion oneFrameAgoRotation  = new Quaternion(Mathf.Infinity, Mathf.Infinity, Mathf.Infinity, Mathf.Infinity);
	Quaternion twoFramesAgoRotation = new Quaternion(Mathf.Infinity, Mathf.Infinity, Mathf.Infinity, Mathf.Infinity);
	Vector3 oneFrameAgoPosition = new Vector3(Mathf.Infinity, Mathf.Infinity, Mathf.Infinity);
	Vector3 twoFramesAgoPosition = new Vector3(Mathf.Infinity, Mathf.Infinity, Mathf.Infinity);
	bool fishyMove = true;
	BouyantObject buoy;
	RaycastHit hit;
	LevelControler levCont;
	bool isUTurning;
	float turnDirectionThing;

	// Use this for initialization
	void Start () {
		buoy = GetComponent<BouyantObject>();
		levCont = GameObject.FindGameObjectWithTag("LevelController").GetComponent<LevelControler>();
	}

	void Update () {
		// Update returns early during a U-turn, so the pose history stays frozen and no second
		// U-turn starts.
		if (isUTurning) {
			return;
		}

		// Random.value - 0.5 adds a step in [-0.5, 0.5]; with decisiveness 2 the object turns only
		// once the value passes 1 or -1.
		turnDirectionThing = Mathf.Clamp(turnDirectionThing + (Random.value-0.5f), -decisiveness, decisiveness);
		if (turnDirectionThing > decisiveness/2) {
			transform.Rotate(rotateAxis, turnSpeed/2);
		}
		else if (turnDirectionThing < -decisiveness/2) {
			transform.Rotate(rotateAxis, -turnSpeed/2);
		}
		Vector3 dir = transform.TransformDirection(forwardDir);

		if (Physics.Raycast(transform.position, dir, out hit, ohShitRayDist, levCont.CollidableLayers)) {
			if (Vector3.Cross(dir, hit.normal).y > 0) {
				transform.Rotate(rotateAxis, turnSpeed);
			}
			else {
				transform.Rotate(rotateAxis, -turnSpeed);
			}
			// Turns while the wall is within ohShitRayDist, but only moves on while nothing lies
			// within colRayDist.
			if (!Physics.Raycast(transform.position, dir, out hit, colRayDist, levCont.CollidableLayers)) {
				transform.Translate(forwardDir*speed);
			}

		}
		else {
			transform.Translate(forwardDir*speed);
		}

		if (twoFramesAgoRotation == transform.rotation && twoFramesAgoPosition == transform.position) {
			StartCoroutine(doUTurn());
		}

		twoFramesAgoRotation = oneFrameAgoRotation;
		oneFrameAgoRotation = transform.rotation;

		twoFramesAgoPosition = oneFrameAgoPosition;
		oneFrameAgoPosition = transform.position;
	}

	IEnumerator doUTurn() {
		isUTurning = true;
		// The loop count uses integer division: uTurnSpeed 7 gives 25 steps, which is 175 degrees.
		for (int i=0; i<180/uTurnSpeed; i++) {
			transform.Rotate(rotateAxis, uTurnSpeed);
			yield return new WaitForEndOfFrame();
		}
		isUTurning = false;
	}
	
}
