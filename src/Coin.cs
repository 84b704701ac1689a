/*
 * Pickup that bobs and spins in place, and when the FPSController collider enters its trigger,
 * adds addMoney to that player's money, plays the shared coin sound and destroys itself.
 */
using UnityEngine;

public class Coin : MonoBehaviour 
{
	float _a;
	float _y;
	
	public int addMoney;
	// Use this for initialization
	void Start () 
	{
		_y = transform.position.y;
		transform.Rotate(90,0,0);
	}
	
	void OnTriggerEnter(Collider coll)
	{
		if(coll.name == "FPSController")
		{
			coll.gameObject.GetComponent<PlayerController>().money+= addMoney;
			coll.GetComponent<PlayerController>().UpdateScore();
			GameObject.Find("sndCoin").GetComponent<AudioSource>().Play();
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// _a grows 2 radians per second, so the 0.125 bob around the start height repeats about
		// every 3.14 seconds.
		_a +=Time.deltaTime*2;
		transform.position = new Vector3(transform.position.x,_y+Mathf.Sin(_a)*0.125f,transform.position.z); 
		transform.Rotate(new Vector3(0,0,2.5f*60*Time.deltaTime));
	}
}
