/*
 * Turret gun that fires when a Player-tagged collider enters its trigger while it is ready: it
 * aims its firepoint's parent at the target, launches one projectile, then waits 40 frames. It
 * keeps working only while its parent's Rigidbody is kinematic; once that body is released, firing
 * stops for good.
 */
using UnityEngine;

public class fireturrel : MonoBehaviour{
    public GameObject bulletPrefab;
    public float weaponGranade_force;
    public float weaponGranade_forceH;
    public float weaponGranade_rotation;

    public bool canFire;
    public Transform firepoint;
    private int cooldown;

    public bool isActive;

    // Use this for initialization
    void Start () {
        canFire = true;
    }
	
    void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Player" && canFire)
        {
            firepoint.parent.LookAt(col.gameObject.transform);
            Debug.Log("Fire");
            // The projectile spawns 10 units behind the firepoint and is pushed along the
            // firepoint's negative forward axis, plus an upward share of weaponGranade_forceH.
            GameObject bulletObject = Instantiate(bulletPrefab, firepoint.position + firepoint.forward * -10f, transform.rotation);
            bulletObject.GetComponent<Rigidbody>().AddForce(firepoint.forward * weaponGranade_force * -1 + new Vector3(0, 0.5f, 0) * weaponGranade_forceH);
            if (weaponGranade_rotation != 0)
            {
                float rotationX = Random.Range(-1f, 1f) * weaponGranade_rotation;
                float rotationY = Random.Range(-1f, 1f) * weaponGranade_rotation;
                float rotationZ = Random.Range(-1f, 1f) * weaponGranade_rotation;
                bulletObject.GetComponent<Rigidbody>().AddTorque(new Vector3(rotationX, rotationY, rotationZ));
            }
            bulletObject.transform.LookAt(firepoint.forward * 5f + firepoint.position) ;
            canFire = false;
            cooldown = 40;
        }
    }

    void Update()
    {
        if(isActive)
        if (transform.parent.GetComponent<Rigidbody>().isKinematic)
        {
            cooldown--;
            if(cooldown <= 0 && !canFire)
            {
                canFire = true;
            }
        }
        else
        {
            canFire = false;
            Destroy(transform.GetComponent<Rigidbody>());
        }
    }
}
