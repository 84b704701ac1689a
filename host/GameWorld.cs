using System.Collections.Generic;
using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>The game scene's player weapons, building prefabs and world objects.</summary>
	static class GameWorld
	{
		static Weapon Weapon(Transform arm, string name, ItemType item, WeaponType type, int damage)
		{
			GameObject g = Obj("w" + arm.childCount, new Vector3(0.3f, -0.2f, 0.5f), arm);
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
			bow.arrowPrefab = Prefab("ArrowPrefab", g =>
			{
				GameObject a = Obj("Arrow", g.transform);
				a.AddComponent<Arrow>();
				Box(a, new Vector3(0.1f, 0.1f, 0.6f), false).enabled = false;
				a.AddComponent<Rigidbody>().isKinematic = true;
				ConstantForce f = a.AddComponent<ConstantForce>();
				f.relativeForce = new Vector3(0, 0, 30);
				f.enabled = false;
			});
			Weapon flare = Weapon(arm, "信号枪", ItemType.Flint, WeaponType.Gun, 10);
			flare.bulletsMagSize = 3;
			flare.shootDelay = 0.5f;
			Weapon grenade = Weapon(arm, "手榴弹", ItemType.None, WeaponType.Grenade, 0);
			grenade.weaponGranade_force = 300;
			grenade.weaponGranade_forceH = 100;
			grenade.bulletPrefab = Prefab("Grenade", g =>
			{
				WGranade w = g.AddComponent<WGranade>();
				w.delay = 3;
				w.energy = 10;
				w.postEffect = Prefab("Explosion", e => { });
				w.explSnd = Prefab("ExplosionSound", e => e.AddComponent<AudioSource>());
				g.AddComponent<Rigidbody>();
				Box(g, new Vector3(0.3f, 0.3f, 0.3f), false);
			});
			Weapon rod = Weapon(arm, "鱼竿", ItemType.FishingPole, WeaponType.FishingRod, 0);
			rod.fishTime = 5;
			GameObject tip = Obj("Tip", new Vector3(0, 0, 3), rod.transform);
			rod.fishing = tip.AddComponent<Fishing>();
			rod.fishing.tipCollider = Box(tip, new Vector3(0.2f, 0.2f, 0.2f), true);
			rod.fishing.tipCollider.enabled = false;
			Weapon club = Weapon(arm, "石斧", ItemType.Club, WeaponType.Melee, 15);
			club.attackDistance = 2;
			return new[] { fists, knife, axe, bow, flare, grenade, rod, club };
		}

		/// <summary>The prefab a building item places: a plain box (a bed can be slept in).</summary>
		public static GameObject Building(ItemType type, Dictionary<ItemType, GameObject> prefabs)
		{
			if (type != ItemType.Campfire && !type.ToString().StartsWith("B")) return null;
			return prefabs[type] = Prefab(type.ToString(), g =>
			{
				Box(g, new Vector3(2, 1, 2), false);
				if (type == ItemType.BBed) Bed(g);
			});
		}

		static void Bed(GameObject g)
		{
			g.AddComponent<Sleeping>();
			Box(Obj("SleepArea", g.transform), new Vector3(4, 2, 4), true);
		}

		static LootItem Loot(string name, ItemType type, Vector3 position, int count = 1)
		{
			GameObject g = Obj(name, position);
			Box(g, Vector3.one, true);
			LootItem loot = g.AddComponent<LootItem>();
			loot.whatToLoot = new[] { new CraftingIngredient { type = type, count = count } };
			return loot;
		}

		public static void Build(GameObject player, Transform cam, Dictionary<ItemType, GameObject> prefabs)
		{
			Box(Obj("Ground", new Vector3(0, -0.5f, 0)), new Vector3(200, 1, 200), false);
			Loot("Wood", ItemType.Wood, new Vector3(4, 0.5f, 0));
			Loot("Stone", ItemType.Stone, new Vector3(-4, 0.5f, 0));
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
			chest.whatToLoot = new[] { chest.whatToLoot[0], new CraftingIngredient { type = ItemType.Meat, count = 1 } };
			chest.doDestroyObject = false;
			chest.own = true;

			GameObject meat = Prefab("MeatLoot", g =>
			{
				Box(g, Vector3.one, true);
				g.AddComponent<LootItem>().whatToLoot = new[] { new CraftingIngredient { type = ItemType.Meat, count = 1 } };
			});
			GameObject deer = Obj("Deer", new Vector3(15, 0.5f, 15));
			deer.tag = "Animal";
			Box(deer, Vector3.one, false);
			deer.AddComponent<Rigidbody>().isKinematic = true;
			BotController animal = deer.AddComponent<BotController>();
			animal.health = 30;
			animal.meatPrefab = meat;

			Bed(Obj("Bed", new Vector3(-15, 0.5f, -5)));
			Box(Obj("Campfire", new Vector3(-15, 0.5f, 5)), Vector3.one, false);

			GameObject coin = Obj("Coin", new Vector3(3, 0.5f, 3));
			Box(coin, Vector3.one, true);
			coin.AddComponent<Coin>().addMoney = 10;
			HealthPack pack = Obj("HealthPack", new Vector3(-3, 0.5f, -3)).AddComponent<HealthPack>();
			pack.addH = 100;
			pack.player = player.GetComponent<Player>();
			pack.pos = player.transform;

			GameObject weather = Obj("Rain");
			Rain rain = weather.AddComponent<Rain>();
			rain.trCamera = cam;
			rain.prnt = Obj("RainDrops").transform;
			rain.prain = Prefab("Drop", g => g.AddComponent<RainP>());
			rain.aus = weather.AddComponent<AudioSource>();
			rain.on = false;
			weather.AddComponent<RandomRain>().ps = weather.AddComponent<ParticleSystem>();
			RandomSound birds = Obj("Birds").AddComponent<RandomSound>();
			birds.snd = birds.gameObject.AddComponent<AudioSource>();
			birds.sounds = new[] { new AudioClip { name = "bird1" }, new AudioClip { name = "bird2" } };
		}
	}
}
