using UnityEngine;

public class rotateHelic : MonoBehaviour{
    public float speed;

	// Use this for initialization
	void Start () {
        // Degrees a second: 12 a frame at 60 frames a second.
        speed = 720;

    }

    // Update is called once per frame
    void Update () {
        transform.Rotate(0, speed * Time.deltaTime, 0);
    }
}
