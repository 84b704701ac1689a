using UnityEngine;

/// <summary>
/// The fishing rod's line; its tip collider is on while the line is cast.
/// </summary>
public class Fishing : MonoBehaviour
{
	public Collider tipCollider;
}
