/*
 * Tests for path following and the wandering fish. Follow builds a three-node path in a fresh
 * scene and runs 150 frames. It returns the node names in the order the follower came within one
 * unit of them, so the tests compare short strings such as ABCA.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PathTests : Scene
{
	/// <summary>
	/// The names of the nodes in the order the follower comes within reach of them.
	/// </summary>
	static string Follow(bool smooth, string order, NodeFollower.traversalDirection direction = NodeFollower.traversalDirection.FORWARD, bool stopAtEnd = false, bool sort = false)
	{
		Engine.Clear();
		Vector3[] places = { new Vector3(0f, 0f, 10f), new Vector3(10f, 0f, 10f), new Vector3(10f, 0f, 0f) };
		NodeFollowerNode[] nodes = order.Select(n => Add<NodeFollowerNode>()).ToArray();
		for (int i = 0; i < nodes.Length; i++)
		{
			// Each node is named by its letter and placed at that letter's corner, so a node's
			// position does not depend on its place in the path.
			nodes[i].name = order.Substring(i, 1);
			nodes[i].transform.position = places["ABC".IndexOf(order[i])];
			// Speeds 0.3, 0.4 and 0.5 differ by path index, which lets the check below tell whose
			// speed the follower has taken.
			nodes[i].travelSpeed = 0.3f + 0.1f * i;
		}
		NodeFollower follower = Add<NodeFollower>();
		follower.path = nodes.Select(n => n.transform).ToArray();
		follower.smootheMove = smooth;
		follower.smootheRotSpeed = 30f;
		follower.forwardDir = Vector3.forward;
		follower.travDir = direction;
		follower.curNode = direction == NodeFollower.traversalDirection.FORWARD ? 0 : 2;
		follower.stopAtEnd = stopAtEnd;
		follower.sortNodes = sort;
		string seen = "";
		for (int frame = 0; frame < 150; frame++)
		{
			Run(1);
			NodeFollowerNode near = nodes.FirstOrDefault(n => Vector3.Distance(n.transform.position, follower.transform.position) < 1f);
			// A name is added only when it differs from the last one, so lingering near a node
			// records it once.
			seen += near != null && !seen.EndsWith(near.name) ? near.name : "";
			Assert.True(stopAtEnd || sort || follower.speed == follower.path[follower.curNode].GetComponent<NodeFollowerNode>().travelSpeed);
		}
		Assert.True(!stopAtEnd || follower.speed == 0f && Vector3.Distance(follower.transform.position, nodes[2].transform.position) < 1f);
		return seen;
	}

	[Fact]
	public void FollowerVisitsTheNodesInOrderAtTheirSpeeds()
	{
		Assert.StartsWith("ABCA", Follow(false, "ABC"));
		Assert.StartsWith("ABCA", Follow(true, "ABC"));
		Assert.StartsWith("CBAC", Follow(false, "ABC", NodeFollower.traversalDirection.BACKWARD));
		Assert.Equal("ABC", Follow(false, "ABC", stopAtEnd: true));
		Assert.StartsWith("CAB", Follow(false, "CAB"));
		// sortNodes reorders the C, A, B path so the visit starts from A.
		Assert.StartsWith("ABC", Follow(false, "CAB", sort: true));
	}

	[Fact]
	public void FishSwimsOnTurnsFromWallsAndTurnsRoundWhenStuck()
	{
		LevelControler level = Add<LevelControler>();
		level.CollidableLayers = 1 << 9;
		level.gameObject.tag = "LevelController";
		BoxCollider wall = Add<BoxCollider>(0f, 0f, 3f);
		wall.size = new Vector3(10f, 10f, 1f);
		fishyfishy fish = Add<fishyfishy>();
		fish.decisiveness = 1000f;
		Run(1);
		// The wall is not yet on collidable layer 9, so the fish swims 0.1 straight ahead without
		// turning.
		Near(new Vector3(0f, 0f, 0.1f), fish.transform.position);
		Assert.True(fish.transform.rotation == Quaternion.identity);
		wall.gameObject.layer = 9;
		Run(1);
		Assert.Equal(1f, Quaternion.Angle(fish.transform.rotation, Quaternion.identity), 0.01f);
		Assert.Equal(0.2f, fish.transform.position.z, 0.001f);

		fish.transform.rotation = Quaternion.identity;
		fish.transform.position = new Vector3(0f, 0f, 2f);
		fish.turnSpeed = 0f;
		Run(95);
		// Facing the wall from z 2 with no turn speed, the fish still ends up facing back along -z
		// within 95 frames.
		Assert.True(fish.transform.forward.z < -0.99f);
	}
}
