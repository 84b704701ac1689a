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
        // A steady turn about x, as fast as adding sin(dt)/10 to the quaternion's x first turned.
        transform.Rotate(Mathf.Sin(Time.deltaTime) / 10 * 2 * Mathf.Rad2Deg, 0, 0);
    }
}
