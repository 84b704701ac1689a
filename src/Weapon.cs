/*
 * Drives one held weapon: Fire starts the FireAction coroutine, which plays sound and animation,
 * calls FireType to hit-scan, swing or throw, spends ammunition or energy, and re-enables canFire
 * after shootDelay. Bows and fishing rods work in two steps: the first call starts a pull timer
 * that Update counts down to set bowIsPulled, and a second call through ReleaseBow shoots the
 * arrow or ends the cast. When the loaded magazine empties, WeaponRecharge animates a reload and
 * draws one spare magazine from bulletsMag. The owning WeaponController supplies the melee
 * trigger, the flare object and the isAttacking flag that Update and FireType share with it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Weapon : MonoBehaviour
{
    public ItemType itemType;
    public Fishing fishing;
    public float fishTime = 20f;
    /// <summary>
    /// Set by the fishing timer in Update and consumed on release in FireAction, which then loots
    /// one fish.
    /// </summary>
    public bool fishIsCaught = false;
    public float fishTimer;
    public float fishingChance = 0.2f;

    public Transform arrowPlace;
    public Object arrowPrefab;
    public GameObject arrowObject;
    public Arrow arrow;
    public float bowPullTime = 1f;
    float bowPullTimer = 0f;
    /// <summary>
    /// Shared by bow and fishing rod: true once the pull timer has run out, and the signal for the
    /// next FireAction to release instead of draw.
    /// </summary>
    public bool bowIsPulled = false;

    public string[] animationStrings = new string[]
    {
           "punch","attack1","attack2","attackSpear"
    };
    public float swingTime = 1f;
    float swingTimer = 0f;
    /// <summary>
    /// False from the start of a melee swing until Update sees swingTimer run out and clears the
    /// controller's attack state.
    /// </summary>
    public bool swingDone = true;

    public bool isBot = false;
    public bool hasSound = false;
    public bool isActive = false;
    /// <summary>
    /// Gate for Fire. Each FireAction branch clears it before its first yield, so calls made every
    /// frame by WeaponController do not stack shots.
    /// </summary>
    public bool canFire = true;
    public string weaponName;
    public int damage;
    public int weight = 10;
    /// <summary>
    /// Rounds left in the loaded magazine; bulletsMag counts spare magazines and bulletsMagSize is
    /// the refill amount.
    /// </summary>
    public int bulletsInMag;
    public int bulletsMag;
    public int bulletsMagSize;
    public float attackDistance = 100f;

    public float shootDelay = 1;
    public float rechargeDelay = 1;
    public GameObject weaponObject;
    AudioSource sound;
    public AudioClip soundFire;
    public AudioClip soundRecharge;

    public WeaponType weaponType;
    public float weaponGranade_force;
    public float weaponGranade_forceH;
    public float weaponGranade_rotation;
    public GameObject bulletPrefab;

    public bool isFlare = false;

    public WeaponController wp;
    public PlayerController playerController;
    /// <summary>
    /// Counted in frames, not seconds: set to 10 on a flare hit and lowered once per Update before
    /// the flare object is hidden.
    /// </summary>
    int flareTime = 0;
    /// <summary>
    /// Maximum jitter per axis of the shot ray's start point, in world units.
    /// </summary>
    public float OFFSET = .6f;
    public bool recharging = false;

    public bool isMiniGun = false;
    public Transform MiniGun_gun;
    public float MiniGun_speed = 0;
    /// <summary>
    /// Current minigun barrel spin in degrees per frame, raised by each shot and decayed in Update.
    /// </summary>
    float _minigunA = 0;

    public bool fireBall = false;
    public GameObject fireP;
    float _flashTimer = 0,_flashTime=  0.1f;

    public Animator animator;
    public AnimationType animationType;

    public Rigidbody playerRbody;

    // Use this for initialization
    void Start()
    {
        sound = GetComponent<AudioSource>();

        wp = GetComponentInParent<WeaponController>();

        if (!isBot)
        {
            if(wp != null)
                playerController = wp.GetComponent<PlayerController>();
            if(weaponType == WeaponType.Bow && arrowPrefab == null)
            {
                arrowPrefab = Resources.Load("Prefabs/ArrowPrefab");
            }
            if(weaponType == WeaponType.FishingRod && playerRbody == null)
            {
                // Needs playerController from the lookup above; the rod watches this body for
                // movement while a line is out.
                playerRbody = playerController.GetComponent<Rigidbody>();
            }
        }
    }

    public void SetActive(bool on)
    {
        if (on)
        {
            isActive = true;

            //ANIMATE 
            if (animator != null)
            {
                animator.SetTrigger("ChangeWeapon");
                // The enum's integer value selects the animator pose; bow and rod release
                // animations use the next value up.
                animator.SetFloat("Pose", (int)animationType);
                Debug.Log("Chg wp: " + animationType.ToString());
            }
        }
        else
        {
            isActive = false;
        }
        if (weaponObject != null)
        {
            weaponObject.SetActive(on);
        }
    }
    // fire shot 
    public void Fire()
    {
        // ReleaseBow starts FireAction without this check, which is how a drawn bow or cast rod is
        // released while canFire is false.
        if (isActive && canFire)
            StartCoroutine("FireAction");
    }

    /// <summary>
    /// A bot's shot, whatever its weapon, runs the bot branch alone.
    /// </summary>
    IEnumerator FireAction()
    {
        //gun action
        if (bulletsInMag > 0 && weaponType == WeaponType.Gun && !isBot)
        {
            // Set before the first yield, so this frame's call runs the shot and later calls see
            // the gun busy.
            canFire = false;
            if (fireBall)
            {
                // Muzzle flash stays visible for _flashTime seconds, counted down in Update.
                _flashTimer = _flashTime;
                fireP.transform.Rotate(0, 0, Random.Range(0, 180));
                fireP.SetActive(true);
                
            }
            //sound
            if (hasSound)
            {
                sound.clip = soundFire;
                sound.Play();
            }

            FireType();

            bulletsInMag--;

            yield return new WaitForSeconds(shootDelay);
            
            // An empty magazine leaves canFire false and hands over to WeaponRecharge, which
            // restores it if a spare magazine remains.
            if (bulletsInMag == 0)
            {
                StartCoroutine("WeaponRecharge");
                Debug.Log("recharging...");
            }
            else
            {
                canFire = true;
            }
        }
        //bot action, and a thrown grenade
        if (isBot || weaponType == WeaponType.Grenade)
        {
            // Bots reach this branch whatever their weapon type, since the gun branch above
            // excludes them; a grenade spends no ammunition here.
            canFire = false;
            //sound
            if (hasSound)
            {
                sound.clip = soundFire;
                sound.Play();
            }
            FireType();
            yield return new WaitForSeconds(shootDelay);
            canFire = true;
        }
        //melee action
        else if (weaponType == WeaponType.Melee && playerController.playerData.energyCurrent > weight)
        {
            canFire = false;
            //sound
            if (hasSound)
            {
                sound.clip = soundFire;
                sound.Play();
            }
            FireType();
            playerController.playerData.ChangeEnergy(-weight);
            yield return new WaitForSeconds(shootDelay);
            canFire = true;
        }
        //bow action
        if (weaponType == WeaponType.Bow && bulletsInMag > 0)
        {
            if (bowIsPulled)
            {
                arrow.Shoot();
                bowIsPulled = false;
                //sound
                if (hasSound)
                {
                    sound.clip = soundFire;
                    sound.Play();
                }

                //ANIMATE 
                if (animator != null)
                {
                    animator.SetTrigger("Attack");
                    animator.SetFloat("Pose", (int)animationType+1);
                    Debug.Log("1");
                }

                bulletsInMag--;
                yield return new WaitForSeconds(shootDelay);
                if (bulletsInMag == 0)
                {
                    StartCoroutine("WeaponRecharge");
                    Debug.Log("recharging...");
                }
                else
                {
                    canFire = true;
                }
            }
            else
            {                
                // Drawing: a new arrow is spawned and pinned to arrowPlace at zero local offset,
                // so it moves with the bow until the release step shoots it.
                arrowObject = Instantiate(arrowPrefab, arrowPlace.position, arrowPlace.rotation) as GameObject;
                arrowObject.transform.parent = arrowPlace;
                arrowObject.transform.localPosition = Vector3.zero;
                arrowObject.transform.localRotation = Quaternion.identity;
                arrow = arrowObject.GetComponentInChildren<Arrow>();
                canFire = false;
                //sound
                if (hasSound)
                {
                    sound.clip = soundFire;
                    sound.Play();
                }

                //ANIMATE 
                if (animator != null)
                {
                    animator.SetTrigger("Attack");
                    animator.SetFloat("Pose", (int)animationType);
                    Debug.Log("2");
                }

                // Update counts this down and then sets bowIsPulled. A release before that does
                // nothing, because ReleaseBow requires bowIsPulled.
                bowPullTimer = bowPullTime;
            }
        }

        //fishing rod action
        if (weaponType == WeaponType.FishingRod)
        {
            // Releasing a cast: the fish flag set by Update becomes loot, and the rod is ready
            // again at once with no shootDelay wait.
            if (bowIsPulled)
            {
                if(fishIsCaught)
                {
                    Debug.Log("Fish is caught!!!");
                    GameController.Instance.LootTheItem(ItemType.Fish);
                    fishIsCaught = false;
                }

                bowIsPulled = false;
                //sound
                if (hasSound)
                {
                    sound.clip = soundFire;
                    sound.Play();
                }

                //ANIMATE 
                if (animator != null)
                {
                    animator.SetTrigger("Attack");
                    animator.SetFloat("Pose", (int)animationType + 1);
                    Debug.Log("3");
                }

                canFire = true;
                // The tip collider is enabled only while a line is out.
                fishing.tipCollider.enabled = false;
            }
            else
            {
                canFire = false;
                //sound
                if (hasSound)
                {
                    sound.clip = soundFire;
                    sound.Play();
                }

                //ANIMATE 
                if (animator != null)
                {
                    animator.SetTrigger("Attack");
                    animator.SetFloat("Pose", (int)animationType);
                    Debug.Log("4");
                }

                bowPullTimer = bowPullTime;
                // The bite wait only counts down once the pull timer has set bowIsPulled, so with
                // defaults a full cast lasts 1 s + 20 s = 21 s.
                fishTimer = fishTime;
                fishing.tipCollider.enabled = true;
            }
        }
    }


    /// <summary>
    /// Called when fire is let go and by the fishing timer; it does nothing unless a pull has
    /// finished.
    /// </summary>
    public void ReleaseBow()
    {
        if (bowIsPulled)
        {
            StartCoroutine("FireAction");
        }
    }

    /// <summary>
    /// Refills the loaded magazine only when a spare exists, without spending it or touching
    /// canFire.
    /// </summary>
    public void WeaponFix()
    {
        if (bulletsMag > 0)
        {
            bulletsInMag = bulletsMagSize;
            if (gameObject.name == "w4")
            {
                Debug.LogError("bulletsInMag");
            }
        }
    }
    /// <summary>
    /// Instant reload with no animation: spends one spare magazine and re-enables firing; with no
    /// spare it does nothing.
    /// </summary>
    public void WeaponRechargeNow()
    {
        if (bulletsMag > 0)
        {
            bulletsMag--;
            canFire = true;
            bulletsInMag = bulletsMagSize;
            Debug.LogError("Recharged!!!");
        }
    }

    /// <summary>
    /// Moves the weapon down and back up over about rechargeDelay/2 seconds, then takes the reload;
    /// canFire stays false the whole time.
    /// </summary>
    IEnumerator WeaponRecharge()
    {
        canFire = false;
        recharging = true;
        //sound
        if (hasSound)
        {
            sound.clip = soundRecharge;
            sound.Play();
        }
        Vector3 pos = transform.localPosition;
        // Each step waits rechargeDelay/20 but advances i by rechargeDelay/10, so about five steps
        // run per pass. With rechargeDelay 1, each step moves 0.025 units, about 0.125 down and
        // back, with 0.25 s each way.
        for(float i = 0;i< rechargeDelay/2;)
        {
            transform.localPosition += new Vector3(0,-0.05f * (rechargeDelay / 2), 0);
            yield return new WaitForSeconds(rechargeDelay/20);
            i += rechargeDelay / 10;
        }

        for (float i = 0; i < rechargeDelay / 2;)
        {
            transform.localPosition += new Vector3(0, 0.05f * (rechargeDelay / 2), 0);
            yield return new WaitForSeconds(rechargeDelay / 20);
            i += rechargeDelay / 10;
        }

        // Restoring the saved position cancels any float drift between the down and up passes.
        transform.localPosition = pos;

        // With no spare magazine the weapon keeps canFire false and recharging true until
        // SetBullet or WeaponRechargeNow refills it.
        if (bulletsMag > 0)
        {
            // Also removes one unit of this weapon's ammunition item from the inventory, found
            // through itemType.
            GameController.Instance.ConsumeItem(ItemsSetup.Instance.itemsDictionary[itemType].bullettype);
            bulletsMag--;
            canFire = true;
            bulletsInMag = bulletsMagSize;
            recharging = false;
        }
    }

    void Update()
    {
        if (Time.timeScale > 0 && isActive)
        {
            if (isMiniGun)
            {
                // The spin decays by 1.5 percent per frame and is capped at MiniGun_speed. Each
                // shot adds 1.75, so sustained fire spins the barrel up and it slows once firing
                // stops.
                _minigunA *= 0.985f;
                if (_minigunA > MiniGun_speed)
                    _minigunA = MiniGun_speed;
                MiniGun_gun.Rotate(0, _minigunA, 0);
            }
            //FX
            if (fireBall && _flashTimer > 0)
            {
                _flashTimer -= Time.deltaTime;
                if(_flashTimer <= 0)
                {
                    fireP.SetActive(false);
                }
            }
            if (weaponType == WeaponType.Melee)
            {
                if (swingTimer > 0)
                {
                    swingTimer -= Time.deltaTime;
                    // Holds the controller's isAttacking on for the whole swing, which is what
                    // lets its melee trigger deal damage.
                    if(!wp.isAttacking && !swingDone)
                        wp.isAttacking = true;
                }
                else
                {
                    // When the swing time runs out, the attack flag and trigger are turned off
                    // once, and swingDone blocks re-arming until the next FireType.
                    if (wp.isAttacking)
                    {
                        wp.isAttacking = false;
                        wp.SwitchMeleeTrigger(false);
                        swingDone = true;
                    }
                }
            }

            //bow time pull
            if (weaponType == WeaponType.Bow && bowPullTimer > 0)
            {
                bowPullTimer -= Time.deltaTime;
                if (bowPullTimer <= 0)
                {
                    bowIsPulled = true;
                }
            }


            if (weaponType == WeaponType.FishingRod)
            {
                //fishing rod time pull
                if (bowPullTimer > 0)
                {
                    bowPullTimer -= Time.deltaTime;
                    if (bowPullTimer <= 0)
                    {
                        bowIsPulled = true;
                    }
                }
                //fishing rod timer
                if (bowIsPulled && fishTimer > 0)
                {
                    // A body speed above about 0.32 (0.1 squared magnitude) cancels the cast,
                    // clears any fish flag and releases the rod.
                    if (playerRbody.velocity.sqrMagnitude > 0.1f)
                    {
                        fishIsCaught = false;
                        ReleaseBow();
                    }

                    fishTimer -= Time.deltaTime;
                    if (fishTimer <= 0)
                    {
                        if (!fishIsCaught)
                        {
                            // A catch needs Random.value above fishingChance, so with the default
                            // 0.2 about four in five finished waits catch a fish; a miss adds a
                            // journal line.
                            if (Random.value > fishingChance)
                            {
                                fishIsCaught = true;
                            }
                            else
                            {
                                GameController.Instance.lootJournal.AddText("失败...");
                            }
                        }
                        ReleaseBow();
                    }
                }
            }
        }

        // Runs outside the active and time-scale check, so a flare weapon still hides the flare
        // after being switched away, and frames keep counting while paused.
        if (isFlare)
        {
            if (flareTime > 0)
            {
                flareTime--;
            }
            else if (wp.fireFlare.activeSelf)
            {
                wp.fireFlare.SetActive(false);
            }
        }
    }

    void FireType()
    {
        //ANIMATE 
        if (animator != null)
        {
            animator.SetTrigger("Attack");
            animator.SetFloat("Pose", (int)animationType);
        }
        //gun
        if (weaponType == WeaponType.Gun)
        {
            if(isMiniGun)
                _minigunA += 1.75f;
            // Jitter shifts the ray's start point by up to OFFSET on each axis but keeps its
            // direction, so shots land in a spread around the aim line.
            float _offx = Random.Range(-1f, 1f) * OFFSET;
            float _offy = Random.Range(-1f, 1f) * OFFSET;
            float _offz = Random.Range(-1f, 1f) * OFFSET;
            Vector3 _offv = new Vector3(_offx, _offy, _offz);

            // The ray starts 0.25 units ahead of the weapon along its forward axis and reaches at
            // most attackDistance.
            Ray ray = new Ray(transform.position+transform.forward*0.25f + _offv, transform.forward); 
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, attackDistance))
            {
                Debug.DrawLine(ray.origin, hit.point, new Color(1f, 0, 0),0.1f);

                if (isBot)
                {
                    if (hit.collider.tag == "Player")
                    {
                        // Integer Random.Range excludes the upper bound, so damage 10 deals 5 to
                        // 9.
                        hit.transform.GetComponent<PlayerController>().GetHit(Random.Range(damage/2, damage));
                    }
                    else if(isFlare)
                    {
                        // A hit on anything else moves the shared flare object to the hit point
                        // and keeps it lit for 10 frames.
                        flareTime = 10;
                        if(!wp.fireFlare.activeSelf)
                        {
                            wp.fireFlare.SetActive(true);
                        }
                        wp.fireFlare.transform.position = hit.point;
                    }
                }
                else
                {
                    if (hit.collider.tag == "Animal")
                    {
                        hit.transform.GetComponent<BotController>().GetHit(Random.Range(damage / 2, damage));
                    }
                    else if (hit.collider.tag == "bot")
                    {
                        // Player hits on bots lower their Player health directly and raise the
                        // global aggression count by one per hit.
                        hit.transform.GetComponent<Player>().health -= Random.Range(damage / 2, damage);
                        GameController.Instance.agression += 1;
                    }
                    else if (isFlare)
                    {
                        flareTime = 10;
                        if (!wp.fireFlare.activeSelf)
                        {
                            wp.fireFlare.SetActive(true);
                        }
                        wp.fireFlare.transform.position = hit.point;
                    }
                }
            }
        }
        //melee
        else if (weaponType == WeaponType.Melee)
        {
            // The trigger is enabled now; Update turns it off through SwitchMeleeTrigger when
            // swingTimer runs out.
            wp.meleeTrigger.enabled = true;
            swingTimer = swingTime;
            swingDone = false;
        }
        //grenade
        else if (weaponType == WeaponType.Grenade)
        {
            Debug.Log("granade");
            GameObject bulletObject = Instantiate(bulletPrefab, transform.position + transform.forward * 1f, transform.rotation);
            // Force is forward times weaponGranade_force plus straight up times half of
            // weaponGranade_forceH.
            bulletObject.GetComponent<Rigidbody>().AddForce(transform.forward * weaponGranade_force + new Vector3(0, 0.5f, 0) * weaponGranade_forceH);
            // WGranade checks this tag on collision to free tanks and ground helicopters.
            bulletObject.tag = "PlayerBullet";
            if (weaponGranade_rotation != 0)
            {
                float rotationX = Random.Range(-1f, 1f) * weaponGranade_rotation;
                float rotationY = Random.Range(-1f, 1f) * weaponGranade_rotation;
                float rotationZ = Random.Range(-1f, 1f) * weaponGranade_rotation;
                bulletObject.GetComponent<Rigidbody>().AddTorque(new Vector3(rotationX, rotationY, rotationZ));
            }
            // Faces the object toward a point 5 units along the thrower's forward axis after the
            // force is applied.
            bulletObject.transform.LookAt(transform.forward * 5f + transform.position);
            if (!isBot)
            {
                bulletObject.GetComponent<WGranade>().byPlayer = true;
            }
        }
    }
}
