/*
 * Xunit facts for the shooting bot, bot counting and ads, the turret, the helicopter and the boat.
 * Each starts a game with Play.Game, advances it with Play.Do steps, and asserts on positions,
 * health, flags and spawned clones found by name. Some tests disable or edit components by hand,
 * such as the bot's controller and gun, before checking a single shot.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class EnemyTests
	{
		[Fact]
		public void ABotWalksUpSpotsThePlayerAndShoots()
		{
			GameController gc = Play.Game();
			GameObject bot = GameObject.Find("Bot");
			ShootingBotController sb = bot.GetComponent<ShootingBotController>();
			Assert.Equal(1, gc.botNum);
			Assert.Contains(sb.meshObj.material.name, new[] { "camo", "desert" });
			Play.Do("wait 2");
			Assert.InRange(bot.transform.position.z, 31.9f, 32.1f);
			Assert.Equal(0, sb.state);

			Play.Do("move FPSController 0 1 18", "wait 3");
			Assert.InRange(gc.playerData.healthCurrent, 1, 99);
			// A yaw of 170 to 190 turns forward toward -z, which faces a player at z 18 from a bot
			// near z 32.
			Assert.InRange(bot.transform.rotation.eulerAngles.y, 170, 190);

			// With the controller off, OFFSET 0 and 3 rounds loaded, one Fire after AimAt is
			// expected to take exactly 1 health. Precision 1 compares to one decimal place.
			sb.enabled = false;
			Weapon gun = sb.weapons.weapons[sb.weapons.currentWeaponId];
			gun.OFFSET = 0;
			gun.bulletsInMag = 3;
			sb.weapons.AimAt(gc.playerController.transform.position);
			Play.Do("wait 0.5");
			float health = gc.playerData.healthCurrent;
			gun.Fire();
			Play.Do("wait 0.5");
			Assert.Equal(health - 1, gc.playerData.healthCurrent, 1);
		}

		[Fact]
		public void ABotDiesOnceLeavingACoinAndARagdoll()
		{
			GameController gc = Play.Game();
			GameObject bot = GameObject.Find("Bot");
			Material skin = bot.GetComponent<ShootingBotController>().meshObj.material;
			Random.InitState(2); // a death roll that plays the sound (3 in 5 do)
			bot.GetComponent<Player>().health = 0;
			Assert.Contains("Sound: botDeath", Play.Printed(() => Play.Do("wait 0.1")));
			Assert.Null(GameObject.Find("Bot"));
			Assert.Equal(0, gc.botNum);
			Assert.NotNull(GameObject.Find("BotCoin(Clone)"));
			// Assert.Same requires the ragdoll to carry the very material instance the bot wore,
			// not an equal copy.
			Assert.Same(skin, GameObject.Find("RagDoll(Clone)").GetComponent<MaterialChanger>().meshObj.material);
		}

		[Fact]
		public void ABotFarFromThePlayerIsRemovedAndUncounted()
		{
			GameController gc = Play.Game("move FPSController 0 1 -10", "wait 1");
			Assert.Null(GameObject.Find("Bot"));
			Assert.Equal(0, gc.botNum);
		}

		[Fact]
		public void EverySeventhBotCountShowsAnAdAndNoBotsAreMade()
		{
			GameController gc = Play.Game();
			// Six calls show no ad. The seventh is expected to show one, reset botCounter to 0 and
			// make CanMakeBot false.
			for (int i = 0; i < 6; i++) gc.AddBotCounter();
			GBNHZshow ads = GameObject.Find("GBNHZshow").GetComponent<GBNHZshow>();
			Assert.Equal(0, ads.shown);
			gc.AddBotCounter();
			Assert.Equal(1, ads.shown);
			Assert.Equal(0, gc.botCounter);
			Assert.False(gc.CanMakeBot());
		}

		[Fact]
		public void TheTurretFiresAtThePlayerInRangeCoolsDownAndSweeps()
		{
			Play.Game();
			Transform head = GameObject.Find("Turret/Head").transform;
			Quaternion before = head.localRotation;
			Play.Do("wait 0.5");
			// Compares only the quaternion's y component to see that the head turned within 0.5 s.
			Assert.NotEqual(before.y, head.localRotation.y);

			fireturrel turret = GameObject.Find("Turret/Head/Range").GetComponent<fireturrel>();
			Play.Do("move FPSController -30 1 -49");
			Assert.False(turret.canFire);
			Assert.NotNull(GameObject.Find("TurretBullet(Clone)"));
			Play.Do("wait 2");
			Assert.True(turret.canFire);
			Assert.Null(GameObject.Find("TurretBullet(Clone)"));
			// 9950 to 9999 means 1 to 50 below 10000.
			Assert.InRange(GameObject.Find("FPSController").GetComponent<Player>().health, 9950, 9999);
		}

		[Fact]
		public void TheHelicopterFliesToWaypointsAndFiresAtThePlayer()
		{
			Play.Game();
			GameObject heli = GameObject.Find("Helicopter");
			helicmove move = heli.GetComponent<helicmove>();
			Assert.Equal(3, move.WP.Length);
			Vector3 start = heli.transform.position;
			Play.Do("wait 3");
			// currWP is read after the wait, so both distances are measured to the waypoint that
			// is current then.
			Assert.True(Vector3.Distance(move.currWP.transform.position, heli.transform.position) < Vector3.Distance(move.currWP.transform.position, start));

			helicfire fire = heli.GetComponentInChildren<helicfire>();
			Play.Do("move Helicopter 0 10 10", "wait 0.1");
			Assert.False(fire.canFire);
			Assert.NotNull(GameObject.Find("HelicBullet(Clone)"));
			Play.Do("wait 1");
			Assert.True(fire.canFire);
			Assert.InRange(GameObject.Find("FPSController").GetComponent<Player>().health, 9950, 9999);
		}

		[Fact]
		public void TouchingTheBoatBoardsItTheJoystickSteersAndTheButtonGetsOff()
		{
			GameController gc = Play.Game("click Canvas/Game/btnBoat SkipBoat");
			Boat boat = GameObject.Find("Boat").GetComponent<Boat>();
			Assert.False(boat.inBoat);

			Play.Do("move FPSController 10 1 -20", "wait 0.1");
			Assert.True(boat.inBoat);
			Assert.True(gc.playerController.inboat);
			Assert.Equal(Vector3.one, boat.btn.transform.localScale);
			Assert.False(gc.pltr.GetComponent<Rigidbody>().useGravity);

			Play.Do("axis Vertical 0.2", "wait 0.5");
			// Assert.Equal goes through Vector3.Equals, which accepts any position within 1e-5 of
			// (10, 0.5, -20). So a Vertical input of 0.2 is expected not to move the boat at all.
			Assert.Equal(new Vector3(10, 0.5f, -20), boat.transform.position);
			Play.Do("axis Vertical 1", "wait 1", "axis Vertical 0");
			Assert.True(boat.transform.position.z > -19);
			// The player is expected to ride 0.3 above the boat, within 0.2.
			Assert.InRange(Vector3.Distance(boat.transform.position + new Vector3(0, 0.3f, 0), gc.pltr.position), 0, 0.2f);

			Play.Do("click Canvas/Game/btnBoat SkipBoat");
			Assert.False(boat.inBoat);
			Assert.Equal(Vector3.zero, boat.btn.transform.localScale);
			Assert.True(gc.pltr.GetComponent<Rigidbody>().useGravity);
			// Walking to the origin and back to where boarding first happened is expected not to
			// board again. By then the boat has moved past z -19.
			Play.Do("move FPSController 0 1 0", "wait 0.1", "move FPSController 10 1 -20", "wait 0.1");
			Assert.False(boat.inBoat);
		}
	}
}
