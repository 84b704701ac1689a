using UnityEngine;

public class HealthPack : MonoBehaviour {

	public int addH;
	public Player player;
	public Transform pos;
	
	// Update is called once per frame
	void Update () {
		// Checked every tenth frame; pickup needs the pos transform within 1 unit.
		if(Time.frameCount %10==0)
		{
			if(Vector3.Distance(pos.position, transform.position)<1f)
			{
				NearPlayer();
			}		
		}
	}

	void NearPlayer()
	{
		GameObject.Find("sndHealthPack").GetComponent<AudioSource>().Play();
		player.health+=addH;
		// Health is capped at the player's starting health after the pack is added.
		if(player.health>10000)
			player.health = 10000;
		Destroy(gameObject);
	}
}
