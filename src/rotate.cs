using UnityEngine;

public class rotate : MonoBehaviour {
    float a;
    int i;
	// Use this for initialization
	void Start () {
        transform.Rotate(0,1,0);
        a = 1;
    }
	
	// Update is called once per frame
	void Update () {
        // Adds to the raw quaternion x without normalizing, so the rotation drifts as it
        // accumulates.
        transform.localRotation = new Quaternion(Mathf.Sin(Time.deltaTime) / 10 + transform.localRotation.x, transform.localRotation.y, transform.localRotation.z, transform.localRotation.w);
    }
}
