using UnityEngine;

/// <summary>
/// Level-wide settings, found by the tag "LevelController".
/// </summary>
public class LevelControler : MonoBehaviour
{
	/// <summary>
	/// Layers the player stands on.
	/// </summary>
	public LayerMask NoPlayerCollidableLayers;

	/// <summary>
	/// Layers that fish steer away from.
	/// </summary>
	public LayerMask CollidableLayers;
}
