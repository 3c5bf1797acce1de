// Punch, kick, kick-death and stick, jump and roll, player health, revive and loss, and their rules.
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests
{
	const string Player = "mainPlayer", Moves = "PlayerAnimationControl.";
	const string Arm = "mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm";
	const string Hand = Arm + "/Bind_RightHand", Bat = Hand + "/baseball";
	const string Foot = "mainPlayer/Bind_Hips/Bind_RightUpLeg/Bind_RightLeg/Bind_RightFoot", Toe = Foot + "/Bind_RightToeBase";
	const string GangHand = "Male_Character/jules_male1/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm/Bind_RightHand";

	/// <summary>
	/// A body part can land a hit only while its collider is enabled.
	/// </summary>
	static bool Armed(string path)
	{
		return Play.Get<Collider>(path).enabled;
	}

	/// <summary>
	/// Falls back to womanFightControl1 when there is no mafiaFightControl; an object with neither
	/// throws a NullReferenceException.
	/// </summary>
	static float Health(string path)
	{
		GameObject go = Play.Obj(path);
		mafiaFightControl mafia = go.GetComponent<mafiaFightControl>();
		return mafia != null ? mafia.mafiahealth : go.GetComponent<womanFightControl1>().MaleHealth;
	}

	static string Clip
	{
		get { return Play.Get<Animation>(Player).clip; }
	}

	[Fact]
	public void PunchKickAndStickHitThroughTheirCollidersForTheirWindows()
	{
		Play.Level(1, "Total_Money", 0);
		Play.Do("joy off");
		BGSound sound = Play.Sound;
		// Before any button press the hand's collider is off, so the contact is refused.
		Assert.False(Play.Touch("enter", Hand, "Male_Character/mafia_1"));

		Play.Click(Player, Moves + "PunchBT");
		// A punch arms both hands, not just the right one.
		Assert.True(Armed(Hand) && Armed(Arm.Replace("Right", "Left") + "/Bind_LeftHand"));
		Assert.StartsWith("kali_punch", Clip);
		Assert.True(Play.Touch("enter", Hand, "Male_Character/mafia_1"));
		// One punch takes 30 from 100 and pays 200, with both the hit and punch sounds.
		Assert.Equal(70f, Health("Male_Character/mafia_1"));
		Assert.Equal(200, Play.Pref("Total_Money"));
		Assert.True(sound.ManHit.Any(s => s.isPlaying) && sound.punch.Any(s => s.isPlaying));
		// The hand stays armed at 0.9 s and is disarmed by 1.1 s.
		Play.Wait(0.9f);
		Assert.True(Armed(Hand));
		Play.Wait(0.2f);
		Assert.False(Armed(Hand));

		Play.Click(Player, Moves + "KickBT");
		Assert.StartsWith("kali_kick", Clip);
		Assert.True(Play.Touch("enter", Foot, "Citizen_character/male1"));
		// A kick kills a citizen outright and drops exactly one money clone.
		Assert.Equal(0f, Health("Citizen_character/male1"));
		Assert.True(sound.kick.isPlaying);
		Assert.Single(EngineHost.Objects, o => o.name == "money(Clone)");
		// The foot's window closes between 0.7 and 0.9 s.
		Play.Wait(0.7f);
		Assert.True(Armed(Foot));
		Play.Wait(0.2f);
		Assert.False(Armed(Foot));

		Play.Click(Player, "PlayerDamage.stickfight");
		Assert.Equal("kali_stick", Clip);
		Assert.True(Play.Obj(Hand + "/stick").activeSelf);
		Assert.True(Play.Touch("enter", Bat, "Male_Character/mafia_2"));
		// One bat hit takes the mafia from 100 to 50; the second kills him, seen after a step as
		// his firing trigger turning off.
		Assert.Equal(50f, Health("Male_Character/mafia_2"));
		Assert.True(Play.Touch("enter", Bat, "Male_Character/mafia_2"));
		EngineHost.Step();
		Assert.False(Play.Get<SphereCollider>("Male_Character/mafia_2/firing_trigger").enabled);
		// The bat is still armed at 1.9 s and disarmed by 2.1 s.
		Play.Wait(1.9f);
		Assert.True(Armed(Bat));
		Play.Wait(0.2f);
		Assert.False(Armed(Bat));

		Assert.False(Armed(Toe));
		Play.Click(Player, Moves + "KickDeathBT");
		Assert.Equal("kali_kickDeath", Clip);
		// The toe is armed 0.7 s into the kick-death and disarmed 0.2 s later.
		Play.Wait(0.7f);
		Assert.True(Play.Touch("enter", Toe, "Citizen_character/girl1"));
		Assert.Equal(0f, Health("Citizen_character/girl1"));
		Assert.True(sound.GirlHit.isPlaying);
		Play.Wait(0.2f);
		Assert.False(Armed(Toe));
		Play.NoErrors();
	}

	[Fact]
	public void PunchAndKickWaitForTheJoystickToBeLetGoAndPunchThreeArmsTheForearms()
	{
		Play.Level(1);
		// With the joystick held, punch and kick presses are ignored and the clip stays idle.
		Play.Do("joy 0 0");
		Play.Click(Player, Moves + "PunchBT");
		Play.Click(Player, Moves + "KickBT");
		Assert.False(Armed(Hand) || Armed(Foot));
		Assert.Equal("kali_idle", Clip);

		Play.Do("joy off");
		// Presses 1.1 s apart, after each window has closed, step through the punch clips until
		// punch3, giving up after 11.
		for (int i = 0; i < 11 && Clip != "kali_punch3"; i++)
		{
			Play.Wait(1.1f);
			Play.Click(Player, Moves + "PunchBT");
		}
		Assert.Equal("kali_punch3", Clip);
		// Punch3 arms the forearm rather than the hand.
		Assert.True(Armed(Arm));
		Assert.True(Play.Touch("enter", Arm, "Citizen_character/woman1"));
		Assert.Equal(70f, Health("Citizen_character/woman1"));
		Assert.True(Play.Sound.GirlHit.isPlaying);

		for (int i = 0; i < 3; i++)
			Play.Touch("enter", Arm, "Citizen_character/woman1");
		Assert.Equal(0f, Health("Citizen_character/woman1"));
		// The waits around the map-camera click give the dead woman time to be removed and the
		// five guns time to appear under the hand.
		Play.Wait(16f);
		Play.Click("MapCamera", "gamehandle.letsGo1");
		Play.Wait(50.5f);
		Assert.Null(Play.Obj("Citizen_character/woman1"));
		Assert.All(new[] { "gun_pistol", "gun_shotgun", "gun_ak47", "gun_machinegun", "gun_RPG" }, g => Assert.NotNull(Play.Obj(Hand + "/" + g)));
		Play.Click(Player, Moves + "PunchBT");
		Play.Wait(1.1f);
		Play.NoErrors();
	}

	[Fact]
	public void JumpAndRollMoveForwardAndEndOnTime()
	{
		Play.Level(1);
		Play.Do("joy off");
		Transform player = Play.Obj(Player).transform;
		Vector3 from = player.position;
		Play.Click(Player, Moves + "JumpBT");
		Assert.True(PlayerAnimationControl.jump1);
		Assert.Equal("kali_jump", Clip);
		Play.Wait(0.4f);
		// Within 0.4 s the jump has carried the player more than 0.1 along his facing; it ends
		// between 0.4 and 0.6 s, back in idle.
		Assert.True(Vector3.Dot(player.position - from, player.forward) > 0.1f);
		Assert.True(PlayerAnimationControl.jump1);
		Play.Wait(0.2f);
		Assert.False(PlayerAnimationControl.jump1);
		Assert.Equal("kali_idle", Clip);

		from = player.position;
		Play.Click(Player, Moves + "RollingBT");
		Assert.True(PlayerAnimationControl.rolling1);
		Assert.Equal("kali_rolling", Clip);
		Play.Wait(1.7f);
		// The roll also moves forward and ends between 1.7 and 1.9 s.
		Assert.True(Vector3.Dot(player.position - from, player.forward) > 0.1f);
		Assert.True(PlayerAnimationControl.rolling1);
		Play.Wait(0.2f);
		Assert.False(PlayerAnimationControl.rolling1);
		Assert.Equal("kali_idle", Clip);
		Play.NoErrors();
	}

	[Fact]
	public void WithTheJoystickHeldJumpAndRollEndInTheRunAndDoNotRestart()
	{
		Play.Level(1);
		Play.Do("joy 0 0");
		Play.Click(Player, Moves + "RollingBT");
		Play.Wait(1f);
		// A second press at 1.0 s would run a new roll well past 1.6 s; it ends between 1.4 and
		// 1.6 s after the first press, in the run clip.
		Play.Click(Player, Moves + "RollingBT");
		Play.Wait(0.4f);
		Assert.True(PlayerAnimationControl.rolling1);
		Play.Wait(0.2f);
		Assert.False(PlayerAnimationControl.rolling1);
		Assert.Equal("kali_run", Clip);

		Play.Click(Player, Moves + "JumpBT");
		Play.Wait(0.3f);
		Play.Click(Player, Moves + "JumpBT");
		Play.Wait(0.3f);
		// Jump presses at 0 and 0.3 s: jump1 is already false 0.6 s after the first, so the second
		// did not restart it.
		Assert.False(PlayerAnimationControl.jump1);
		Assert.Equal("kali_run", Clip);
		Play.Do("joy off");
		Play.NoErrors();
	}

	[Fact]
	public void HitsLowerHealthUntilTheReviveAndASecondDeathLoses()
	{
		Play.Level(1);
		PlayerDamage damage = Play.Get<PlayerDamage>(Player);
		Assert.True(Play.Touch("stay", "Male_Character/mafia_1/firing_trigger", Player));
		Assert.True(EngineHost.Contact("collide", Play.Obj("enemy_bullet(Clone)"), Play.Obj(Player)));
		// An enemy bullet costs 5: health 95, bar 0.95, text "95 %", and the bullet is destroyed.
		Assert.Equal(95f, damage.health);
		Assert.Equal(0.95f, damage.healthbar.size, 3);
		Assert.Equal("95 %", damage.life.text);
		Assert.True(Play.Obj("enemy_bullet(Clone)") == null);

		Assert.True(Play.Touch("enter", GangHand, Player));
		// A gang punch costs 3: 95 goes to 92.
		Assert.Equal("92 %", damage.life.text);
		while (damage.health > 0)
			Play.Touch("enter", GangHand, Player);
		Assert.Equal("0 %", damage.life.text);
		Play.Wait(0.1f);
		Assert.True(damage.HealthLowCanvas1.enabled);
		// At zero the revive canvas shows, time stops and every control is turned off.
		Assert.Equal(0f, Time.timeScale);
		Assert.False(damage.joystick.activeSelf || damage.kick.enabled || damage.punch.enabled || damage.jump.enabled || damage.down.enabled);

		Play.Click(Player, "PlayerDamage.Health_YES_BT");
		Play.Wait(0.1f);
		// Reviving restores 100, normal time, and the controls.
		Assert.Equal(100f, damage.health);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(damage.HealthLowCanvas1.enabled);
		Assert.True(damage.joystick.activeSelf && damage.kick.enabled && damage.punch.enabled && damage.jump.enabled && damage.down.enabled);

		while (damage.health > 0)
			Play.Touch("enter", GangHand, Player);
		// A second death skips the revive offer: the dying clip plays and the loss screen shows
		// between 2.9 and 3.1 s.
		Play.Wait(2.9f);
		Assert.False(damage.HealthLowCanvas1.enabled);
		Assert.False(damage.youLossCanvas.enabled);
		Assert.Equal("kali_dying", Clip);
		Play.Wait(0.2f);
		Assert.True(damage.youLossCanvas.enabled);
		Play.NoErrors();
	}

	[Fact]
	public void AMafiaShotTakesOneAndRefusingTheReviveLoses()
	{
		Play.Level(1);
		PlayerDamage damage = Play.Get<PlayerDamage>(Player);
		// Any trigger tagged mafiabullet that touches the player costs 1 health and is destroyed.
		GameObject shot = new GameObject("shot");
		shot.tag = "mafiabullet";
		shot.AddComponent<SphereCollider>().isTrigger = true;
		Assert.True(EngineHost.Contact("enter", Play.Obj(Player), shot));
		Assert.Equal(99f, damage.health);
		Assert.Equal("99 %", damage.life.text);
		Assert.True(shot == null);

		while (damage.health > 0)
			Play.Touch("enter", GangHand, Player);
		Play.Wait(1f);
		Assert.True(damage.HealthLowCanvas1.enabled);
		Assert.False(damage.youLossCanvas.enabled);
		// Refusing the revive hides the canvas, restarts time and plays the dying clip; the loss
		// screen shows between 2.8 and 3.0 s after that.
		Play.Click(Player, "PlayerDamage.Health_NO_BT");
		Play.Wait(0.1f);
		Assert.False(damage.HealthLowCanvas1.enabled);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("kali_dying", Clip);
		Play.Wait(2.8f);
		Assert.False(damage.youLossCanvas.enabled);
		Play.Wait(0.2f);
		Assert.True(damage.youLossCanvas.enabled);
	}
}
