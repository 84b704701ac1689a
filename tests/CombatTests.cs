/*
 * Xunit facts for weapons, hunting, fishing, the shop and police aggression. Each one starts a
 * game with Play.Game from step strings (click with an object path, a method and its arguments,
 * move, axis, wait), goes on with Play.Do, and asserts on weapon, player-data, inventory and scene
 * state between steps. Between steps some tests also write fields directly, such as energyCurrent,
 * fishingChance, bulletsMag or money. W reads the weapon list through GameController.Instance
 * instead of a stored controller.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class CombatTests
	{
		/// <summary>
		/// The tests pair these indices with weapons: 3 the bow, 4 Flint, 5 the grenade and 6 the
		/// fishing pole.
		/// </summary>
		static Weapon W(int i) => GameController.Instance.weaponController.weapons[i];

		[Fact]
		public void EquippingSwitchesToTheItemsWeaponWithItsAmmo()
		{
			GameController gc = Play.Game("click GameController LootTheItem Bow", "click GameController LootTheItem Arrow",
				"click GameController LootTheItem Arrow", "click GameController Equip Bow");
			WeaponController wc = gc.weaponController;
			Assert.Equal(3, wc.currentWeaponId);
			Assert.True(W(3).isActive);
			Assert.False(W(0).isActive);
			Assert.Equal(1, W(3).bulletsInMag);
			Assert.Equal(1, W(3).bulletsMag);
			Assert.True(gc.playerData.WeaponStats.enabled);
			Assert.Equal(ItemType.Bow, gc.playerData.typeofitem);
			Assert.Equal(3, gc.playerData.numberofweapon);
			Assert.Equal(ItemType.Bow, InventoryEquipped.Instance.items[0].type);

			// Equipping Wood is expected to leave the current weapon on the bow's index 3.
			Play.Do("click GameController LootTheItem Wood", "click GameController Equip Wood");
			Assert.Equal(3, wc.currentWeaponId);

			Play.Do("click FPSController ChangeWeaponTo 2");
			// A box of depth 3 centred at z 1 spans local z from -0.5 to 2.5.
			Assert.Equal(3f, ((BoxCollider)wc.meleeTrigger).size.z);
			Assert.Equal(1f, ((BoxCollider)wc.meleeTrigger).center.z);
		}

		[Fact]
		public void AMeleeSwingCostsEnergyAndHurtsAnAnimalInReach()
		{
			GameController gc = Play.Game("click GameController LootTheItem Knife", "click GameController Equip Knife",
				"move FPSController 15 1 13", "axis \"Mouse X\" 90", "wait 0.02", "axis \"Mouse X\" 0", "wait 0.1",
				"click FPSController SetFire true", "wait 0.1", "click FPSController SetFire false");
			BotController deer = GameObject.Find("Deer").GetComponent<BotController>();
			Assert.Equal(30, deer.health);

			// This repeats the turn after a 1.1 s wait and then swings. Between the two reads the
			// deer is expected to lose 20 health (30 to 10).
			Play.Do("wait 1.1", "axis \"Mouse X\" 90", "wait 0.02", "axis \"Mouse X\" 0",
				"click FPSController SetFire true", "wait 0.1", "click FPSController SetFire false");
			Assert.Equal(10, deer.health);
			Assert.Equal(90, gc.playerData.energyCurrent);

			gc.playerData.energyCurrent = 4;
			Play.Do("wait 1.1", "click FPSController SetFire true", "wait 0.1", "click FPSController SetFire false");
			Assert.Equal(10, deer.health);
			Assert.Equal(4, gc.playerData.energyCurrent);

			// No extra wait comes first, since the rejected swing's 1.1 s wait and 0.1 s hold
			// precede this one. The deer at 10 health is expected gone 0.2 s later.
			gc.playerData.energyCurrent = 50;
			Play.Do("click FPSController SetFire true", "wait 0.1", "click FPSController SetFire false", "wait 0.2");
			Assert.Null(GameObject.Find("Deer"));
		}

		[Fact]
		public void AnAnimalKilledLeavesMeatToLoot()
		{
			Play.Game("click GameController LootTheItem Axe", "click GameController Equip Axe", "move FPSController 15 1 13", "wait 0.1",
				"click FPSController SetFire true", "wait 0.1", "click FPSController SetFire false", "wait 0.2");
			Assert.Null(GameObject.Find("Deer"));
			Assert.NotNull(GameObject.Find("MeatLoot(Clone)"));

			// Loots with no item name, 2 units further along z than the kill spot (13 to 15).
			Play.Do("move FPSController 15 1 15", "wait 0.1", "click GameController LootTheItem");
			Assert.Equal(1, Play.Held(ItemType.Meat));
		}

		[Fact]
		public void GunShotsHurtABotRaiseAggressionAndReloadFromTheBackpack()
		{
			GameController gc = Play.Game("click GameController LootTheItem Flint", "click GameController LootTheItem Oil", "click GameController LootTheItem Oil",
				"click GameController Equip Flint");
			// The two Oil loots are expected to show as 3 loaded and 1 in bulletsMag.
			Assert.Equal(3, W(4).bulletsInMag);
			Assert.Equal(1, W(4).bulletsMag);

			Play.Do("move FPSController 0 1 20", "wait 0.1", "click FPSController SetFire true", "wait 1.2", "click FPSController SetFire false");
			Assert.InRange(GameObject.Find("Bot").GetComponent<Player>().health, 1, 99);
			Assert.InRange(gc.agression, 1, 3);

			// One second later the magazine is expected back at 3 and bulletsMag down to 0, with
			// one Oil left in the hot panel.
			Play.Do("wait 1");
			Assert.Equal(3, W(4).bulletsInMag);
			Assert.Equal(0, W(4).bulletsMag);
			Assert.Equal(1, InventoryHotPanel.Instance.itemsDictionary[ItemType.Oil].count);

			// Four seconds of held fire are expected to spend all 3 rounds and block firing,
			// without loading the held Oil.
			Play.Do("click FPSController SetFire true", "wait 4", "click FPSController SetFire false");
			Assert.Equal(0, W(4).bulletsInMag);
			Assert.False(W(4).canFire);
			Assert.Equal(1, Play.Held(ItemType.Oil));

			// bulletsMag is set to 1 by hand before WeaponFix is clicked on the weapon object
			// under the arm. After it, 3 loaded and 1 in bulletsMag are expected.
			W(4).bulletsMag = 1;
			Play.Do("click FPSController/FirstPersonCharacter/Arm/w4 WeaponFix");
			Assert.Equal(3, W(4).bulletsInMag);
			Assert.Equal(1, W(4).bulletsMag);
		}

		[Fact]
		public void AFlareShotLightsWhereItHits()
		{
			GameController gc = Play.Game("click GameController LootTheItem Flint", "click GameController LootTheItem Oil",
				"click GameController Equip Flint", "move FPSController -30 1 -40", "wait 0.1",
				"click FPSController SetFire true", "wait 0.05");
			GameObject fire = gc.weaponController.fireFlare;
			Assert.True(fire.activeSelf);
			// From the player's z of -40, this puts the flare 8.5 to 9 units along +z.
			Assert.InRange(fire.transform.position.z, -31.5f, -31f);
			Play.Do("click FPSController SetFire false", "wait 0.5");
			Assert.False(fire.activeSelf);
		}

		[Fact]
		public void ABowNocksPullsAndShootsAnArrowThatSticksThenGoes()
		{
			Play.Game("click GameController LootTheItem Bow", "click GameController LootTheItem Arrow", "click GameController LootTheItem Arrow",
				"click GameController Equip Bow",
				"move FPSController 5 1 15", "axis \"Mouse X\" 45", "wait 0.02", "axis \"Mouse X\" 0", "click FPSController SetFire true", "wait 0.1");
			// 0.1 s into the press an arrow is nocked but not pulled, and 1.1 s later it is
			// pulled. So the pull completes between 0.1 and 1.2 s of holding.
			Assert.NotNull(W(3).arrow);
			Assert.False(W(3).bowIsPulled);
			Play.Do("wait 1.1");
			Assert.True(W(3).bowIsPulled);

			Play.Do("click FPSController SetFire false", "wait 1");
			BotController deer = GameObject.Find("Deer").GetComponent<BotController>();
			Assert.InRange(deer.health, 11, 20);
			Arrow arrow = GameObject.Find("Deer/Arrow").GetComponent<Arrow>();
			Assert.True(arrow.hasHit);

			Play.Do("wait 10");
			Assert.Null(GameObject.Find("Deer/Arrow"));
			Assert.Equal(1, W(3).bulletsInMag);
			Assert.Equal(1, Play.Held(ItemType.Arrow));
		}

		[Fact]
		public void AGrenadeExplodesAfterItsDelayAndHurtsByDistance()
		{
			Play.Game("move FPSController 15 1 11", "click FPSController ChangeWeaponTo 5", "click FPSController SetFire true", "click FPSController SetFire false");
			GameObject grenade = GameObject.Find("Grenade(Clone)");
			Assert.Equal("PlayerBullet", grenade.tag);
			// The position is sampled at 2.9 s and the blast is expected by 3.2 s, so the distance
			// below is measured from where the grenade was just before it exploded.
			Play.Do("wait 2.9");
			Vector3 at = grenade.transform.position;
			Play.Do("wait 0.3");
			Assert.Null(GameObject.Find("Grenade(Clone)"));
			Assert.NotNull(GameObject.Find("Explosion(Clone)"));
			GameObject deer = GameObject.Find("Deer");
			// Damage falls by 10 per unit down to nothing at 5 units from a 10000 start. At 3.5
			// units the deer loses (int)(1.5 * 10) = 15, leaving 9985.
			Assert.Equal(10000 - (int)((5f - Vector3.Distance(at, deer.transform.position)) * 10), deer.GetComponent<Player>().health);
			Assert.True(Vector3.Distance(at, GameObject.Find("FPSController").transform.position) > 5);
		}

		[Fact]
		public void APlayersGrenadeFreesATankAndDownsAHelicopter()
		{
			Play.Game("move FPSController -30 1 -33", "click FPSController ChangeWeaponTo 5", "click FPSController SetFire true",
				"click FPSController SetFire false", "wait 0.5");
			Transform head = GameObject.Find("Turret/Head").transform;
			// The head's rotation, sampled 0.5 s after the throw, is expected unchanged 0.5 s
			// later.
			Quaternion aim = head.localRotation;
			Play.Do("wait 0.5");
			Assert.Equal(aim, head.localRotation);
			Assert.False(GameObject.Find("Turret/Head/Range").GetComponent<fireturrel>().canFire);

			GameObject heli = GameObject.Find("Helicopter");
			Vector3 ahead = heli.transform.position + heli.transform.forward * 2;
			// FormattableString.Invariant keeps a dot as the decimal separator in any culture, so
			// the move step gets 12.5 and not 12,5. The target point is 2 units along the
			// helicopter's forward.
			Play.Do(System.FormattableString.Invariant($"move FPSController {ahead.x} 1 {ahead.z}"), "axis \"Mouse Y\" 40", "wait 0.02", "axis \"Mouse Y\" 0",
				"click FPSController SetFire true", "click FPSController SetFire false", "wait 3");
			Assert.True(heli.GetComponent<Rigidbody>().useGravity);
			Assert.False(heli.GetComponent<helicmove>().enabled);
			Assert.False(heli.GetComponentInChildren<helicfire>().enabled);
			Assert.NotNull(heli.transform.Find("Fx_fire(Clone)"));
		}

		[Fact]
		public void FishingCatchesAFishAfterTheBiteOrFailsOrIsCancelledByMoving()
		{
			Play.Game("click GameController LootTheItem FishingPole", "click GameController Equip FishingPole", "move FPSController 20 1 -20");
			// The tests set fishingChance to 0 where they expect a catch and to 1 where they
			// expect the failure text.
			W(6).fishingChance = 0;
			Play.Do("click FPSController SetFire true", "click FPSController SetFire false", "wait 7");
			Assert.Equal(1, Play.Held(ItemType.Fish));
			Assert.True(W(6).canFire);

			W(6).fishingChance = 1;
			Play.Do("click FPSController SetFire true", "click FPSController SetFire false", "wait 7");
			Assert.Equal(1, Play.Held(ItemType.Fish));
			Assert.True(W(6).canFire);
			Assert.EndsWith("失败...", GameController.Instance.lootJournal.GetComponent<Text>().text);

			W(6).fishingChance = 0;
			// Pushing Vertical for 0.1 s, 2 s into the cast, is expected to cancel it: no second
			// fish, and the pole is no longer pulled.
			Play.Do("click FPSController SetFire true", "click FPSController SetFire false", "wait 2", "axis Vertical 1", "wait 0.1", "axis Vertical 0", "wait 6");
			Assert.Equal(1, Play.Held(ItemType.Fish));
			Assert.False(W(6).bowIsPulled);
		}

		[Fact]
		public void TheShopSellsMagazinesForMoneyAndKeepsThem()
		{
			GameController gc = Play.Game("click Canvas/Game/Mag SetActive true", "click Canvas/Game/Mag Open");
			Shop shop = Object.FindObjectOfType<Shop>();
			Assert.Equal("信号枪", shop.btnTxt[4].text);
			Assert.Equal(Color.white, shop.btnTxt[4].color);
			shop.money = 50;
			Play.Do("click Canvas/Game/Mag Buy 0");
			Assert.Equal(0, shop.mags[0]);
			shop.money = 300;

			// Two Buy 4 clicks starting from 300 are expected to end at 0 money with mags[4] at 1.
			// The prefs key for index 4 is w5.
			Play.Do("click Canvas/Game/Mag Buy 4", "click Canvas/Game/Mag Buy 4", "click Canvas/Game/Mag SaveShopPrefs", "wait 0.3");
			Assert.Equal(0, gc.playerController.money);
			Assert.Equal(1, shop.mags[4]);
			Assert.Equal(3, W(4).bulletsInMag);
			Assert.Equal(1, PlayerPrefs.GetInt("w5"));
			Assert.Equal("3/3", gc.playerController.wtxt[4].text);

			shop.mags[4] = 0;
			Play.Do("click Canvas/Game/Mag GetShopPrefs");
			Assert.Equal(1, shop.mags[4]);
		}

		[Fact]
		public void AggressionRaisesThePoliceStatusAndHidingLetsItFall()
		{
			GameController gc = Play.Game("move FPSController 0 1 18", "wait 1");
			Assert.Equal(1, gc.aggroCount);
			gc.agression = 25;
			Play.Do("wait 0.02");
			// Status is expected at 1 after one 0.02 s step and at 3 after 0.1 s more, so it
			// climbs over several steps.
			Assert.Equal(1, gc.status);
			Play.Do("wait 0.1");
			Assert.Equal(3, gc.status);
			Assert.False(gc.hide);

			GameObject.Find("Bot").GetComponent<Player>().health = 0;
			Play.Do("wait 0.1");
			Assert.Equal(0, gc.aggroCount);
			Assert.True(gc.hide);

			// After 15 s hidden, status and agression are expected at 0. hide clears one 0.02 s
			// step later, with time2hide back at 10.
			Play.Do("wait 15");
			Assert.Equal(0, gc.status);
			Assert.Equal(0, gc.agression);
			Play.Do("wait 0.02");
			Assert.False(gc.hide);
			Assert.Equal(10f, gc.time2hide);
		}
	}
}
