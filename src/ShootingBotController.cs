/*
 * Runs an enemy bot as a small state machine driven from Update while isActive. State 0 walks a
 * NavMeshAgent toward the player with a random offset and looks for a line of sight; state 1
 * stands, turns toward the player and fires at random intervals. GameController's botNum and
 * aggroCount are shared counters: botNum rises in Start and falls on despawn or death, and
 * aggroCount rises on entering state 1 and falls when a bot leaves state 1 by switching back,
 * despawning or dying. Death spawns a possible sound, a coin and a ragdoll wearing the bot's
 * material, then destroys the bot.
 */
using UnityEngine;

public class ShootingBotController : MonoBehaviour {

	public int health;
	Transform player;
	Vector3 targetOffset;
	NavMeshAgent agent;
	public int state;
	public WeaponController weapons;
	public GameObject[] weaponsMesh;
	public GameObject coin;
	public Animation anim;
	public Animator animator;
	public Animator animatorW;
	
	public bool isActive = true;
	int weaponIndex;
	// Use this for initialization

	public GameObject BotRagDoll;
	public GameObject sndDeath;
	public int botID;
	
	void Start () 
	{
		// Each bot wears a random material from Shaders; Death copies it onto the ragdoll.
		int rand = Random.Range(0,Shaders.Length);
		meshObj.material = Shaders[rand];
		GameObject.Find("GameController").GetComponent<GameController>().botNum++;
		player = GameObject.Find("FPSController").transform;
		agent = GetComponent<NavMeshAgent>();
		targetOffset = Vector3.zero;
		state = 0;
		// Integer Random.Range excludes its top, so weaponIndex is 0 to 3, the four weapon IDs the
		// shooting branch handles.
		weaponIndex = Random.Range(0,4);
	}
	public Material[] Shaders;
	public SkinnedMeshRenderer meshObj;
	void Update () 
	{
		if(isActive)
		{
			// State - walk to player, without cam
			if(state==0)
			{
				// Every walking frame resets the weapon controller to weapon zero and shows the
				// held weapon mesh again.
				weapons.ChangeWeaponToZERO();
				weaponsMesh[weaponIndex].SetActive(true);
				
				animator.SetInteger("WeaponType_int",0);
				animator.SetFloat("Speed_f",0.6f);
				animatorW.SetInteger("WeaponType_int",0);
				animator.SetBool("Shoot_b",false);
				animatorW.SetBool("Shoot_b",false);
				
				animator.Play("Walking");
				if(agent.isActiveAndEnabled==false)
				{
					agent.Resume();
				}
				// SetDestination needs the agent to be placed on a NavMesh.
				if(agent.isActiveAndEnabled&&agent.isOnNavMesh==true)
					agent.SetDestination(player.position+targetOffset);
				
				// Within 15 units, every 10th frame, the bot faces the player keeping only its
				// yaw, then casts a ray straight ahead; hitting a collider tagged Player switches
				// it to shooting.
				if(Vector3.Distance(transform.position,player.position)<15 && Time.frameCount%10==0)
				{
					transform.LookAt(player.position);
					float ty = transform.rotation.eulerAngles.y;
					transform.rotation = Quaternion.Euler(new Vector3(0,ty,0));
					Ray ray = new Ray(transform.position,transform.forward);
					RaycastHit hit;
					if(Physics.Raycast(ray,out hit))
					{
						
						if(hit.collider.tag=="Player")
						{
							state = 1;
							GameController.Instance.aggroCount++;
						}	
					}
				}
				
				if(Time.frameCount%80==0)
				{
					float dst = 3f;
					// Every 80th frame a new offset of up to 3 units on x and z is picked, so bots
					// head for points around the player rather than its exact position.
					targetOffset = new Vector3(Random.Range(-1f,1f)*dst,0,Random.Range(-1f,1f)*dst);
				}
			}
			
			// State - shoot to player, without cam
			if(state==1)
			{
				
				animator.SetFloat("Speed_f",0);
				
				agent.Stop ();
				// Turning and shooting run on every 3rd frame; a 1 in 5 roll then decides whether
				// to fire, aimed within half a unit of the player on each axis.
				if(Time.frameCount%3==0)
				{
					transform.LookAt(player.position);
					float ty = transform.rotation.eulerAngles.y;
					transform.rotation = Quaternion.Euler(new Vector3(0,ty,0));
					
					if(Random.Range(0,5)==1)
					{
						weapons.AimAt(player.position+new Vector3(Random.Range(-0.5f,0.5f),Random.Range(-0.5f,0.5f),Random.Range(-0.5f,0.5f)));
						weapons.Fire();
						
						// While firing, the held weapon mesh is hidden; state 0 shows it again.
						weaponsMesh[weaponIndex].SetActive(false);
						
						// Weapon IDs 0 to 3 map to animator weapon types 1, 2, 9 and 4 on both the
						// body and weapon animators.
						if(weapons.currentWeaponId==0)
						{
							animator.SetInteger("WeaponType_int",1);
							animator.SetBool("Shoot_b",true);
							animatorW.SetInteger("WeaponType_int",1);
							animatorW.SetBool("Shoot_b",true);

						}
						if(weapons.currentWeaponId==1)
						{
							animator.SetInteger("WeaponType_int",2);
							animator.SetBool("Shoot_b",true);
							
							animatorW.SetInteger("WeaponType_int",2);
							animatorW.SetBool("Shoot_b",true);
						}
						if(weapons.currentWeaponId==2)
						{
							animator.SetInteger("WeaponType_int",9);
							animator.SetBool("Shoot_b",true);
							animatorW.SetInteger("WeaponType_int",9);
							animatorW.SetBool("Shoot_b",true);
						}
						if(weapons.currentWeaponId==3)
						{
							animator.SetInteger("WeaponType_int",4);
							animator.SetBool("Shoot_b",true);
							animatorW.SetInteger("WeaponType_int",4);
							animatorW.SetBool("Shoot_b",true);
						}
						// After each shot the controller switches to this bot's chosen weapon,
						// which the ID checks above then see on later shots.
						weapons.ChangeWeaponTo(weaponIndex);
						
					}
					
					// A 1 in 30 roll per check returns the bot to walking; aggroCount is lowered
					// to undo the increment made on entering state 1.
					if(Random.Range(0,30)==1)
					{
						animator.SetFloat("Speed_f",0.6f);
						state = 0;
						GameController.Instance.aggroCount--;
						agent.Resume();
					}
				}
			}
			
			if(state==2)
			{
				state = 1;
			}
			
			
			
			
			
			//delete bot if he is far away	
			if(Time.frameCount%30==0)
			{
				// Every 30th frame a bot more than 35 units from the player removes itself,
				// undoing its botNum and, if shooting, its aggroCount contributions.
				if(Vector3.Distance(player.position, transform.position)>35f)
				{
					GameObject.Find("GameController").GetComponent<GameController>().botNum--;
					if(state==1)
						GameController.Instance.aggroCount--;
					Destroy(gameObject);
				}
			}
		}
	}
	
	
	public void Resume()
	{
	}
	
	public void Death()
	{
		
		// Range(0,5) gives 0 to 4, so the death sound spawns on 2, 3 or 4, three times in five.
		if(Random.Range(0,5)>1)
		{
			Instantiate(sndDeath, transform.position, Quaternion.Euler(Vector3.zero));
			
			Debug.LogError("ddddddddiiiiiiiiiiiiiiiieeee");
		}
		
		GameObject.Find("GameController").GetComponent<GameController>().botNum--;
		if(state==1)
			GameController.Instance.aggroCount--;
		isActive = false;
		// DeathAction calls Destroy, which Unity defers to the end of the frame, so the animator,
		// agent and ragdoll lines below still run on this object.
		DeathAction();
		
		animator.SetBool("Death_b",true);
		if(agent.isActiveAndEnabled)agent.Stop();
		
		// The ragdoll faces 180 degrees of yaw with up to 5 degrees of random tilt on x and z.
		GameObject ragDoll = Instantiate(BotRagDoll, transform.position, Quaternion.Euler(new Vector3(Random.Range(-5f,5f),180,Random.Range(-5f,5f))));
		ragDoll.GetComponent<MaterialChanger>().ChandeMaterial(meshObj.material);
	}
	
	void DeathAction()
	{
		// The coin spawns half a unit up, and its own Start records that height as the centre of
		// its bob.
		Instantiate(coin, transform.position+new Vector3(0,0.5f,0),Quaternion.Euler(Vector3.zero));
		Debug.LogWarning("kill bot");
		Debug.LogWarning("delete bot");
		Destroy (gameObject);
	}
}
