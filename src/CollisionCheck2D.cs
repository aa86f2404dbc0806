/*
 * Sets grounded each physics step by casting a short ray down against the level controller's layer
 * mask.
 */
using UnityEngine;

public class CollisionCheck2D : MonoBehaviour
{
	public bool grounded;

	public float GroundedDistance = 0.1f;

	public bool JumpEnabled = true;

	public LevelControler levelControl;

	private void Start()
	{
		this.levelControl = GameObject.FindGameObjectWithTag("LevelController").GetComponent<LevelControler>();
	}

	private void FixedUpdate()
	{
		// The ray starts 0.1 above the bounds' bottom when the transform sits at their center, and
		// reaches GroundedDistance below that bottom.
		this.grounded = Physics.Raycast(base.transform.position + Vector3.down * (GetComponent<Collider>().bounds.extents.y - 0.1f), Vector3.down, this.GroundedDistance + 0.1f, this.levelControl.NoPlayerCollidableLayers);
	}
}
