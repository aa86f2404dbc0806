/*
 * Moves this object toward path[curNode] each frame and advances to the next node once within
 * maxStopDistFromNode, taking its speed from that node's NodeFollowerNode. Start picks one
 * coroutine based on smootheMove, so toggling it later has no effect. Setting sortNodes reorders
 * the path from the inspector.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class NodeFollower : MonoBehaviour{
	public enum traversalDirection{FORWARD, BACKWARD}

	public Vector3 forwardDir;
	public Transform[] path;
	NodeFollowerNode node;
	public int curNode;
	public float speed = 1;

	Vector3 direction;
	public bool stopAtEnd;
	public bool sortNodes;
	public traversalDirection travDir;

	float maxStopDistFromNode = 1f;

	public bool smootheMove = true;
	public float smootheRotSpeed = 5;

	void Start() {
		node = path[curNode].GetComponent<NodeFollowerNode>();
		speed = node.travelSpeed;

		if (smootheMove) {
			StartCoroutine(SmootheMove());
		}
		else {
			StartCoroutine(RoughMove());
		}
	}

	void Update() {
		if(sortNodes == true) {
			this.sort();
			sortNodes = false;
		}
	}
	
	public void sort() {
		// The compare is ordinal, so "Node10" comes before "Node2".
		System.Array.Sort(path, (a, b) => string.CompareOrdinal(a.name, b.name));
	}
	
	int endOfPath() {
		if (travDir == traversalDirection.FORWARD) {
			return path.Length-1;
		} else {
			return 0;
		}
	}
	
	/// <summary>
	/// Indexes wrap: forward from the last index goes to 0, and backward from 0 goes to the last.
	/// </summary>
	int nextNode() {
		if (travDir == traversalDirection.FORWARD) {
			if (curNode == endOfPath()) {
				return 0;
			}
			else {
				return curNode + 1;
			}
		}
		else {
			if (curNode == endOfPath()) {
				return path.Length - 1;
			}
			else {
				return curNode - 1;
			}
		}

	}

	IEnumerator RoughMove() {
		float initDist = Vector3.Distance(path[curNode].position, transform.position);
		Quaternion initRot = transform.rotation;
		while (true) {
			float curDist = Vector3.Distance(path[curNode].position, transform.position);
			// The blend fraction is the share of the leg covered: initDist 10 and curDist 4 give
			// 0.6.
			transform.rotation = Quaternion.Lerp(initRot, path[curNode].rotation, 1-(curDist/initDist));

			direction = (path[curNode].position - transform.position).normalized;
			// Moves speed world units per frame, not scaled by frame time.
			transform.Translate(direction * speed, Space.World);

			yield return new WaitForEndOfFrame();

			if (Vector3.Distance(path[curNode].position, transform.position) < maxStopDistFromNode) {
				// At the end with stopAtEnd set, speed becomes 0 but the loop keeps running.
				if (!stopAtEnd || curNode != endOfPath()) {
					curNode = nextNode();
					node = path[curNode].GetComponent<NodeFollowerNode>();
					speed = node.travelSpeed;
				}
				else {
					speed = 0;
				}
				initDist = Vector3.Distance(path[curNode].position, transform.position);
				initRot = transform.rotation;
			}
		}
	}


	IEnumerator SmootheMove() {
		while(true) {
			Quaternion temp = Quaternion.LookRotation((path[curNode].position - transform.position).normalized);
			// Turns at most smootheRotSpeed degrees per frame, then moves along forwardDir in
			// local space, so the heading comes only from this rotation.
			transform.rotation = Quaternion.RotateTowards(transform.rotation, temp, smootheRotSpeed);

			transform.Translate (forwardDir * speed);

			yield return new WaitForEndOfFrame();

			if (Vector3.Distance(path[curNode].position, transform.position) < maxStopDistFromNode) {
				if (!stopAtEnd || curNode != endOfPath()) {
					curNode = nextNode();
					node = path[curNode].GetComponent<NodeFollowerNode>();
					speed = node.travelSpeed;
				}
				else {
					speed = 0;
				}
			}
		}
	}
}
