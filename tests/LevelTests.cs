// Level start and briefing, level goals, completion, next/replay/home, and free coins, rate us, more games.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Bone path from mainPlayer down to the right foot; a kick is simulated as this foot's trigger
	/// entering a citizen, not as the whole body touching it.
	/// </summary>
	const string Foot = "mainPlayer/Bind_Hips/Bind_RightUpLeg/Bind_RightLeg/Bind_RightFoot";

	/// <summary>
	/// Looks up gamehandle on MapCamera on every read, so after a scene reload it returns the new
	/// scene's component instead of one from the destroyed scene.
	/// </summary>
	static gamehandle Handle
	{
		get { return Play.Get<gamehandle>("MapCamera"); }
	}

	[Fact]
	public void LevelFiveStartsAtItsPointWithItsObjectsThenBriefs()
	{
		Play.Do("joy off");
		// Localize_Language 3 is the value a first run stores (see MenuTests), and with it the
		// briefing text must match the en-GB file.
		Play.Level(5, "Localize_Language", 3);
		Transform player = Play.Obj("mainPlayer").transform;
		// Spawn point must match within 0.01 units (AssertNear), and the heading must be 45
		// degrees to two decimal places.
		Play.AssertNear(new Vector3(-560.93f, -12.8f, 204.68f), player.position);
		Assert.Equal(45f, player.eulerAngles.y, 2);
		Assert.True(Play.Obj("GF").activeSelf);
		Assert.True(Play.Obj("check_point1").activeSelf);
		// Obj also finds inactive objects, so props that belong to other levels can be checked as
		// present but switched off.
		Assert.False(Play.Obj("male_2_with_bag").activeSelf);
		Assert.False(Play.Obj("police_walk").activeSelf);
		Assert.False(Play.Obj("pistol").activeSelf);

		gamehandle gh = Handle;
		// The briefing must still be hidden at 14.5 s and shown by 15.2 s after the load, so it
		// opens somewhere in that 0.7 s window.
		Play.Wait(14.5f);
		Assert.False(gh.missioncanvas.enabled);
		Play.Wait(0.7f);
		Assert.True(gh.missioncanvas.enabled);
		// Briefing texts are indexed from zero, so level 5 uses slot 4 and level 15 uses slot 14.
		Assert.True(gh.MisionLevelImage[4].enabled);
		Assert.Equal(Lang("mision5"), gh.MisionLevelImage[4].text);
		// The briefing pauses the game with timeScale 0, and letsGo1 has to bring it back to 1.
		Assert.Equal(0f, Time.timeScale);

		Play.Click("MapCamera", "gamehandle.letsGo1");
		Hero hero = Play.Get<Hero>("final_city");
		Assert.False(gh.missioncanvas.enabled);
		Assert.False(gh.MisionLevelImage[4].enabled);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(hero.kickBT.enabled);
		Assert.True(hero.joystick.activeSelf);
		Assert.Equal(2f, Play.Get<Controller3DExample>("mainPlayer").movementSpeed);
		// Level 5 gets no guide arrow, unlike level 6 in
		// GuideArrowShowsAfterTheBriefingOnLevelsThatNeedIt.
		Assert.False(gh.playerarrow.activeSelf);

		// MissionBT shows the mission text again in lvlmissionBT, and that text must hide itself
		// within 6.2 s.
		Play.Click("MapCamera", "gamehandle.MissionBT");
		Assert.True(gh.lvlmissionBT[4].enabled);
		Assert.Equal(Lang("mision5"), gh.lvlmissionBT[4].text);
		Play.Wait(6.2f);
		Assert.False(gh.lvlmissionBT[4].enabled);
		Play.NoErrors();
	}

	/// <summary>
	/// Expected texts are read from the en-GB language file rather than written into the tests, so
	/// editing a translation does not break them.
	/// </summary>
	static string Lang(string key)
	{
		return Play.Lang("en-GB", key);
	}

	[Fact]
	public void KickingThreeCitizensFinishesLevelOne()
	{
		Play.Do("joy off");
		// Starts with 500 coins; after Next the stored total is 1500, so finishing level 1 pays
		// 1000.
		Play.Level(1, "Total_Money", 500);
		gamehandle gh = Handle;
		foreach (string citizen in new string[] { "girl1", "male1", "woman1" })
		{
			// Checked before every kick, so the finish marker must not exist until all three
			// citizens are down.
			Assert.Null(Play.Obj("lvlfinishparticle"));
			Play.Click("mainPlayer", "PlayerAnimationControl.KickBT");
			// A kick is KickBT followed by the foot trigger entering the citizen; the one-second
			// wait lets that citizen react before the next kick.
			Assert.True(Play.Touch("enter", Foot, "Citizen_character/" + citizen));
			Play.Wait(1);
		}
		// After the third kick time slows to 0.2, and the finish marker stands at a fixed point.
		Assert.Equal(0.2f, Time.timeScale);
		GameObject marker = Play.Obj("lvlfinishparticle");
		Assert.NotNull(marker);
		Play.AssertNear(new Vector3(-455.59f, -12.7f, 260.52f), marker.transform.position);

		int ads = Play.Ads.Interstitials;
		// Touching the marker stores unlockLevel 2 at once; the completion panel and exactly one
		// interstitial come within 10 s, with time frozen.
		Assert.True(Play.Touch("enter", "mainPlayer", "lvlfinishparticle"));
		Assert.Equal(2, Play.Pref("unlockLevel"));
		Play.Wait(10);
		Assert.True(gh.levelCmpltcanvas.enabled);
		Assert.Equal(ads + 1, Play.Ads.Interstitials);
		Assert.Equal(0f, Time.timeScale);

		Play.Click("MapCamera", "gamehandle.NextLevelClick");
		// The short wait lets main reload; Handle is read again below because the old gamehandle
		// died with the old scene.
		Play.Wait(0.1f);
		Assert.Equal(1500, Play.Pref("Total_Money"));
		Assert.Equal(2, Play.Pref("GRAND_LEVEL"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Handle.levelCmpltcanvas.enabled);
		Assert.True(Play.Obj("pistol").activeSelf);

		// Level 14 completes as soon as its kills are in: one panel, one ad.
		Play.Level(14);
		// The ad count is read again because the earlier ads were counted on level 1.
		ads = Play.Ads.Interstitials;
		EnemyTests.Punch("Male_Character/mafia_1", 3);
		// A single frame after the punches is enough for unlockLevel to reach 15.
		EngineHost.Step();
		Assert.Equal(15, Play.Pref("unlockLevel"));
		Play.Wait(10);
		Assert.True(Handle.levelCmpltcanvas.enabled);
		Assert.Equal(ads + 1, Play.Ads.Interstitials);
		Play.NoErrors();
	}

	[Fact]
	public void LevelEndButtonsAndUnlockRules()
	{
		// Finishing a level behind the furthest reached one unlocks nothing more.
		Play.Level(5, "unlockLevel", 8);
		// Touching check_point1 ends level 5, but unlockLevel stays at 8 because 5 + 1 is below
		// the furthest level already reached.
		Assert.True(Play.Touch("enter", "mainPlayer", "check_point1"));
		Assert.Equal(8, Play.Pref("unlockLevel"));

		// The completion panel froze time; Replay reloads main running.
		Play.Wait(3.2f);
		Assert.True(Handle.levelCmpltcanvas.enabled);
		Assert.Equal(0f, Time.timeScale);
		// Kept so the test can show that Replay destroyed the old scene; Unity's == reports a
		// destroyed object as null.
		GameObject oldPlayer = Play.Obj("mainPlayer");
		Play.Click("MapCamera", "gamehandle.ReplayBT");
		Play.Wait(0.1f);
		Assert.Equal("main", EngineHost.LoadedScene);
		Assert.True(oldPlayer == null);
		Assert.Equal(1f, Time.timeScale);

		// Home goes to the menu with an interstitial and no banner.
		int ads = Play.Ads.Interstitials;
		Play.Click("MapCamera", "gamehandle.HomeBT");
		// Home loads Splash within the same click, with no wait.
		Assert.Equal("Splash", EngineHost.LoadedScene);
		Assert.Equal(ads + 1, Play.Ads.Interstitials);
		Assert.False(Play.Ads.BannerShown);

		// Next after the last level stores 16 and reloads main; there it stops.
		Play.Level(15);
		gamehandle last = Handle;
		// On level 15 Next stores 16 and destroys the scene during the click, so last is already
		// null before any wait.
		Play.Click("MapCamera", "gamehandle.NextLevelClick");
		Assert.Equal(16, Play.Pref("GRAND_LEVEL"));
		Assert.True(last == null);
		Play.Wait(0.1f);
		last = Handle;
		// Clicking Next again on the reloaded main keeps 16, and this time the scene is not torn
		// down.
		Play.Click("MapCamera", "gamehandle.NextLevelClick");
		Assert.Equal(16, Play.Pref("GRAND_LEVEL"));
		Assert.True(last != null);
		Play.NoErrors();
	}

	[Fact]
	public void GuideArrowShowsAfterTheBriefingOnLevelsThatNeedIt()
	{
		Play.Level(6);
		gamehandle gh = Handle;
		Assert.True(Play.Obj("male_2_with_bag").activeSelf);
		Play.Wait(15.2f);
		Assert.False(gh.playerarrow.activeSelf);
		Assert.True(gh.MisionLevelImage[5].enabled);
		Play.Click("MapCamera", "gamehandle.letsGo1");
		// On level 6, closing the briefing switches the guide arrow on.
		Assert.True(gh.playerarrow.activeSelf);
		Assert.False(gh.MisionLevelImage[5].enabled);
		Play.NoErrors();
	}

	[Fact]
	public void LevelFifteenEndsByItselfAHundredSecondsIn()
	{
		Play.Level(15);
		Play.Wait(15.2f);
		Assert.True(Handle.MisionLevelImage[14].enabled);
		Assert.Equal(Lang("mision15"), Handle.MisionLevelImage[14].text);
		Play.Click("MapCamera", "gamehandle.letsGo1");
		// Counting the 15.2 s wait, unlockLevel is still 15 about 98 s after the load and 16 about
		// 101 s after it, so the level ends on its own in that window.
		Play.Wait(83);
		Assert.Equal(15, Play.Pref("unlockLevel"));
		Play.Wait(3);
		Assert.Equal(16, Play.Pref("unlockLevel"));
		Play.Wait(3.2f);
		Assert.True(Handle.levelCmpltcanvas.enabled);
		Play.NoErrors();
	}

	[Fact]
	public void FreeCoinsComeOnlyWithAnAnswerAndTheButtonRestsThreeSeconds()
	{
		Play.Level(1, "Total_Money", 500);
		gamehandle gh = Handle;
		int ads = Play.Ads.Interstitials;
		// A 503 reply from the local proxy: the button is disabled by the click, and no coins and
		// no ad follow.
		Play.Serve("503 Service Unavailable");
		Play.Click("MapCamera", "gamehandle.FreeCoinsBT");
		Assert.False(gh.FreeBT.interactable);
		Play.Answered(() => false);
		Assert.Equal(500, Play.Pref("Total_Money"));
		Assert.Equal(ads, Play.Ads.Interstitials);
		// The button stays disabled after the failed answer and is enabled again by the
		// three-second mark.
		Assert.False(gh.FreeBT.interactable);
		Play.Wait(3);
		Assert.True(gh.FreeBT.interactable);

		Play.Serve("200 OK");
		Play.Click("MapCamera", "gamehandle.FreeCoinsBT");
		// With 200 OK the test polls until the money changes: it grows by 100 (500 to 600) and one
		// interstitial is shown.
		Play.Answered(() => Play.Pref("Total_Money") != 500);
		Assert.Equal(600, Play.Pref("Total_Money"));
		Assert.Equal(ads + 1, Play.Ads.Interstitials);

		// Rate us and more games are checked here only to raise no engine errors.
		Play.Click("MapCamera", "gamehandle.rateusBT");
		Play.Click("MapCamera", "gamehandle.MoreGamesBT");
		Play.NoErrors();
	}
}
