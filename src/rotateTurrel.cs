/*
 * Sweeps the turret back and forth about its local y axis by 0.2 degrees per frame while its
 * Rigidbody is kinematic.
 */
using UnityEngine;

public class rotateTurrel : MonoBehaviour{
    private Vector3 rotator;
    private float speed;
    private Rigidbody rigidbodyL;

    public bool isActive;
	
    // Use this for initialization
    void Start () {
        rotator = new Vector3(0, 1, 0);
        speed = 0.2f;
        rigidbodyL = GetComponent<Rigidbody>();
    }
	
    // Update is called once per frame
    void Update () {
        if(isActive && rigidbodyL.isKinematic)
        {
            // The bound is on the quaternion's y component, which is the sine of half the angle
            // for a pure y turn, so 0.3 reverses the sweep at about 35 degrees each side.
            if(transform.localRotation.y < -0.3f || transform.localRotation.y > 0.3f)
            {
                speed = -speed;
            }
            transform.Rotate(rotator * speed);
        }
    }
}
