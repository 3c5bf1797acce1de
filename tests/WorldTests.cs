// Pickups, pause, resume, retry, home, the sound manager, the minimap and guide arrow, the camera swipe and UI scaling, and their rules.
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
	const string Pause = "PlayerAnimationControl.";

	// The game's own throw: PlayerAnimationControl.OnTriggerEnter reads a root object's parent.
	static void OnlyTheVehicleCheckThrew()
	{
		// With no errors logged at all, this check passes as well.
		Assert.All(EngineHost.Errors, e => Assert.Contains("PlayerAnimationControl.OnTriggerEnter", e));
	}

	[Fact]
	public void MoneyPaysAHundredOnceAndGoesTwoSecondsLater()
	{
		Play.Level(1, "Total_Money", 500);
		EnemyTests.Punch("Citizen_character/girl1", 1);
		GameObject money = Play.Obj("money(Clone)");
		Play.Wait(0.5f);
		// Touching twice pays only once, 500 → 600.
		Assert.True(Play.Touch("enter", "mainPlayer", "money(Clone)"));
		Assert.True(Play.Touch("enter", "mainPlayer", "money(Clone)"));
		Assert.Equal(600, Play.Pref("Total_Money"));
		Play.Wait(1.9f);
		// The money clone still exists 1.9 s after pickup and is gone by 2.1 s, without paying
		// again.
		Assert.True(money != null);
		Play.Wait(0.2f);
		Assert.True(money == null);
		Assert.Equal(600, Play.Pref("Total_Money"));
		OnlyTheVehicleCheckThrew();
	}

	[Fact]
	public void PistolPickupFinishesLevelTwoAndUnlocksThePistol()
	{
		Play.Level(2, "Total_Money", 300);
		// The short wait lets the level settle before the pickup is touched.
		Play.Wait(0.1f);
		Assert.True(Play.Touch("enter", "pistol", "mainPlayer"));
		Assert.True(Play.Obj("pistol_finish").activeSelf);
		Assert.Equal(1, Play.Pref("lvl_finish"));
		Assert.Equal(1, Play.Pref("PISTOL_PURCHASE"));
		// The pickup unlocks the pistol for free, so the money stays at 300, and the pistol object
		// itself is destroyed.
		Assert.Equal(300, Play.Pref("Total_Money"));
		Assert.False(Play.Get<shopmanager>("final_city").weaponlock.enabled);
		Assert.Null(Play.Obj("pistol"));
		OnlyTheVehicleCheckThrew();
	}

	[Fact]
	public void PauseStopsTimeAndTheTrackPlayResumesRetryReloadsAndHomeShowsAnAd()
	{
		Play.Level(1);
		BGSound sound = Play.Sound;
		Canvas pause = Play.Get<PlayerAnimationControl>("mainPlayer").PauseCanvas;
		Transform man = Play.Obj("Citizen_character/male1").transform;
		Assert.True(sound.PlayAreaSound[0].isPlaying);
		Play.Click("mainPlayer", Pause + "PauseBT");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(pause.enabled);
		Assert.False(sound.PlayAreaSound[0].isPlaying);
		Vector3 at = man.position;
		// With time stopped, the citizen stays in place, and after PlayBT it moves more than 0.4
		// in half a second.
		Play.Wait(1);
		Play.AssertNear(at, man.position);

		Play.Click("mainPlayer", Pause + "PlayBT");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(pause.enabled);
		Assert.True(sound.PlayAreaSound[0].isPlaying);
		Play.Wait(0.5f);
		Assert.True(Vector3.Distance(at, man.position) > 0.4f);

		Play.Click("mainPlayer", Pause + "PauseBT");
		Play.Click("mainPlayer", Pause + "RetryBT");
		Assert.Equal("main", EngineHost.LoadedScene);
		// Retry reloads the "main" scene, destroying the old citizen, and restores time.
		Assert.True(man == null);
		Assert.Equal(1f, Time.timeScale);

		Play.Wait(0.1f);
		GoogleMobileAdsDemoScript ads = Play.Ads;
		int shown = ads.Interstitials;
		Play.Click("mainPlayer", Pause + "PauseBT");
		Play.Click("mainPlayer", Pause + "HomeBT");
		Assert.Equal("Splash", EngineHost.LoadedScene);
		// Home loads "Splash", shows one more interstitial, hides the banner and leaves no area
		// track playing.
		Assert.Equal(shown + 1, ads.Interstitials);
		Assert.False(ads.BannerShown);
		Assert.DoesNotContain(sound.PlayAreaSound, s => s.isPlaying);
		Play.NoErrors();
	}

	[Fact]
	public void SwitchesSilencePlaysNotStopsAndTheEngineFollowsTheCar()
	{
		// With gang_Sound 0, the area music still plays, but effects and car engine sounds stay
		// silent, while BikeEnginePlay still plays.
		Play.Level(1, "gang_Sound", 0);
		BGSound s = Play.Sound;
		Assert.True(s.PlayAreaSound[0].isPlaying);
		Assert.True(Play.Touch("enter", "mainPlayer", "AI_Car_1/collider"));
		Play.Click("final_city", "Hero.CarTakeClick");
		Assert.False(s.HighAcc.isPlaying);
		s.ManHitPlay();
		s.SkidOn();
		Assert.False(s.ManHit.Any(a => a.isPlaying) || s.carskidsound.isPlaying);
		s.BikeEnginePlay();
		Assert.True(s.BikeEngineClip.isPlaying);

		// With gang_Music 0, the area tracks, the bike engine and the background track stay
		// silent, while entering a car still starts all four engine sources.
		Play.Level(1, "gang_Music", 0);
		s = Play.Sound;
		Assert.DoesNotContain(s.PlayAreaSound, a => a.isPlaying);
		s.BikeEnginePlay();
		s.StartBKPlay();
		Assert.False(s.BikeEngineClip.isPlaying || s.BackGroundSound.isPlaying);
		Assert.True(Play.Touch("enter", "mainPlayer", "AI_Car_1/collider"));
		Play.Click("final_city", "Hero.CarTakeClick");
		Assert.True(s.HighAcc.isPlaying && s.LowAcc.isPlaying && s.HighDicc.isPlaying && s.LowDicc.isPlaying);
		Play.Get<Rigidbody>("AI_Car_1").velocity = new Vector3(0, 0, 3);
		Play.Wait(0.1f);
		// A car speed of 3 reads as 10, giving a HighAcc pitch of 10/45 and a LowAcc pitch five
		// times that.
		Assert.Equal(10f, s.CurentSpeed);
		Assert.Equal(10f / 45, s.HighAcc.pitch, 4);
		Assert.Equal(10f / 45 * 5, s.LowAcc.pitch, 4);

		// Stops run whatever the switches say.
		Play.Click("final_city", "Hero.HeroTakeClick");
		s.StartCarEngineSound();
		PlayerPrefs.SetInt("gang_Sound", 0);
		s.StopCarEngineSound();
		Assert.False(s.HighAcc.isPlaying || s.LowAcc.isPlaying || s.HighDicc.isPlaying || s.LowDicc.isPlaying);

		// The blend of BGSound.Update's comment: MAXSPEED 270, speed 27.
		PlayerPrefs.SetInt("gang_Sound", 1);
		s.StartCarEngineSound();
		s.MAXSPEED = 270;
		s.CurentSpeed = 27;
		s.IsACCELARATING = true;
		EngineHost.Step();
		// 27 of 270 is 0.1, so HighAcc pitch is 0.1 and LowAcc pitch is 5 × 0.1 = 0.5. While
		// accelerating, all four volumes are 0.5, and on release both Low volumes drop to 0.
		Assert.Equal(0.1f, s.HighAcc.pitch, 4);
		Assert.Equal(0.5f, s.LowAcc.pitch, 4);
		Assert.Equal(0.5f, s.HighAcc.volume, 4);
		Assert.Equal(0.5f, s.HighDicc.volume, 4);
		Assert.Equal(0.5f, s.LowAcc.volume, 4);
		Assert.Equal(0.5f, s.LowDicc.volume, 4);
		s.IsACCELARATING = false;
		EngineHost.Step();
		Assert.Equal(0f, s.LowAcc.volume);
		Assert.Equal(0f, s.LowDicc.volume);

		int[] levels = { 1, 6, 7, 2 };
		// Each level plays exactly one area track: level 1 plays track 0, level 6 track 1, level 7
		// track 3 and level 2 track 2.
		int[] tracks = { 0, 1, 3, 2 };
		for (int i = 0; i < levels.Length; i++)
		{
			Play.Level(levels[i]);
			AudioSource[] area = Play.Sound.PlayAreaSound;
			for (int t = 0; t < area.Length; t++)
				Assert.Equal(t == tracks[i], area[t].isPlaying);
		}
		Play.NoErrors();
	}

	[Fact]
	public void MinimapFollowsThePlayerAndTheArrowPointsAtTheLevelsTarget()
	{
		Play.Level(1);
		Transform map = Play.Obj("MapCamera").transform;
		Transform player = Play.Obj("mainPlayer").transform;
		Vector3 start = player.position;
		Play.Do("joy 0.6 0.8");
		Play.Wait(1);
		Play.Do("joy off");
		EngineHost.Step();
		Assert.True(Vector3.Distance(start, player.position) > 1.5f);
		// The map camera keeps the player's x and z at height 40, and its up axis follows the
		// player's forward.
		Play.AssertNear(new Vector3(player.position.x, 40, player.position.z), map.position);
		Play.AssertNear(player.forward, map.up);

		string[] targets = { "pistol", "male_2_with_bag" };
		int[] levels = { 2, 6 };
		for (int i = 0; i < 2; i++)
		{
			Play.Level(levels[i]);
			// The arrow is checked after the 15.2 s wait and letsGo1. Its flat direction must
			// point at the level's target to within about 2.6 degrees, since the dot product
			// exceeds 0.999.
			Play.Wait(15.2f);
			Play.Click("MapCamera", "gamehandle.letsGo1");
			EngineHost.Step();
			Transform arrow = Play.Obj("mainPlayer/playerarrow").transform;
			Vector3 to = Play.Obj(targets[i]).transform.position - arrow.position;
			to.y = 0;
			Assert.True(arrow.gameObject.activeInHierarchy);
			Assert.True(Vector3.Dot(arrow.forward, to.normalized) > 0.999f);
		}
		Play.NoErrors();
	}

	[Fact]
	public void SwipeTurnsTheCameraOutsideTheCornerAreasOnly()
	{
		Play.Level(1);
		Transform cam = Play.Obj("mainPlayer/player_camera").transform;
		Assert.Equal("ok", Play.Do("touch 30 0"));
		// A 30 swipe turns the camera yaw to 10 degrees.
		Assert.Equal(10f, cam.eulerAngles.y, 2);
		// FireBullet eases the camera back to its resting pose between swipes.
		Play.Wait(3);
		EngineHost.Touch(new Vector2(0, 15), new Vector2(900, 500));
		EngineHost.Step();
		// A swipe from (0, 15) to (900, 500) tilts the pitch to 355, which is 5 degrees up.
		Assert.Equal(355f, cam.eulerAngles.x, 1);

		Play.Wait(3);
		Vector3 rest = cam.forward;
		// Touches starting at (30, 30) lie in a corner area, so the camera keeps its resting
		// direction.
		EngineHost.Touch(new Vector2(30, 30), new Vector2(100, 100));
		EngineHost.Step();
		EngineHost.Touch(new Vector2(30, 30), new Vector2(1000, 100));
		EngineHost.Step();
		Play.AssertNear(rest, cam.forward);
		Play.NoErrors();
	}

	[Fact]
	public void FireButtonScalesByTheSmallerScreenRatio()
	{
		Play.Level(1);
		RectTransform screen = Play.Get<RectTransform>("UI");
		RectTransform button = Play.Get<RectTransform>("UI/fireBT");
		Assert.Equal(110f, button.sizeDelta.x, 3);
		// The cases fit a 1032 by 600 reference. For 2064 by 900, the ratios are 2 and 1.5, and
		// the smaller, 1.5, times 110 gives 165. For 1032 by 1200, the smaller ratio is 1, giving
		// 110. For 516 by 600, it is 0.5, giving 55.
		float[][] cases = { new float[] { 2064, 900, 165 }, new float[] { 1032, 1200, 110 }, new float[] { 516, 600, 55 } };
		foreach (float[] c in cases)
		{
			screen.sizeDelta = new Vector2(c[0], c[1]);
			EngineHost.Step();
			Assert.Equal(c[2], button.sizeDelta.x, 3);
			Assert.Equal(c[2], button.sizeDelta.y, 3);
		}
		Play.NoErrors();
	}
}
