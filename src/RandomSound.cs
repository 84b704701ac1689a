/*
 * Picks a random clip from sounds at start and plays it on snd one second later.
 */
using UnityEngine;
using System.Collections;

public class RandomSound : MonoBehaviour {

	// Use this for initialization
	public AudioSource snd;
	public AudioClip[] sounds;
	void Start () {
		StartCoroutine("Play");
	}
	
	IEnumerator Play()
	{
		int n = sounds.Length;
		int rn = Random.Range(0,n);
		snd.clip = sounds[rn]; 
		yield return new WaitForSeconds(1);
		snd.Play();
	}
}
