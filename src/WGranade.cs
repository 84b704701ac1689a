/*
 * Detonates an explosive after delay seconds, or on its first collision when isBullet is set. The
 * explosion spawns the effect and sound prefabs, damages every Player- and Animal-tagged object
 * within 5 units, and destroys the object. A collision by an object tagged PlayerBullet also frees
 * a tank's body or grounds a helicopter, whichever it hits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WGranade : MonoBehaviour {
    public GameObject postEffect;
    public float delay, radius, energy;
    public bool isBullet;
    public GameObject explSnd;
    public bool byPlayer;

    void Start () {
        StartCoroutine("Action");
    }

    IEnumerator Action()
    {
        yield return new WaitForSeconds(delay);
        Explossion();
    }

    void Explossion()
    {
        Instantiate(postEffect, transform.position, Quaternion.Euler(Vector3.zero));
        Instantiate(explSnd, transform.position, Quaternion.Euler(Vector3.zero));
			
        GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
        foreach (var player in players)
        {
            float dist = Vector3.Distance(transform.position, player.transform.position);
            if (dist < 5)
            {
                // Damage falls linearly to zero at the 5-unit edge and is truncated to int. At
                // distance 2 with energy 10 the hit is (5-2)*10 = 30. At distance 4.95 with energy
                // 1 it is 0.
                int dmg = (int)((5f - dist) * energy);
                player.GetComponent<Player>().health -= dmg;
                if (!byPlayer && player.GetComponent<Player>().health <= 0)
                {
                }
            }
        }

        players = GameObject.FindGameObjectsWithTag("Animal");
        foreach (var player in players)
        {
            float dist = Vector3.Distance(transform.position, player.transform.position);
            if (dist < 5)
            {
                int dmg = (int)((5f - dist) * energy);
                player.GetComponent<Player>().health -= dmg;
                if (!byPlayer && player.GetComponent<Player>().health <= 0)
                {
                }
            }
        }

        Destroy(gameObject);
    }

    void OnCollisionEnter(Collision coll)
    {
        if (isBullet)
        {
            // Destroy inside Explossion is deferred to the end of the frame, so the tag checks
            // below still run for this collision.
            Explossion();
        }
        if(transform.tag == "PlayerBullet" && coll.gameObject.tag == "tank")
        {
            // Turning off isKinematic hands the tank's body to physics; the turret scripts here
            // act only while the Rigidbody they check is kinematic.
            coll.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        }
        if(transform.tag == "PlayerBullet" && coll.gameObject.tag == "Helic")
        {
            coll.gameObject.GetComponent<Rigidbody>().useGravity = true;
            // The bound is re-rolled on every loop check, so one to four fire effects are spawned.
            // Each is parented to the helicopter so it follows the fall.
            for (int i = 0; i < Random.Range(1,5); i++)
            {
                GameObject fx = Instantiate(Resources.Load("Fx_fire"),new Vector3(Random.Range(0,5),0,Random.Range(-5,5)) + coll.gameObject.transform.position, Quaternion.identity) as GameObject;
                fx.transform.parent = coll.gameObject.transform;
            }
            coll.gameObject.GetComponent<helicmove>().enabled = false;
            coll.gameObject.GetComponentInChildren<helicfire>().enabled = false;
        }
    }
}
