/*
 * Arrow that stays under a parent object until fired. Shoot aims the parent at the nearest
 * non-player hit along the camera's view, detaches the arrow, destroys the old parent and hands
 * the arrow to physics. The first collision after a short arming delay sticks the arrow to what it
 * hit and damages animals that have a BotController. It also starts destroyTimer, which removes
 * the arrow when it runs out.
 */
using System.Linq;
using UnityEngine;

public class Arrow : MonoBehaviour
{
	public int damage = 20;
	public float destroyTimer = 10;
	
	
	public Collider coll;
	public Rigidbody rbody;
	public ConstantForce force;
	public GameObject parentObject;
	public bool hasHit;
    public Vector3 targetPosition;
	
	/// <summary>
	/// Set to 0.3 s in Awake and counted down every frame; OnCollisionEnter ignores collisions
	/// until it drops below zero.
	/// </summary>
	private float collisionDelay;

	void Awake()
	{
		collisionDelay = 0.3f;
		coll = GetComponent<Collider>();
		rbody = GetComponent<Rigidbody>();
		force = GetComponent<ConstantForce>();
		parentObject = gameObject.transform.parent.gameObject;
	}

	void Update()
	{
		collisionDelay -= Time.deltaTime;
        if (hasHit)
        {
            destroyTimer -= Time.deltaTime;

            if (destroyTimer <= 0)
            {
                Destroy(gameObject);
            }
        }
	}

	public void Shoot()
	{
        var t = Camera.main.transform;
        RaycastHit[] hits;
        // Aims at the nearest hit within 500 units along the camera's forward ray, skipping hits
        // whose rigidbody is tagged Player.
        hits = Physics.RaycastAll(t.position, t.forward, 500);
        var hit =
        (from h in hits
         where h.rigidbody == null || !h.rigidbody.CompareTag("Player")
         orderby h.distance
         select h)
        .FirstOrDefault();

        if (hit.collider != null)
        {
            // LookAt turns the parent while it still holds the arrow, so the arrow inherits the
            // aim before it is detached; with no hit, the current aim is kept.
            transform.parent.LookAt(hit.point);
            Debug.DrawLine(t.position, hit.point, Color.red, 2f);
        }
        transform.parent = null;
        Destroy(parentObject);
        coll.enabled = true;
        force.enabled = true;
        rbody.isKinematic = false;
        rbody.interpolation = RigidbodyInterpolation.Interpolate;
	}

	public void OnCollisionEnter(Collision other)
	{
		if (collisionDelay < 0)
		{
			if (other.gameObject.tag == "Animal")
			{
				var controller = other.gameObject.GetComponent<BotController>();
				if (controller != null)
				{
					// The int overload of Random.Range excludes its maximum, so with damage 20 the
					// roll is 10 to 19.
					var damage = Random.Range(this.damage / 2, this.damage);
					controller.GetHit(damage);
					Debug.Log("Animal " + other.gameObject.name + " suffers " + damage + " damage");

					var botCTRL = other.gameObject.GetComponent<BotController>();
					if (botCTRL != null)
					{
                        transform.parent = botCTRL.transform;
					}
					else
					{
						transform.parent = other.transform;
					}
				}
			}
            else
            {
                transform.parent = other.transform;
            }
			Debug.Log("Arrow has hit");
			hasHit = true;
			coll.enabled = false;
			force.enabled = false;
			rbody.velocity = Vector3.zero;
			rbody.isKinematic = true;
		}
	}
}
