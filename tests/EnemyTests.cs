// Enemy shooters and chasers, enemy and citizen deaths with rewards, blood clean-up, walkers, and their rules.
using UnityEngine;
using Xunit;

public class EnemyTests
{
	/// <summary>
	/// The player's right-hand bone; contacts in these tests start from its collider.
	/// </summary>
	const string Hand = "mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm/Bind_RightHand";

	internal static bool Faces(Transform t, Vector3 point)
	{
		Vector3 to = point - t.position;
		to.y = 0;
		// The height difference is dropped, so only the horizontal heading counts; a dot above
		// 0.999 means within about 2.6 degrees. When the point is straight above or below, the
		// flattened vector normalizes to zero, the dot is 0 and the check fails.
		return Vector3.Dot(t.forward, to.normalized) > 0.999f;
	}

	// A punch press arms the hands for a second: several contacts can land.
	internal static void Punch(string target, int times)
	{
		Play.Click("mainPlayer", "PlayerAnimationControl.PunchBT");
		Hit(target, times);
	}

	static void Hit(string target, int times = 1)
	{
		for (int i = 0; i < times; i++)
			Assert.True(Play.Touch("enter", Hand, target));
	}

	static bool Stay(string trigger)
	{
		// The shooting and chasing checks below follow a stay contact from the player on an
		// enemy's trigger, so each wait is followed by one of these.
		return Play.Touch("stay", "mainPlayer", trigger);
	}

	[Fact]
	public void ShooterTurnsToThePlayerFiresEveryFiveSecondsAndWalksOnWhenHeLeaves()
	{
		Play.Level(1);
		const string trigger = "Male_Character/mafia_1/firing_trigger";
		GameObject mafia = Play.Obj("Male_Character/mafia_1");
		Assert.True(Stay(trigger));
		Assert.True(Faces(mafia.transform, Play.Obj("mainPlayer").transform.position));
		Assert.False(mafia.GetComponent<WanderMale>().enabled);
		// The first stay contact fires at once: one bullet clone, and the rifle sound plays.
		Assert.Equal(1, Play.Clones("enemy_bullet(Clone)").Length);
		Assert.True(Play.Sound.AK47Sound.isPlaying);
		Vector3 at = mafia.transform.position;
		// At 4.9 s there is still one bullet; at 5.1 s there are two, so the next shot falls
		// inside that 0.2 s gap.
		Play.Wait(4.9f);
		Stay(trigger);
		Assert.Equal(1, Play.Clones("enemy_bullet(Clone)").Length);
		Play.Wait(0.2f);
		Stay(trigger);
		Assert.Equal(2, Play.Clones("enemy_bullet(Clone)").Length);
		// While he fires, the shooter stays where he stood when the player came in.
		Play.AssertNear(at, mafia.transform.position);

		// Leaving the trigger turns wandering back on and hides the gun; a second of walking then
		// moves him more than 0.9 units.
		Assert.True(Play.Touch("exit", "mainPlayer", trigger));
		Assert.True(mafia.GetComponent<WanderMale>().enabled);
		Assert.False(Play.Get<firingShootTrigger>(trigger).gun.activeSelf);
		Play.Wait(1);
		Assert.True(Vector3.Distance(at, mafia.transform.position) > 0.9f);
		Play.NoErrors();
	}

	[Fact]
	public void PoliceAndLookoutTurnToThePlayerAndTheChaserPunchesOnceEveryThreeSeconds()
	{
		Play.Level(7);
		Play.Wait(0.1f);
		GameObject police = Play.Obj("police_walk");
		Assert.True(Stay("police_walk/firing_trigger"));
		Assert.True(Faces(police.transform, Play.Obj("mainPlayer").transform.position));
		Assert.False(police.GetComponent<WanderMale>().enabled);
		Assert.True(Play.Sound.AK47Sound.isPlaying);
		Play.Wait(1);
		Stay("police_walk/firing_trigger");
		// One second into the police's fire there is still a single bullet.
		Assert.Equal(1, Play.Clones("enemy_bullet(Clone)").Length);
		Play.Touch("exit", "mainPlayer", "police_walk/firing_trigger");
		Assert.True(police.GetComponent<WanderMale>().enabled);

		Play.Level(1);
		Transform player = Play.Obj("mainPlayer").transform;
		Assert.True(Stay("Male_Character/mafia_1/mafia_trigger"));
		Assert.True(Faces(Play.Obj("Male_Character/mafia_1").transform, player.position));
		Play.Touch("exit", "mainPlayer", "Male_Character/mafia_1/mafia_trigger");
		// Leaving the lookout's trigger sets the idle clip, yet he keeps facing the player.
		Assert.Equal("kali_idle", Play.Get<Animation>("Male_Character/mafia_1").clip);
		Assert.True(Faces(Play.Obj("Male_Character/mafia_1").transform, player.position));

		// The chaser (Who 1) runs at Cube_1 and punches when the player is within 0.6.
		const string trigger = "Male_Character/jules_male1/mafia_trigger";
		Transform gang = Play.Obj("Male_Character/jules_male1").transform;
		Transform cube = Play.Obj("mainPlayer/Cube_1").transform;
		Animation anim = gang.GetComponent<Animation>();
		float far = Vector3.Distance(gang.position, cube.position);
		Assert.True(Play.Touch("enter", "mainPlayer", trigger));
		// The loop sends a stay contact and then steps the engine, 30 times; the extra stay
		// afterwards reads the state after the last step.
		for (int i = 0; i < 30; i++, EngineHost.Step())
			Stay(trigger);
		Stay(trigger);
		Assert.Equal("kali_run", anim.clip);
		Assert.True(Faces(gang, cube.position));
		// The chaser must have closed at least 2 units on Cube_1 while running, without any hit
		// sound.
		Assert.True(Vector3.Distance(gang.position, cube.position) < far - 2);
		Assert.DoesNotContain(Play.Sound.ManHit, s => s.isPlaying);

		// Puts the player d units along +z from the chaser and sends one stay contact, so the
		// distance check sees an exact gap.
		System.Action<float> stand = d =>
		{
			player.position = gang.position + new Vector3(0, 0, d);
			Stay(trigger);
		};
		// 0.3 is inside the 0.6 reach, so he punches and the hit sound plays.
		stand(0.3f);
		Assert.Equal("kali_punch", anim.clip);
		Assert.Contains(Play.Sound.ManHit, s => s.isPlaying);
		// Only about 2.8 s after the punch, a return within reach gives the run clip again; 0.3 s
		// later (about 3.1 s) it gives a punch.
		Play.Wait(2.8f);
		stand(2);
		stand(0.3f);
		Assert.Equal("kali_run", anim.clip);
		Play.Wait(0.3f);
		stand(2);
		stand(0.3f);
		Assert.Equal("kali_punch", anim.clip);
		Play.Touch("exit", "mainPlayer", trigger);
		// Leaving the trigger puts the chaser back to idle.
		Assert.Equal("kali_idle", anim.clip);
		Play.NoErrors();
	}

	[Fact]
	public void BagManDiesAtZeroOnceInSlowMotionPayingAThousandAndShowingTheFinish()
	{
		Play.Level(6, "Total_Money", 0);
		Play.Wait(0.1f);
		GameObject bag = Play.Obj("male_2_with_bag");
		// After nine punches he still has 10 health, no finish shows and time runs at normal
		// speed.
		Punch("male_2_with_bag", 9);
		Assert.Equal(10f, bag.GetComponent<bag_man_death>().MaleHealth);
		Assert.False(Play.Obj("bag_finish").activeSelf);
		Assert.Equal(1f, Time.timeScale);

		// The hit that takes him to zero kills him; hits on the body pay nothing more.
		Hit("male_2_with_bag", 3);
		// Money started at 0 and ends at exactly 1000, so the nine earlier punches and the extra
		// hits added nothing.
		Assert.Equal(1000, Play.Pref("Total_Money"));
		Assert.Equal(0.2f, Time.timeScale);
		Assert.True(Play.Obj("bag_finish").activeSelf);
		Play.AssertNear(new Vector3(-473.31f, -12.7f, 173.38f), Play.Obj("lvlfinishparticle").transform.position);
		Assert.False(Play.Obj("Male_Character/jules_male1").activeSelf || Play.Obj("Male_Character/jules_male9").activeSelf);
		// Slow motion at 0.2 lasts between 5.8 and 6.1 of the waited seconds.
		Play.Wait(5.8f);
		Assert.Equal(0.2f, Time.timeScale);
		Play.Wait(0.3f);
		Assert.Equal(1f, Time.timeScale);
		// His body still exists when normal speed returns and compares equal to null within six
		// more seconds, once destroyed.
		Assert.True(bag != null);
		Play.Wait(6);
		Assert.True(bag == null);
		Play.NoErrors();
	}

	[Fact]
	public void MafiaCitizensGangPoliceAndBriefcaseManDieWithTheirRewards()
	{
		// Mafia: each fist pays 200 (the hands' own), the death below zero 200 more.
		Play.Level(1, "Total_Money", 0);
		GameObject mafia = Play.Obj("Male_Character/mafia_1");
		Punch("Male_Character/mafia_1", 3);
		EngineHost.Step();
		Assert.Equal(600, Play.Pref("Total_Money"));
		Hit("Male_Character/mafia_1");
		EngineHost.Step();
		// The fourth hit: 600 + 200 for the fist + 200 for the death = 1000, and his firing
		// trigger is turned off.
		Assert.Equal(1000, Play.Pref("Total_Money"));
		Assert.False(Play.Get<SphereCollider>("Male_Character/mafia_1/firing_trigger").enabled);
		Play.Wait(5.1f);
		Assert.True(mafia == null);
		// A single punch on a citizen counts one citizen kill and drops one money clone.
		Punch("Citizen_character/male1", 1);
		Assert.Equal(1f, gamehandle.citizen_kill);
		Assert.Equal(1, Play.Clones("money(Clone)").Length);

		// Gang fighter: 30 a punch, the kill counts only below zero.
		Play.Level(3, "Total_Money", 0);
		Punch("Male_Character/jules_male1", 3);
		EngineHost.Step();
		// After three punches the kill is not counted yet; the fourth hit counts it and the total
		// reaches 200.
		Assert.Equal(0f, gamehandle.KILL_TARGET);
		Hit("Male_Character/jules_male1");
		EngineHost.Step();
		Assert.Equal(1f, gamehandle.KILL_TARGET);
		Assert.Equal(200, Play.Pref("Total_Money"));
		Assert.False(Play.Get<SphereCollider>("Male_Character/jules_male1/mafia_trigger").enabled);

		// Police: 35 a punch; the finish point shows 2 ahead of where he fell.
		Play.Level(7, "Total_Money", 0);
		Play.Wait(0.1f);
		Punch("police_walk", 2);
		Assert.False(Play.Obj("police_finish").activeSelf);
		Hit("police_walk");
		Vector3 fell = Play.Obj("police_walk").transform.position;
		Assert.True(Play.Obj("police_finish").activeSelf);
		// The finish marker's height is fixed at -12.808 whatever the height where he fell.
		Play.AssertNear(new Vector3(fell.x, -12.808f, fell.z + 2), Play.Obj("police_finish").transform.position);
		EngineHost.Step();
		Assert.Equal(200, Play.Pref("Total_Money"));
		Assert.False(Play.Get<SphereCollider>("police_walk/firing_trigger").enabled);

		// Briefcase man: 20 a punch, dead at 0, once.
		Play.Level(8, "Total_Money", 0);
		Play.Wait(0.1f);
		Punch("male_brifcase", 4);
		Assert.False(Play.Obj("brifcase_finish").activeSelf);
		Hit("male_brifcase", 3);
		Assert.Equal(1000, Play.Pref("Total_Money"));
		// Three hits on the briefcase man leave exactly one finish particle, so his death runs
		// once.
		Assert.Single(Play.Clones("lvlfinishparticle"));
		Assert.True(Play.Obj("brifcase_finish").activeSelf);
		Play.AssertNear(new Vector3(-510.6f, -12.7f, 293.9f), Play.Obj("lvlfinishparticle").transform.position);
		Play.NoErrors();
	}

	[Fact]
	public void BloodFromAHitGoesOneAndAHalfSecondsLater()
	{
		Play.Level(1);
		Punch("Male_Character/mafia_2", 1);
		Assert.Equal(1, Play.Clones("BLOODY(Clone)").Length);
		// The blood clone is still there at 1.45 s and gone by 1.65 s.
		Play.Wait(1.45f);
		Assert.Equal(1, Play.Clones("BLOODY(Clone)").Length);
		Play.Wait(0.2f);
		Assert.Equal(0, Play.Clones("BLOODY(Clone)").Length);
		Play.NoErrors();
	}

	[Fact]
	public void WalkersMoveAndTurnWhileEnabledAndStopWhenDisabled()
	{
		Play.Level(1);
		Transform man = Play.Obj("Citizen_character/male1").transform;
		Vector3 start = man.position;
		float heading = man.eulerAngles.y;
		Play.Wait(1);
		// After one second he has moved one unit along his heading.
		Play.AssertNear(start + man.forward, man.position);
		Play.Wait(3.1f);
		// After 4.1 s in all his heading differs when rounded to one decimal place, so he has
		// turned.
		Assert.NotEqual(heading, man.eulerAngles.y, 1);
		man.GetComponent<WanderMale>().enabled = false;
		start = man.position;
		Play.Wait(1);
		Play.AssertNear(start, man.position);

		// A death destroys the walker's controller: he stays, unturned, with the clip he was given.
		Transform dead = Play.Obj("Citizen_character/male2").transform;
		// Destroy only takes effect at the end of a frame, hence the step before the clip is
		// played.
		UnityEngine.Object.Destroy(dead.GetComponent<CharacterController>());
		EngineHost.Step();
		dead.GetComponent<Animation>().Play("kali_death");
		start = dead.position;
		heading = dead.eulerAngles.y;
		Play.Wait(4.1f);
		Play.AssertNear(start, dead.position);
		Assert.Equal(heading, dead.eulerAngles.y);
		Assert.Equal("kali_death", dead.GetComponent<Animation>().clip);

		// GF stands (her wall turns the walk off) until the bike comes, then walks forward.
		Play.Level(5);
		Transform gf = Play.Obj("GF").transform;
		start = gf.position;
		Play.Wait(1);
		Play.AssertNear(start, gf.position);
		// The test turns girl_walk on itself; from then on she walks one unit forward per second.
		gf.GetComponent<girl_walk>().enabled = true;
		Play.Wait(1);
		Play.AssertNear(start + gf.forward, gf.position);
		Play.NoErrors();
	}
}
