/*
 * Rideable boat for the first-person player. Entering its trigger while timer is zero mounts the
 * player: gravity and head bob are turned off, footsteps are muted, and the exit button is shown
 * and linked to this boat. While the player is mounted, FixedUpdate pushes and turns the rigidbody
 * from the input axes, and Update pins the player 0.3 above the boat. SetInBoatFalse dismounts the
 * player and sets a 5 second timer that blocks re-entry.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Boat : MonoBehaviour
{
    public float timer;

    public float speed;
    public float speedRot;
    private Rigidbody rb;
    public Transform pltr;
    public bool inBoat;
    public GameObject btn;
    private AudioSource sndSteps;

    void Awake()
    {
        pltr = GameObject.Find("FPSController").transform;
        sndSteps = GameObject.Find("FPSController").GetComponent<AudioSource>();
        rb = GetComponent<Rigidbody>();
    }

    void Start()
    {
        btn = FindObjectOfType<BoatBtn>().gameObject;
    }

    public void SetInBoatFalse()
    {
        timer = 5;
        inBoat = false;
        pltr.GetComponent<Rigidbody>().useGravity = true;
        pltr.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().m_UseHeadBob = true;
        btn = FindObjectOfType<BoatBtn>().gameObject;
        // Zero scale hides the button but leaves it active, so FindObjectOfType can still find it.
        btn.transform.localScale = new Vector3(0, 0, 0);
        sndSteps.volume = 1;
        GameController.Instance.playerController.inboat = false;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player") && timer == 0)
        {
            inBoat = true;
            GameController.Instance.playerController.inboat = true;
            sndSteps.volume = 0;
            pltr.GetComponent<Rigidbody>().useGravity = false;
            pltr.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().m_UseHeadBob = false;
            btn.transform.localScale = new Vector3(1, 1, 1);
            // Sets the player's yaw to the boat's and keeps the player's pitch and roll.
            pltr.rotation = Quaternion.Euler(pltr.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, pltr.rotation.eulerAngles.z);
            btn.GetComponent<BoatBtn>().boat = gameObject;
        }
    }

    void FixedUpdate()
    {
        if (inBoat)
        {
            // Axis values within ±0.3 are ignored. Above that, the force scales with the axis; for
            // example, 0.5 pushes with half of speed along the boat's forward direction.
            if (Mathf.Abs(CrossPlatformInputManager.GetAxis("Vertical")) > 0.3f)
            {
                pltr.rotation = Quaternion.Euler(pltr.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, pltr.rotation.eulerAngles.z);
                rb.AddForce(transform.forward * speed * CrossPlatformInputManager.GetAxis("Vertical"));
            }
            if (Mathf.Abs(CrossPlatformInputManager.GetAxis("Horizontal")) > 0.3f)
            {
                pltr.rotation = Quaternion.Euler(pltr.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, pltr.rotation.eulerAngles.z);
                rb.AddTorque(transform.up * speedRot * CrossPlatformInputManager.GetAxis("Horizontal"));
            }
        }
    }

    void Update()
    {
        // Counts down and then clamps to exactly zero, because OnTriggerEnter only mounts when
        // timer == 0.
        if (timer > 0)
        {
            timer -= Time.deltaTime;
        }
        else
            timer = 0;
        if (inBoat)
        {
            pltr.position = transform.position + new Vector3(0, 0.3f, 0);
        }
    }
}
