/*
 * Spawns falling drops around the camera. While on, every timer seconds it creates two prain
 * copies 2 units above the camera, parented to prnt and offset randomly within ±range on X and Z.
 * Each copy is turned only around Y to face the camera. aus is unmuted while on and muted while
 * off; RandomRain switches on.
 */
using System;
using UnityEngine;


public class Rain : MonoBehaviour
{
    public Transform trCamera;
    public Transform prnt;
    public GameObject prain;
    private Transform tr;
    private float t;
    private GameObject g;
    public bool on = true;
    public float range = 5f;
    public float timer = .25f;
    public AudioSource aus;
    void Update()
    {
        if (on)
        {
            if(aus.volume == 0)
                aus.volume = 1;
            t += Time.deltaTime;
            if(t > timer)
            {
                t = 0;
                for (int i = 0; i < 2; i++)
                {
                    g = Instantiate(prain, new Vector3(trCamera.position.x, trCamera.position.y + 2f, trCamera.position.z), Quaternion.identity);
                    g.transform.parent = prnt;
                    g.transform.position += new Vector3(UnityEngine.Random.Range(-range, range), 0, UnityEngine.Random.Range(-range, range));
                    g.transform.LookAt(trCamera.position);
                    g.transform.rotation = Quaternion.Euler(0,  g.transform.rotation.eulerAngles.y,0);
                }
            }
        }
        else
        {
            if(aus.volume == 1)
                aus.volume = 0;
        }
    }
}
