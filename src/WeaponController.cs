/*
 * Holds the owner's weapons and switches, fires and aims the current one. Update repeats Fire
 * every frame while SetFire(true) is in effect, and each Weapon's canFire sets the real rate.
 * Selecting by item type syncs ammunition from the backpack and records the choice in the player
 * data before the weapon is activated. Its trigger collider serves as both the melee hit box and
 * the loot detector.
 */
using System.Linq;
using UnityEngine;

public class WeaponController : MonoBehaviour
{
    public GameController gameController;
    public GameObject inventoryPanel;
    public GameObject playingPanel;
    public GameObject BoxPanel;
    public bool isAttacking = false;
    public bool isBot = false;
    public Weapon[] weapons;
    public int defaultWeaponId = 0;
    public Transform arm;
    public Transform armRotator;

    public int currentWeaponId = 0;

    public ItemType currentWeaponType;

    public bool isFire;
    public GameObject fireFlare;

    public Collider meleeTrigger;

    void Awake()
    {
        if (!isBot)
        {
            foreach (var item in weapons)
            {
                // Links each weapon back here during Awake, before any Weapon.Start, since weapons
                // read wp for the melee trigger, the flare and the attack flag.
                item.wp = this;
                if (item.weaponObject != null)
                {
                    item.weaponObject.SetActive(false);
                }
            }
        }
    }

    void Start()
    {
        if (!isBot)
        {
            fireFlare = GameObject.Find("GlobalFire");
            fireFlare.SetActive(false);
            // Needs a GlobalFire object in the scene and at least five weapons; the fifth is the
            // one whose gun hits move the flare.
            weapons[4].isFlare = true;
        }
    }

    void Update()
    {
        if (isFire)
        {
            Fire();
        }
    }

    public void SetFire(bool on)
    {
        isFire = on;
        if (!on)
        {
            // Letting go of fire releases a drawn bow or cast rod; for other weapons ReleaseBow
            // does nothing.
            weapons[currentWeaponId].ReleaseBow();
        }
    }

    public void Fire()
    {
        weapons[currentWeaponId].Fire();
    }

    public void AimAt(Vector3 target)
    {
        arm.LookAt(target);
        float xAng, yAng;
        xAng = arm.rotation.eulerAngles.x;
        yAng = arm.rotation.eulerAngles.y;
        // Keeps the pitch and yaw from LookAt but zeroes the roll, so the arm stays upright.
        arm.rotation = Quaternion.Euler(new Vector3(xAng , yAng, 0));
    }

    public void SwitchMeleeTrigger(bool on)
    {
        meleeTrigger.enabled = on;
    }

    public void ChangeWeaponTo(ItemType type)
    {
        int idWeapon = 0;
        // Linear search for the first weapon with this item type. If none matches, idWeapon ends
        // equal to the count and nothing changes.
        for (; idWeapon < weapons.Count(); idWeapon++)
        {
            if(weapons[idWeapon].itemType == type)
            {
                break;
            }
        }
        if(idWeapon < weapons.Count())
        {
            ItemStats item = ItemsSetup.Instance.itemsDictionary[type];
            // Only guns and bows take ammunition, so only they refresh counts and show the weapon
            // stats panel.
            if (weapons[idWeapon].weaponType.ToString() == "Gun" || weapons[idWeapon].weaponType.ToString() == "Bow")
            {
                SetBullet(item.bullettype, idWeapon);
                GameController.Instance.playerData.WeaponStats.enabled = true;
            }
            else
            {
                GameController.Instance.playerData.WeaponStats.enabled = false;
            }
            Settype(type);
            SetNumber(idWeapon);
            // Calls the integer overload, which deactivates the old weapon and activates this one.
            ChangeWeaponTo(idWeapon);
            currentWeaponType = type;
        }
    }

    public void UpdateBullet()
    {
        for(int i=0;i < weapons.Count();i++)
        {
            if(weapons[i].weaponType.ToString() == "Gun" || weapons[i].weaponType.ToString() == "Bow")
            {
                ItemStats item = ItemsSetup.Instance.itemsDictionary[weapons[i].itemType];
                SetBullet(item.bullettype, i);
            }
        }
    }

    public void SetBullet(ItemType type, int i)
    {
        if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(type))
        {
            // Spare magazines equal the backpack count of the ammunition item; a missing item
            // means none.
            weapons[i].bulletsMag = InventoryBackpack.Instance.itemsDictionary[type].count;
        }
        else
        {
            weapons[i].bulletsMag = 0;
        }
        if (weapons[i].bulletsInMag == 0)
        {
            // An empty weapon is reloaded at once, without the reload animation.
            weapons[i].WeaponRechargeNow();
        }
    }

    public void SetNumber(int i)
    {
        GameController.Instance.playerData.numberofweapon = i;
    }

    public void Settype(ItemType type)
    {
        GameController.Instance.playerData.typeofitem = type;
    }

    public void ChangeWeaponTo(int id)
    {
        // Deactivating before activating means that picking the current id again leaves it active.
        weapons[currentWeaponId].SetActive(false);
        weapons[id].SetActive(true);
        // Stretches the box trigger to attackDistance along local z and shifts it forward by
        // (attackDistance-1)/2. With distance 3 the box is 3 long and centered at z 1, spanning z
        // -0.5 to 2.5. meleeTrigger must be a BoxCollider here.
        if (weapons[id].weaponType == WeaponType.Melee)
        {
            var box = meleeTrigger as BoxCollider;
            box.size = new Vector3(box.size.x, box.size.y, weapons[id].attackDistance);
            var distanceOffset = (weapons[id].attackDistance - 1) / 2;
            Vector3 center = Vector3.zero;
            center.Set(0,0,distanceOffset);
            box.center = center;
        }
        currentWeaponId = id;
        if (!isBot)
            CloseInventory();
    }

    public void CloseInventory()
    {
        // Whichever panel is open is closed and the game is unpaused.
        if(inventoryPanel.activeSelf)
        {
            playingPanel.SetActive(true);
            inventoryPanel.SetActive(false);
            gameController.SetPause(false);
        }
        if (BoxPanel.activeSelf)
        {
            playingPanel.SetActive(true);
            BoxPanel.SetActive(false);
            gameController.SetPause(false);
        }
    }

    public void ChangeWeaponToZERO()
    {
        // Hides every weapon but leaves currentWeaponId unchanged.
        for (int i = 0; i < weapons.Length; i++)
        { 
            weapons[i].SetActive(false);
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Animal")
        {
            BotController botController = other.GetComponent<BotController>();
            // Damage is dealt only while the current weapon's swing holds isAttacking on, once per
            // entry into the trigger.
            if (isAttacking)
                botController.GetHit(weapons[currentWeaponId].damage);
        }
        else if (other.tag == "Loot")
        {
            // Entering and leaving a Loot collider are reported to the game controller with true
            // and false.
            gameController.ProcessLoot(other, true);
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.tag == "Loot")
        {
            gameController.ProcessLoot(other, false);
        }
    }

    public void SwitchWeaponGUI()
    {
    }
}
