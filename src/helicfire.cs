/*
 * Helicopter gun that fires one projectile at a Player-tagged collider entering its trigger, then
 * counts 40 frames in Update before it may fire again.
 */
using UnityEngine;

public class helicfire : MonoBehaviour{
    public GameObject bulletPrefab;
    public float weaponGranade_force;
    public float weaponGranade_forceH;
    public float weaponGranade_rotation;

    public bool canFire;
    public Transform firepoint;
    private int cooldown;

    public bool isActive;
    public Vector3 force;

    // Use this for initialization
    void Start () {
        canFire = true;
        isActive = true;
    }
	
    void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Player" && canFire)
        {
            Debug.Log("Fire");
            GameObject bulletObject = Instantiate(bulletPrefab, firepoint.position + firepoint.forward * -10f, transform.rotation);
            force = col.gameObject.transform.position - transform.position;
            force.Normalize();
            // The impulse points from this object to the target and has a random integer size from
            // 10 to 49, since the int Random.Range excludes its upper bound.
            bulletObject.transform.GetComponent<Rigidbody>().AddForce(force * Random.Range(10,50), ForceMode.Impulse);
            canFire = false;
            cooldown = 40;
        }
    }

    void Update()
    {
        if(isActive){
            cooldown--;
            Debug.Log("CanFire");
            if(cooldown <= 0 && !canFire)
            {
                canFire = true;
            }
        }
    }
}
