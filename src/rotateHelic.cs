using UnityEngine;

public class rotateHelic : MonoBehaviour{
    public float speed;

	// Use this for initialization
	void Start () {
        speed = 12;

    }

    // Update is called once per frame
    void Update () {
        // Rotates by degrees per frame, so spin speed depends on frame rate.
        transform.Rotate(0, speed, 0);
    }
}
