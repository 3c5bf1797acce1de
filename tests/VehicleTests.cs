// Vehicles (drive button, get in/out, accelerate/brake, chase camera, car hits) and skid marks, and their rules.
using System.Linq;
using UnityEngine;
using Xunit;

public class VehicleTests
{
	/// <summary>
	/// The object holding the Hero component, which receives every driving button click.
	/// </summary>
	const string Hero = "final_city";

	/// <summary>
	/// Entering the vehicle's collider trigger makes the drive button available; CarTakeClick then
	/// puts the player in.
	/// </summary>
	static void GetIn(string vehicle)
	{
		Assert.True(Play.Touch("enter", "mainPlayer", vehicle + "/collider"));
		Play.Click(Hero, "Hero.CarTakeClick");
	}

	static void Press(string handler)
	{
		Play.Click(Hero, "Hero." + handler);
		// One extra frame lets the press set the wheel torques before they are asserted.
		EngineHost.Step();
	}

	// Out again, the player stands 2 (world z) past the vehicle.
	static void GetOut(Transform vehicle, float y = -12.808f)
	{
		// The default y is the ground height on foot; the bike test passes -12.81 instead.
		Play.Click(Hero, "Hero.HeroTakeClick");
		Play.AssertNear(new Vector3(vehicle.position.x, y, vehicle.position.z + 2), Play.Obj("mainPlayer").transform.position);
	}

	// The chase camera is that far from the vehicle on the ground and looks at it.
	static void AssertChased(Transform vehicle, float distance)
	{
		Transform cam = Play.Obj("Main Camera").transform;
		// Height is dropped so only the ground distance is compared; a dot product above 0.999
		// keeps the camera's forward within about 2.6 degrees of the vehicle.
		Vector3 flat = vehicle.position - cam.position;
		flat.y = 0;
		Assert.Equal(distance, flat.magnitude, 2);
		Assert.True(Vector3.Dot(cam.forward, (vehicle.position - cam.position).normalized) > 0.999f);
	}

	static void AssertRear(loot_Car car, float motor, float brake)
	{
		// Both rear wheels must carry identical torques; exact float equality is used.
		Assert.Equal(motor, car.RearLeftWheel.motorTorque);
		Assert.Equal(motor, car.RearRightWheel.motorTorque);
		Assert.Equal(brake, car.RearLeftWheel.brakeTorque);
		Assert.Equal(brake, car.RearRightWheel.brakeTorque);
	}

	[Fact]
	public void DriveButtonGetInAccelerateBrakeChaseCameraAndGetOut()
	{
		Play.Level(1);
		Hero hero = Play.Get<Hero>(Hero);
		Car1 car = Play.Get<Car1>("AI_Car_1");
		Assert.False(hero.BT_CAR.enabled);
		Assert.True(Play.Touch("enter", "mainPlayer", "AI_Car_1/collider"));
		Assert.True(hero.BT_CAR.enabled);
		// Entering AI_Car_1's trigger stores 1 as the current vehicle number.
		Assert.Equal(1, Play.Pref("Gangster_CurentVehicle"));

		Play.Click(Hero, "Hero.CarTakeClick");
		// Getting in swaps the hero camera and foot controls for the car camera and the driving
		// buttons, hides the player and starts the engine sound.
		Assert.True(hero.MainCam.enabled && hero.AccelaterBT.enabled && hero.BreakBT.enabled && hero.BT_PLAYER.enabled);
		Assert.False(hero.HeroCam.enabled || hero.kickBT.enabled || hero.BT_CAR.enabled);
		Assert.False(Play.Obj("mainPlayer").activeSelf);
		Assert.True(Play.Sound.HighAcc.isPlaying);
		Press("RunClickDown");
		AssertRear(car, 65, 0);
		Camera cam = Play.Get<Camera>("Main Camera");
		Assert.Equal(60f, cam.fieldOfView);
		// Above its top speed of 45 km/h the car cuts the torque and brakes; the camera widens.
		Assert.Equal("ok", Play.Do("velocity AI_Car_1 0 0 20"));
		EngineHost.Step();
		AssertRear(car, 0, 50);
		Assert.Equal(72f, Play.Sound.CurentSpeed);
		Assert.Equal(70f, cam.fieldOfView, 3);
		Play.Do("velocity AI_Car_1 0 0 0");
		// Releasing gives motor 0 with brake 50, BreakOn reverses to motor -65 with no brake, and
		// BreakOff goes back to 0 and 50.
		Press("RunClickUp");
		AssertRear(car, 0, 50);
		Press("BreakOn");
		AssertRear(car, -65, 0);
		Press("BreakOff");
		AssertRear(car, 0, 50);

		Play.Wait(2);
		// After two seconds the camera sits 3.5 units behind the car along world z.
		Assert.Equal(car.transform.position.z - 3.5f, Play.Obj("Main Camera").transform.position.z, 2);
		AssertChased(car.transform, 3.5f);

		GetOut(car.transform);
		Assert.True(Play.Obj("mainPlayer").activeSelf && hero.HeroCam.enabled && hero.kickBT.enabled);
		Assert.False(hero.MainCam.enabled || hero.AccelaterBT.enabled || hero.BT_PLAYER.enabled || car.IsDriveUser);
		Assert.False(Play.Sound.HighAcc.isPlaying);
		// A car nobody drives runs by itself once runnable (a second after the start).
		AssertRear(Play.Get<Car2>("AI_Car_2"), 15, 0);
		Play.NoErrors();
	}

	[Fact]
	public void EachCarAnswersItsOwnButtonsCameraAndArrow()
	{
		Play.Level(2);
		Hero hero = Play.Get<Hero>(Hero);
		// Chase distances for cars 1 to 8, read by n - 1; car 5 is the only one at 3.11.
		GameObject[] arrows = { hero.arrow_car1, hero.arrow_car2, hero.arrow_car3, hero.arrow_car4, hero.arrow_car5, hero.arrow_car6, hero.arrow_car7, hero.arrow_car8 };
		float[] distance = { 3.5f, 3f, 3f, 3.5f, 3.11f, 3.5f, 3f, 3.5f };
		for (int n = 1; n <= 8; n++)
		{
			loot_Car car = Play.Get<loot_Car>("AI_Car_" + n);
			GetIn("AI_Car_" + n);
			Assert.True(car.IsDriveUser && arrows[n - 1].activeSelf);
			Press("RunClickDown");
			AssertRear(car, 65, 0);
			AssertChased(car.transform, distance[n - 1]);
			Press("BreakOn");
			AssertRear(car, -65, 0);
			GetOut(car.transform);
			// After getting out of any car, none of the eight arrows may stay on.
			Assert.DoesNotContain(arrows, a => a.activeSelf);
		}

		Play.Level(9);
		// One tenth of a second passes before getting in, as in the bike test.
		Play.Wait(0.1f);
		loot_Car loot = Play.Get<loot_Car>("loot_car");
		GetIn("loot_car");
		Assert.True(Play.Get<Hero>(Hero).lootcar_arrow.activeSelf);
		Press("RunClickDown");
		AssertRear(loot, 65, 0);
		AssertChased(loot.transform, 3.3f);

		// A gang fighter it runs into reels and keeps from fights for 20 s (after the briefing).
		Play.Wait(16);
		Play.Click("MapCamera", "gamehandle.letsGo1");
		// The gang fighter's trigger sphere is off after the hit, still off at 19.9 s and back by
		// 20.1 s, which pins the pause at 20 s.
		SphereCollider watch = Play.Get<SphereCollider>("Male_Character/jules_male1/mafia_trigger");
		Assert.True(Play.Touch("collide", "loot_car", "Male_Character/jules_male1"));
		Assert.Equal("kali_receive", Play.Get<Animation>("Male_Character/jules_male1").clip);
		Play.Wait(19.9f);
		Assert.False(watch.enabled);
		Play.Wait(0.2f);
		Assert.True(watch.enabled);
		Play.NoErrors();
	}

	[Fact]
	public void BikeDrivesItsRearWheelAndTheFlyingCarClimbsAndSpeedsForward()
	{
		Play.Level(4);
		Play.Wait(0.1f);
		Hero hero = Play.Get<Hero>(Hero);
		RealBikeDrive bike = Play.Get<RealBikeDrive>("kali_bike");
		GetIn("kali_bike");
		Assert.True(bike.IsDriveUser && hero.BikeHero.activeSelf && hero.leftBTBike.enabled && Play.Sound.BikeEngineClip.isPlaying);
		Assert.False(hero.SteeringWheel.enabled);
		Press("RunClickDown");
		// The bike drives one rear wheel with 40, brakes with 60 when released and reverses with
		// -40 on BreakOn.
		Assert.Equal(40f, bike.RearWheel.motorTorque);
		Assert.Equal(0f, bike.RearWheel.brakeTorque);
		AssertChased(bike.transform, 3.3f);
		Press("RunClickUp");
		Assert.Equal(0f, bike.RearWheel.motorTorque);
		Assert.Equal(60f, bike.RearWheel.brakeTorque);
		Press("BreakOn");
		Assert.Equal(-40f, bike.RearWheel.motorTorque);
		GetOut(bike.transform, -12.81f);
		Assert.False(Play.Sound.BikeEngineClip.isPlaying || hero.BikeHero.activeSelf);
		Assert.True(hero.curentHero.activeSelf);

		Play.Level(1);
		Transform fly = Play.Obj("flycar_1").transform;
		DriveMe drive = fly.GetComponent<DriveMe>();
		Vector3 start = fly.position;
		GetIn("flycar_1");
		// Entering flycar_1's trigger stores flyIN as 1.
		Assert.Equal(1, Play.Pref("flyIN"));
		Play.Click(Hero, "Hero.RunClickDown");
		Play.Wait(1);
		// After one second of throttle, speed is 5, the car is exactly 2 units higher and more
		// than 2 units further along z.
		Assert.Equal(5f, drive.speed, 2);
		Assert.Equal(start.y + 2, fly.position.y, 2);
		Assert.True(fly.position.z > start.z + 2);
		AssertChased(fly, 3.3f);
		Play.Click(Hero, "Hero.RunClickUp");
		Play.Click(Hero, "Hero.BreakOn");
		// BreakOn brings speed to 0 within 0.6 s, and the height then stays put while hovering.
		Play.Wait(0.6f);
		Assert.Equal(0f, drive.speed);
		float height = fly.position.y;
		Play.Wait(0.5f);
		Assert.Equal(height, fly.position.y);
		GetOut(fly);
		Play.NoErrors();
	}

	[Fact]
	public void LeavingRangeRestoresTheVehicleCarHitsKillAndPoliceCarHealthStaysWithinAHundred()
	{
		Play.Level(14, "Total_Money", 0);
		// This contact's result is not asserted; the stored vehicle number shows that car 3 was
		// entered.
		Play.Touch("enter", "mainPlayer", "AI_Car_3/collider");
		Assert.Equal(3, Play.Pref("Gangster_CurentVehicle"));
		// Leaving the trigger turns the drive button off and resets the stored vehicle number to
		// 0.
		Assert.True(Play.Touch("exit", "mainPlayer", "AI_Car_3/collider"));
		Assert.False(Play.Get<Hero>(Hero).BT_CAR.enabled);
		Assert.Equal(0, Play.Pref("Gangster_CurentVehicle"));

		// A car running into a citizen kills it and pays 100; the body goes 3 s later.
		GameObject man = Play.Obj("Citizen_character/male1");
		Assert.True(Play.Touch("collide", "AI_Car_1", "Citizen_character/male1"));
		Assert.Equal(100, Play.Pref("Total_Money"));
		Assert.False(man.GetComponent<WanderMale>().enabled);
		// The hit drops exactly one money clone and stops the citizen's wandering; the body is
		// destroyed by 3.1 s, so it compares equal to null.
		Assert.Equal(1, Play.Clones("money(Clone)").Length);
		Play.Wait(3.1f);
		Assert.True(man == null);

		// A car hitting a police car takes 10 off it; a negative hit heals, but never past 100.
		cardamage police = Play.Get<cardamage>("airandom2");
		Assert.True(Play.Touch("collide", "AI_Car_1", "airandom2"));
		Assert.Equal(90f, police.MaleHealth);
		// From 90, a -50 hit would give 140, but health stops at 100.
		police.carTakeDamage(-50);
		Assert.Equal(100f, police.MaleHealth);
		Play.NoErrors();
	}

	[Fact]
	public void SkiddingWheelsSmokeSoundAndLayJoinedMarksThatGoNineSecondsLater()
	{
		Play.Level(1);
		Car1 car = Play.Get<Car1>("AI_Car_1");
		GetIn("AI_Car_1");
		EngineHost.Step();
		WheelCollider[] wheels = { Play.Get<WheelCollider>("AI_Car_1/collider/RL1 (1)"), Play.Get<WheelCollider>("AI_Car_1/collider/RR1 (1)") };
		Assert.True(wheels.All(w => w.GetComponent<cskid>().enabled));
		Assert.Equal(0, Play.Clones("Mark").Length);

		// Wheels are addressed under collider; a path without it answers "no object".
		Assert.Equal("no object AI_Car_1/RL1 (1)", Play.Do("slip AI_Car_1/RL1 (1) 1.5"));
		Assert.Equal("ok", Play.Do("slip AI_Car_1/collider/RL1 (1) 1.5"));
		Assert.Equal("ok", Play.Do("slip AI_Car_1/collider/RR1 (1) 1.5"));
		// Three frames, moving the car 0.5 units along z each time, lay three marks for each
		// skidding wheel.
		for (int i = 0; i < 3; i++, car.transform.position += new Vector3(0, 0, 0.5f))
			EngineHost.Step();
		Assert.True(car.smoke1.activeSelf && car.smoke2.activeSelf && Play.Sound.carskidsound.isPlaying);
		float middle = car.transform.position.x;
		Mesh[] left = EngineHost.Objects.Where(o => o.name == "Mark").Select(o => o.GetComponent<MeshFilter>().mesh)
			.Where(m => m.vertices[3].x < middle).ToArray();
		Assert.Equal(3, left.Length);
		for (int i = 1; i < 3; i++)
		{
			Assert.Equal(left[i - 1].vertices[2], left[i].vertices[1]);
			Assert.Equal(left[i - 1].vertices[3], left[i].vertices[0]);
			Assert.Equal(0.5f, Vector3.Distance(left[i].vertices[0], left[i].vertices[3]), 3);
		}

		// With a slip of -1.4, the smoke and skid sound stop and no new marks appear: 3 per wheel,
		// 6 in all.
		Play.Do("slip AI_Car_1/collider/RL1 (1) -1.4");
		Play.Do("slip AI_Car_1/collider/RR1 (1) -1.4");
		EngineHost.Step();
		Assert.False(car.smoke1.activeSelf || car.smoke2.activeSelf || Play.Sound.carskidsound.isPlaying);
		Assert.Equal(6, Play.Clones("Mark").Length);
		// The marks are still there at 8.8 s and gone by 9.1 s.
		Play.Wait(8.8f);
		Assert.Equal(6, Play.Clones("Mark").Length);
		Play.Wait(0.3f);
		Assert.Equal(0, Play.Clones("Mark").Length);
		Play.NoErrors();
	}

	[Fact]
	public void OnFootAgainTheChaserRunsAtThePlayer()
	{
		Play.Level(1);
		GetIn("AI_Car_1");
		Play.Click(Hero, "Hero.HeroTakeClick");
		Transform gang = Play.Obj("Male_Character/jules_male1").transform;
		Vector3 at = gang.position;
		// Entering the trigger and then staying in it makes the gang fighter play kali_run and
		// move more than 0.05 units toward the player.
		Assert.True(Play.Touch("enter", "mainPlayer", "Male_Character/jules_male1/mafia_trigger"));
		Play.Touch("stay", "mainPlayer", "Male_Character/jules_male1/mafia_trigger");
		Assert.Equal("kali_run", gang.GetComponent<Animation>().clip);
		Assert.True(Vector3.Distance(at, gang.position) > 0.05f);
		Play.NoErrors();
	}
}
