/*
 * Checks world effects: rain drops spawned around the camera, random rain and bird sounds driven
 * by timers, and small helpers. The helpers bob a coin, turn the windmill, put the loot button
 * back in place, record swipes, show the close button and reset a scrollbar.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class WorldTests
	{
		[Fact]
		public void RainDropsFallAroundTheCameraWhileItRains()
		{
			Play.Game();
			Rain rain = GameObject.Find("Rain").GetComponent<Rain>();
			Transform drops = GameObject.Find("RainDrops").transform;
			Play.Do("wait 1");
			// With rain off, no drops exist.
			Assert.Equal(0, drops.childCount);

			rain.on = true;
			Play.Do("wait 0.3");
			Assert.Equal(1f, rain.aus.volume);
			// After 0.3 seconds of rain, the volume is full and two drops exist. They spawn 3 to
			// 3.8 units high and within 5 of the camera in x, then fall 2 units in 0.5 seconds.
			Assert.Equal(2, drops.childCount);
			Transform drop = drops.GetChild(0);
			Assert.InRange(drop.position.y, 3f, 3.8f);
			Assert.InRange(Mathf.Abs(drop.position.x - rain.trCamera.position.x), 0, 5);
			Assert.Equal(0f, drop.rotation.eulerAngles.x, 2);
			float y = drop.position.y;
			Play.Do("wait 0.5");
			Assert.Equal(y - 2, drop.position.y, 1);

			rain.on = false;
			// Turning rain off fades the sound and clears the drops within 3 seconds.
			Play.Do("wait 3");
			Assert.Equal(0f, rain.aus.volume);
			Assert.Equal(0, drops.childCount);
		}

		[Fact]
		public void RandomRainTogglesTheRainAndRandomSoundPlays()
		{
			// The bird sound does not play in the first 0.5 seconds but does play by 1.1.
			string printed = Play.Printed(() => Play.Game("wait 0.5"));
			Assert.DoesNotContain("Sound: bird", printed);
			Assert.Matches("Sound: bird[12]", Play.Printed(() => Play.Do("wait 0.6")));

			RandomRain random = GameObject.Find("Rain").GetComponent<RandomRain>();
			// After a further 59 seconds the random rain is on, with a timer between 20 and 60.
			// Forcing the timer to 1 ends the rain within 1.1 seconds.
			Play.Do("wait 59");
			Rain rain = random.GetComponent<Rain>();
			Assert.True(random.ps.isPlaying);
			Assert.True(rain.on);
			Assert.InRange(random.timer, 20, 60);
			Play.Do("wait 0.3");
			Assert.Equal(1f, rain.aus.volume);
			Assert.NotEqual(0, GameObject.Find("RainDrops").transform.childCount);
			random.timer = 1;
			Play.Do("wait 1.1");
			Assert.False(random.ps.isPlaying);
			Assert.False(rain.on);
		}

		[Fact]
		public void SmallHelpersBobSpinSwipeResizeAndShowButtons()
		{
			GameController gc = Play.Game();
			Transform coin = GameObject.Find("Coin").transform;
			Play.Do("wait 0.8");
			// The coin's height follows 0.5 + sin(2t) * 0.125, so at t = 0.8 this gives sin(1.6).
			Assert.Equal(0.5f + Mathf.Sin(1.6f) * 0.125f, coin.position.y, 2);

			Quaternion mill = GameObject.Find("Windmill").transform.localRotation;
			Play.Do("wait 0.1");
			Assert.NotEqual(mill.x, GameObject.Find("Windmill").transform.localRotation.x);

			Assert.Equal(400f, gc.btnLoot.transform.position.x, 1);
			gc.btnLoot.transform.position = Vector3.zero;
			// Key U moves the loot button back to x 400.
			Play.Do("key U");
			Assert.Equal(400f, gc.btnLoot.transform.position.x, 1);

			CamSwipe swipe = Object.FindObjectOfType<CamSwipe>();
			// A swipe of (600, 50) is stored in dv. A short one of (50, 20) is ignored and leaves
			// dv unchanged.
			Play.Do("touch 100 100 Began", "touch 700 150 Ended");
			Assert.Equal(new Vector2(600, 50), swipe.dv);
			Play.Do("touch 100 100 Began", "touch 150 120 Ended");
			Assert.Equal(new Vector2(600, 50), swipe.dv);

			GameObject close = GameObject.Find("Canvas").transform.Find("Game/btnClose").gameObject;
			Assert.False(close.activeSelf);
			Play.Do("click Canvas/Game/Inventory SetActive true", "wait 0.1");
			Assert.True(close.activeSelf);
			UnityEngine.UI.Scrollbar bar = Object.FindObjectOfType<UnityEngine.UI.Scrollbar>();
			// After a frame the scrollbar size is back to 0.
			bar.size = 0.5f;
			Play.Do("wait 0.1");
			Assert.Equal(0f, bar.size);
		}
	}
}
