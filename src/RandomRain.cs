/*
 * Toggles the weather: each time t passes timer, the particle system flips between playing and
 * stopped, and Rain.on follows it. The next interval is 20–60 s while raining and 60–240 s while
 * dry.
 */
using System;
using UnityEngine;

public class RandomRain : MonoBehaviour
{
    private float t;
    public float timer = 60;
    private Rain rain;
    public ParticleSystem ps;
    void Awake()
    {
        rain = GetComponent<Rain>();
    }
    void Update()
    {
        t += Time.deltaTime;
        if (t > timer)
        {
            t = 0;
            if(!ps.isPlaying)
                ps.Play();
            else
                ps.Stop();
            rain.on = ps.isPlaying;
            if (rain.on)
                timer = UnityEngine.Random.Range(20f, 60f);
            else
                timer = UnityEngine.Random.Range(60f, 240f);
        }
    }
}
