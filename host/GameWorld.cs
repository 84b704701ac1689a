/*
 * Creates the game scene's non-UI content: the player's weapons under the arm, the prefabs that
 * building items place, and a flat world with loot, an animal, enemies, a boat and ambience. Every
 * object is made through Build, so it joins the batch GameScene opened. Prefab-wrapped objects
 * stay off the scene; they serve as templates or are registered with Resources under a path.
 * GameScene calls Building during Catalogue.Fill and calls Build last, with the dictionary that
 * Building filled.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>The game scene's player weapons, building prefabs and world objects.</summary>
	static class GameWorld
	{
		static Weapon Weapon(Transform arm, string name, ItemType item, WeaponType type, int damage)
		{
			// Named w0, w1 and so on from the arm's child count when each weapon is made, so every
			// weapon under one arm gets the next number; its Model child is an empty object.
			GameObject g = Obj("w" + arm.childCount, new Vector3(0, -0.2f, 0.5f), arm);
			Weapon w = g.AddComponent<Weapon>();
			w.weaponName = name;
			w.itemType = item;
			w.weaponType = type;
			w.damage = damage;
			w.weaponObject = Obj("Model", g.transform);
			return w;
		}

		/// <summary>The player's weapons: index 4 is the flare gun, as WeaponController expects.</summary>
		public static Weapon[] Weapons(Transform arm)
		{
			Weapon fists = Weapon(arm, "拳头", ItemType.Fists, WeaponType.Melee, 10);
			fists.attackDistance = 2;
			fists.weight = 5;
			Weapon knife = Weapon(arm, "刀", ItemType.Knife, WeaponType.Melee, 20);
			knife.attackDistance = 2;
			knife.weight = 5;
			Weapon axe = Weapon(arm, "斧", ItemType.Axe, WeaponType.Melee, 30);
			axe.attackDistance = 3;
			Weapon bow = Weapon(arm, "弓", ItemType.Bow, WeaponType.Bow, 20);
			bow.bulletsMagSize = 1;
			bow.arrowPlace = Obj("ArrowPlace", new Vector3(0, 0, 1), bow.transform).transform;
			// The bow's arrow is left unset in the scene: the bow loads it from the resources.
			Resources.Register("Prefabs/ArrowPrefab", Prefab("ArrowPrefab", g =>
			{
				// The prefab root is empty; the arrow is a child whose solid box and constant
				// forward push of 30 along its own z are both created disabled.
				GameObject a = Obj("Arrow", g.transform);
				a.AddComponent<Arrow>();
				Box(a, new Vector3(0.1f, 0.1f, 0.6f), false).enabled = false;
				a.AddComponent<Rigidbody>().isKinematic = true;
				ConstantForce f = a.AddComponent<ConstantForce>();
				f.relativeForce = new Vector3(0, 0, 30);
				f.enabled = false;
			}));
			Weapon flare = Weapon(arm, "信号枪", ItemType.Flint, WeaponType.Gun, 10);
			flare.bulletsMagSize = 3;
			flare.shootDelay = 0.5f;
			Weapon grenade = Weapon(arm, "手榴弹", ItemType.None, WeaponType.Grenade, 0);
			// Thrown at 25 m/s and stopped by its drag within about 6 m: far enough to reach the helicopter, short enough to land by what it is thrown at.
			grenade.weaponGranade_force = 1250;
			// Bullet makes a WGranade prefab set up as a bullet; the grenade's copy is turned into
			// a non-bullet with a three-second delay instead of five, and drag 4.
			grenade.bulletPrefab = Bullet("Grenade", 10);
			grenade.bulletPrefab.GetComponent<Rigidbody>().drag = 4;
			grenade.bulletPrefab.GetComponent<WGranade>().isBullet = false;
			grenade.bulletPrefab.GetComponent<WGranade>().delay = 3;
			Weapon rod = Weapon(arm, "鱼竿", ItemType.FishingPole, WeaponType.FishingRod, 0);
			rod.fishTime = 5;
			// The line tip is a small trigger three units ahead of the rod, created disabled.
			GameObject tip = Obj("Tip", new Vector3(0, 0, 3), rod.transform);
			rod.fishing = tip.AddComponent<Fishing>();
			rod.fishing.tipCollider = Box(tip, new Vector3(0.2f, 0.2f, 0.2f), true);
			rod.fishing.tipCollider.enabled = false;
			Weapon club = Weapon(arm, "石斧", ItemType.Club, WeaponType.Melee, 15);
			club.attackDistance = 2;
			// This order fixes the indices: 0 fists, 1 knife, 2 axe, 3 bow, 4 flare gun, 5
			// grenade, 6 fishing rod, 7 club.
			return new[] { fists, knife, axe, bow, flare, grenade, rod, club };
		}

		/// <summary>The prefab a building item places: a plain box (a bed can be slept in).</summary>
		public static GameObject Building(ItemType type, Dictionary<ItemType, GameObject> prefabs)
		{
			// Only Campfire and types whose names start with "B", such as BBed, get a prefab;
			// every other type gets null.
			if (type != ItemType.Campfire && !type.ToString().StartsWith("B")) return null;
			// Also stored in the dictionary under its type, so a second call for the same type
			// replaces the entry.
			return prefabs[type] = Prefab(type.ToString(), g =>
			{
				Box(g, new Vector3(2, 1, 2), false);
				// BBed adds a sleep trigger and Campfire a cook trigger, each a 4 by 2 by 4 box
				// around the 2 by 1 by 2 solid box.
				if (type == ItemType.BBed) Bed(g);
				if (type == ItemType.Campfire) Fire(g);
			});
		}

		static void Bed(GameObject g)
		{
			GameObject area = Obj("SleepArea", g.transform);
			Box(area, new Vector3(4, 2, 4), true);
			area.AddComponent<Sleeping>();
		}

		static void Fire(GameObject g)
		{
			GameObject area = Obj("CookArea", g.transform);
			Box(area, new Vector3(4, 2, 4), true);
			area.AddComponent<Fireplace>();
		}

		/// <summary>
		/// A unit trigger holding one stack of the given type; callers adjust the returned
		/// LootItem.
		/// </summary>
		static LootItem Loot(string name, ItemType type, Vector3 position, int count = 1)
		{
			GameObject g = Obj(name, position);
			Box(g, Vector3.one, true);
			LootItem loot = g.AddComponent<LootItem>();
			loot.whatToLoot = new[] { new CraftingIngredient { type = type, count = count } };
			return loot;
		}

		/// <summary>
		/// Each call makes a fresh prefab with its own explosion and sound prefabs; WGranade starts
		/// as a bullet with a five-second delay and the given energy.
		/// </summary>
		static GameObject Bullet(string name, float energy) => Prefab(name, g =>
		{
			WGranade w = g.AddComponent<WGranade>();
			w.isBullet = true;
			w.delay = 5;
			w.energy = energy;
			w.postEffect = Prefab("Explosion", e => { });
			w.explSnd = Prefab("ExplosionSound", e => e.AddComponent<AudioSource>());
			g.AddComponent<Rigidbody>();
			Box(g, new Vector3(0.3f, 0.3f, 0.3f), false);
		});

		/// <summary>A shooting bot (tag "bot"): it walks slowly toward the player and shoots with weak guns.</summary>
		static void Bot(Dictionary<ItemType, GameObject> prefabs)
		{
			GameObject g = Obj("Bot", new Vector3(0, 1, 33));
			g.tag = "bot";
			Box(g, new Vector3(1.5f, 2.5f, 1.5f), false);
			g.AddComponent<Rigidbody>().isKinematic = true;
			g.AddComponent<NavMeshAgent>().speed = 0.5f;
			g.AddComponent<Player>().isBot = true;
			ShootingBotController bot = g.AddComponent<ShootingBotController>();
			WeaponController wc = g.AddComponent<WeaponController>();
			wc.isBot = true;
			wc.arm = Obj("Arm", new Vector3(0, 0.5f, 0), g.transform).transform;
			// Four guns doing 2 damage each, indexed 0 to 3 like the four weapon meshes below.
			wc.weapons = new Weapon[4];
			for (int i = 0; i < 4; i++)
			{
				wc.weapons[i] = Weapon(wc.arm, "bot" + i, ItemType.None, WeaponType.Gun, 2);
				wc.weapons[i].isBot = true;
				wc.weapons[i].shootDelay = 0.3f;
			}
			bot.weapons = wc;
			bot.weaponsMesh = new[] { 0, 1, 2, 3 }.Select(i => Obj("Mesh" + i, g.transform)).ToArray();
			bot.animator = g.AddComponent<Animator>();
			bot.animatorW = Obj("WeaponAnimator", g.transform).AddComponent<Animator>();
			bot.meshObj = Obj("Body", g.transform).AddComponent<SkinnedMeshRenderer>();
			bot.Shaders = new[] { new Material { name = "camo" }, new Material { name = "desert" } };
			bot.coin = Prefab("BotCoin", c =>
			{
				Box(c, Vector3.one, true);
				c.AddComponent<Coin>().addMoney = 50;
			});
			bot.BotRagDoll = Prefab("RagDoll", r => r.AddComponent<MaterialChanger>().meshObj = r.AddComponent<SkinnedMeshRenderer>());
			bot.sndDeath = Prefab("BotDeathSound", d => d.AddComponent<AudioSource>().clip = new AudioClip { name = "botDeath" });
		}

		/// <summary>A turret whose sweeping head is a kinematic body (tag "tank") with a range trigger and a fire point facing back.</summary>
		static void Turret()
		{
			GameObject g = Obj("Turret", new Vector3(-30, 1, -30));
			GameObject head = Obj("Head", new Vector3(0, 0.5f, 0), g.transform);
			head.tag = "tank";
			head.AddComponent<Rigidbody>().isKinematic = true;
			Box(head, new Vector3(2, 2, 2), false);
			head.AddComponent<rotateTurrel>().isActive = true;
			GameObject point = Obj("FirePoint", head.transform);
			point.transform.localRotation = Quaternion.Euler(0, 180, 0);
			GameObject range = Obj("Range", head.transform);
			// The 40 by 40 range trigger reaches 20 units to each side of the head.
			Box(range, new Vector3(40, 4, 40), true);
			fireturrel fire = range.AddComponent<fireturrel>();
			fire.isActive = true;
			fire.firepoint = point.transform;
			fire.weaponGranade_force = 300;
			fire.bulletPrefab = Bullet("TurretBullet", 5);
		}

		/// <summary>A helicopter (tag "Helic") that flies between three waypoints (tag "WP") and fires at the player.</summary>
		static void Helicopter()
		{
			// Three waypoints at height 8.5 around the origin; the helicopter starts at (40, 8.5,
			// 0), at the same height.
			foreach (Vector3 p in new[] { new Vector3(40, 8.5f, 40), new Vector3(-40, 8.5f, 40), new Vector3(0, 8.5f, -40) })
			{
				GameObject wp = Obj("WP", p);
				wp.tag = "WP";
				Box(wp, new Vector3(4, 4, 4), true);
			}
			// Registered under Fx_fire, so loading that resource by name yields a particle object.
			Resources.Register("Fx_fire", Prefab("Fx_fire", f => f.AddComponent<ParticleSystem>()));
			GameObject g = Obj("Helicopter", new Vector3(40, 8.5f, 0));
			g.tag = "Helic";
			Rigidbody body = g.AddComponent<Rigidbody>();
			body.useGravity = false;
			body.drag = 1;
			Box(g, new Vector3(3, 2, 6), false);
			g.AddComponent<helicmove>().isActive = true;
			Obj("Rotor", new Vector3(0, 1.2f, 0), g.transform).AddComponent<rotateHelic>();
			GameObject gun = Obj("Gun", g.transform);
			// The trigger's 40 height reaches 20 below the helicopter at 8.5, past the ground.
			Box(gun, new Vector3(30, 40, 30), true);
			helicfire fire = gun.AddComponent<helicfire>();
			// helicfire spawns the shell ten units behind the fire point: here, just under the helicopter's body.
			fire.firepoint = Obj("FirePoint", new Vector3(0, -1.5f, 10), gun.transform).transform;
			fire.bulletPrefab = Bullet("HelicBullet", 5);
		}

		public static void Build(GameObject player, Transform cam, Dictionary<ItemType, GameObject> prefabs)
		{
			// A 200 by 200 ground with its top at height zero, so the unit boxes placed at y 0.5
			// rest on it.
			Box(Obj("Ground", new Vector3(0, -0.5f, 0)), new Vector3(200, 1, 200), false);
			Loot("Wood", ItemType.Wood, new Vector3(4, 0.5f, 0));
			Loot("Stone", ItemType.Stone, new Vector3(-4, 0.5f, 0)).lootsCount = 2;
			// A Bottle loot stretched to 20 by 10 on the Water layer, flagged IsWater and not
			// finite.
			LootItem sea = Loot("Sea", ItemType.Bottle, new Vector3(0, 0.5f, -20));
			sea.transform.localScale = new Vector3(20, 1, 10);
			sea.gameObject.layer = LayerMask.NameToLayer("Water");
			sea.IsWater = true;
			sea.isFinite = false;
			LootItem fish = Loot("FishSpot", ItemType.Fish, new Vector3(20, 0.5f, -20));
			fish.IsWater = true;
			fish.isFinite = false;
			LootItem treasure = Loot("Treasure", ItemType.None, new Vector3(8, 0.5f, 8));
			treasure.IsMoneyTresure = true;
			treasure.money = 500;
			LootItem chest = Loot("Chest", ItemType.Iron, new Vector3(-8, 0.5f, 8), 2);
			// Keeps its two Iron and adds one Meat, with doDestroyObject off and own set.
			chest.whatToLoot = new[] { chest.whatToLoot[0], new CraftingIngredient { type = ItemType.Meat, count = 1 } };
			chest.doDestroyObject = false;
			chest.own = true;
			Loot("Crate", ItemType.None, new Vector3(-12, 0.5f, 8)).doDestroyObject = false;

			// The meat loot prefab handed to the deer as its meatPrefab.
			GameObject meat = Prefab("MeatLoot", g =>
			{
				Box(g, Vector3.one, true);
				g.AddComponent<LootItem>().whatToLoot = new[] { new CraftingIngredient { type = ItemType.Meat, count = 1 } };
			});
			GameObject deer = Obj("Deer", new Vector3(15, 1, 15));
			deer.tag = "Animal";
			Box(deer, new Vector3(1.5f, 2, 1.5f), false);
			deer.AddComponent<Rigidbody>().isKinematic = true;
			deer.AddComponent<Player>();
			BotController animal = deer.AddComponent<BotController>();
			animal.health = 30;
			animal.meatPrefab = meat;

			// A standalone bed and campfire made with the same helpers as the building prefabs, so
			// they carry the sleep and cook triggers.
			Bed(Obj("Bed", new Vector3(-15, 0.5f, -5)));
			GameObject campfire = Obj("Campfire", new Vector3(-15, 0.5f, 5));
			Box(campfire, Vector3.one, false);
			Fire(campfire);

			GameObject coin = Obj("Coin", new Vector3(3, 0.5f, 3));
			Box(coin, Vector3.one, true);
			coin.AddComponent<Coin>().addMoney = 10;
			HealthPack pack = Obj("HealthPack", new Vector3(-3, 0.5f, -3)).AddComponent<HealthPack>();
			pack.addH = 100;
			// The health pack is handed the player's Player and transform directly.
			pack.player = player.GetComponent<Player>();
			pack.pos = player.transform;

			Bot(prefabs);
			Turret();
			Helicopter();
			// At x 10, the edge of the 20-wide sea centred on x 0.
			Boat boat = Obj("Boat", new Vector3(10, 0.5f, -20)).AddComponent<Boat>();
			boat.gameObject.AddComponent<Rigidbody>().drag = 1;
			Box(boat.gameObject, new Vector3(2, 1, 4), true);
			boat.speed = 10;
			boat.speedRot = 2;

			Obj("Windmill", new Vector3(-20, 3, 20)).AddComponent<rotate>();
			GameObject barrel = Obj("Barrel", new Vector3(-6, 0.5f, -6));
			Box(barrel, Vector3.one, false);
			barrel.AddComponent<Rigidbody>().isKinematic = true;
			barrel.AddComponent<BreakableRigidbody>().force = 10;
			cam.gameObject.AddComponent<CamSwipe>();

			GameObject weather = Obj("Rain");
			Rain rain = weather.AddComponent<Rain>();
			rain.trCamera = cam;
			rain.prnt = Obj("RainDrops").transform;
			rain.prain = Prefab("Drop", g => g.AddComponent<RainP>());
			rain.aus = weather.AddComponent<AudioSource>();
			// Rain starts off; RandomRain gets the particle system on the same object.
			rain.on = false;
			weather.AddComponent<RandomRain>().ps = weather.AddComponent<ParticleSystem>();
			RandomSound birds = Obj("Birds").AddComponent<RandomSound>();
			birds.snd = birds.gameObject.AddComponent<AudioSource>();
			// Two named clips for RandomSound to pick from, on an AudioSource that doesn't play on
			// awake.
			birds.snd.playOnAwake = false;
			birds.sounds = new[] { new AudioClip { name = "bird1" }, new AudioClip { name = "bird2" } };
		}
	}
}
