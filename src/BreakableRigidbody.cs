/*
 * Checks each collision's relative speed against a threshold of 1.
 */
using UnityEngine;

public class BreakableRigidbody : MonoBehaviour
{
	public float force;
	void OnCollisionEnter(Collision coll) 
	{
		if (coll.relativeVelocity.magnitude > 1.0f)
        {
        }
	}
}
