/*
 * Moves a helicopter between random WP-tagged waypoints, facing the current one and nudging its
 * body toward it. It picks a new waypoint on touching any waypoint trigger.
 */
using UnityEngine;

public class helicmove : MonoBehaviour{
    public GameObject currWP;
    public GameObject[] WP;
    public Vector3 force;

    public bool isActive;
    private int i;
	
	void Start ()
    {
        WP = GameObject.FindGameObjectsWithTag("WP");
        // Needs at least one WP-tagged object in the scene.
        currWP = WP[Random.Range(0, WP.Length)];
        transform.LookAt(currWP.transform);
	}
	
	void FixedUpdate ()
    {
        if(isActive){
            transform.LookAt(currWP.transform);
            if(Time.frameCount % 5 == 1 && currWP != null)
            {
                force = currWP.transform.position - transform.position;
                force.Normalize();
                // Applied on every fifth frame. The integer Random.Range(0,2) gives 0 or 1, so a
                // push happens on about half of those frames.
                transform.GetComponent<Rigidbody>().AddForce(force * Random.Range(0,2), ForceMode.Impulse);
            }
        }
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "WP")
        {
            currWP = WP[Random.Range(0, WP.Length)];
        }
    }
}
