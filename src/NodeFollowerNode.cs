/*
 * Holds the speed a NodeFollower takes on when targeting this node.
 */
using UnityEngine;

public class NodeFollowerNode : MonoBehaviour {
	public float travelSpeed;
}
