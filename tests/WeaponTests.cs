// The weapon shop, the weapon pager, firing the five guns, bullet hits and police car damage, and their rules.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponTests
{
	const string City = "final_city", Player = "mainPlayer";

	/// <summary>The shop preview i (0 pistol … 4 rocket) alone shows its image, price and stat objects.</summary>
	static void Previews(shopmanager s, int i)
	{
		// Rows follow the preview order pistol, shotgun, AK47, machine gun, rocket, so stats[k]
		// and prices[k] belong to the same gun as Big_Gun[k].
		GameObject[][] stats = { s.pistol_damge, s.shotgun_damge, s.ak47_damge, s.machinegun_damge, s.rpg_damge };
		Text[] prices = { s.pistolPriceTXT, s.shotgunPriceTXT, s.ak47priceTXT, s.machingunPriceTXT, s.rockePriceTXT };
		for (int k = 0; k < 5; k++)
		{
			// Every gun is checked, not only i, so a preview left showing from an earlier click
			// fails here.
			Assert.Equal(k == i, s.Big_Gun[k].enabled);
			Assert.Equal(k == i, prices[k].enabled);
			Assert.All(stats[k], o => Assert.Equal(k == i, o.activeSelf));
		}
	}

	/// <summary>The pager shows gun image i alone, with the lock and the stored "gun".</summary>
	static void Pages(int i, bool locked)
	{
		PlayAreaUIControl p = Play.Get<PlayAreaUIControl>(City);
		for (int k = 0; k < 5; k++)
			Assert.Equal(k == i, p.gun[k].enabled);
		Assert.Equal(locked, p.gunlock.enabled);
		// The stored "gun" holds the page index only while the gun is bought, and 100 while it is
		// locked.
		Assert.Equal(locked ? 100 : i, Play.Pref("gun"));
	}

	[Fact]
	public void ShopPreviewsEachGunAndBuysTheOtherFourWhileTimeStands()
	{
		// The 63000 starting money is spent exactly: shotgun 10000, AK47 8000, machine gun 20000
		// and rocket 25000 add up to it. The remaining amounts in left trace this, 63000 → 53000 →
		// 45000 → 25000 → 0.
		Play.Level(1, "Total_Money", 63000);
		shopmanager shop = Play.Get<shopmanager>(City);
		Previews(shop, 0);
		// The pistol's damage bar already shows 0.29 before the shop opens, which is the same
		// value checked again after PistolBt at the end.
		Assert.Equal(0.29f, shop.damage.fillAmount);
		Play.Click(City, "shopmanager.weaponshopBT");
		// Opening the shop stops time, so the later wait can only refresh the money text, not move
		// the world.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(shop.choseweaponcanvas.enabled);
		Assert.True(shop.weaponTotalPriceTXT.enabled);

		string[] previews = { "shotgunBT", "ak47GunBT", "machingunBT", "RocketBT" };
		// Each purchase stores its gun's page number plus one (shotgun 2 … rocket 5), and the
		// pistol uses 1 in the other tests.
		string[] keys = { "SHOTGUN_PURCHASE", "AK47_PURCHASE", "machinegun_PURCHASE", "rocket_PURCHASE" };
		int[] left = { 53000, 45000, 25000, 0 };
		RawImage[] locks = { shop.shortgunlock, shop.ak47lock, shop.machinlock, shop.rocketlock };
		for (int i = 0; i < 4; i++)
		{
			Play.Click(City, "shopmanager." + previews[i]);
			Previews(shop, i + 1);
			// A lock shows on each preview before equipBT buys it, then disappears after the
			// purchase.
			Assert.True(locks[i].enabled);
			Play.Click(City, "shopmanager.equipBT");
			Assert.Equal(i + 2, Play.Pref(keys[i]));
			Assert.Equal(left[i], Play.Pref("Total_Money"));
			Assert.False(locks[i].enabled);
		}
		// These bars belong to the last preview, the rocket, because the loop ends on RocketBT.
		Assert.Equal(new[] { 0.41f, 0.36f, 0.39f, 0.22f }, new[] { shop.damage.fillAmount, shop.zoom.fillAmount, shop.firerate.fillAmount, shop.clip.fillAmount });
		Play.Click(City, "shopmanager.PistolBt");
		Previews(shop, 0);
		Assert.Equal(new[] { 0.29f, 0.31f, 0.27f, 0.25f }, new[] { shop.damage.fillAmount, shop.zoom.fillAmount, shop.firerate.fillAmount, shop.clip.fillAmount });
		Assert.True(shop.weaponlock.enabled);
		// The money label is only refreshed after time passes, so the text is read after the wait
		// rather than right after the last purchase.
		Play.Wait(0.1f);
		Assert.Equal("0", shop.totalmoney.text);

		Play.Click(City, "shopmanager.weaponback");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(shop.choseweaponcanvas.enabled);
		// The banner ad shows when leaving the shop, hides on opening it and shows again on
		// weaponPlayBT, which also restores time.
		Assert.True(Play.Ads.BannerShown);
		Play.Click(City, "shopmanager.weaponshopBT");
		Assert.False(Play.Ads.BannerShown);
		Play.Click(City, "shopmanager.weaponPlayBT");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Play.Ads.BannerShown);
		Assert.False(shop.weaponTotalPriceTXT.enabled);
		Play.NoErrors();
	}

	[Fact]
	public void ShopRefusesABoughtGunAndTakesTheExactPrice()
	{
		Play.Level(1, "Total_Money", 25000, "SHOTGUN_PURCHASE", 2);
		shopmanager shop = Play.Get<shopmanager>(City);
		// A gun already stored as bought starts without its lock.
		Assert.False(shop.shortgunlock.enabled);
		Play.Click(City, "shopmanager.shotgunBT");
		Play.Click(City, "shopmanager.equipBT");
		// Buying the owned shotgun again is refused, so neither the money nor its key changes.
		Assert.Equal(25000, Play.Pref("Total_Money"));
		Assert.Equal(2, Play.Pref("SHOTGUN_PURCHASE"));

		Play.Click(City, "shopmanager.RocketBT");
		Play.Click(City, "shopmanager.equipBT");
		// Exactly 25000 buys the rocket and leaves 0, and the second equip with 0 money is a
		// no-op.
		Assert.Equal(0, Play.Pref("Total_Money"));
		Assert.False(shop.rocketlock.enabled);
		Play.Click(City, "shopmanager.RocketBT");
		Play.Click(City, "shopmanager.equipBT");
		Assert.Equal(0, Play.Pref("Total_Money"));
		Assert.Equal(5, Play.Pref("rocket_PURCHASE"));
		Play.NoErrors();
	}

	[Fact]
	public void PagerShowsEachGunWithItsLockAndStoresTheChoice()
	{
		// Only the pistol (page 0) and the AK47 (page 2) are bought, so page 1 is the locked
		// shotgun.
		Play.Level(1, "PISTOL_PURCHASE", 1, "AK47_PURCHASE", 3);
		Pages(0, false);
		Play.Click(City, "PlayAreaUIControl.rightclick");
		Pages(1, true);
		// A short wait leaves the page unchanged, so the pager moves only on clicks.
		Play.Wait(0.1f);
		Pages(1, true);
		Play.Click(City, "PlayAreaUIControl.rightclick");
		Pages(2, false);
		Play.Click(City, "PlayAreaUIControl.leftclick");
		Pages(1, true);
		Play.Click(City, "PlayAreaUIControl.leftclick");
		Pages(0, false);

		// From level 10 on, the pager steps two pages at a time, 0 → 2 and back, skipping the
		// shotgun page.
		Play.Level(10, "PISTOL_PURCHASE", 1, "AK47_PURCHASE", 3);
		Play.Click(City, "PlayAreaUIControl.rightclick");
		Pages(2, false);
		Play.Click(City, "PlayAreaUIControl.leftclick");
		Pages(0, false);
		Play.NoErrors();
	}

	[Fact]
	public void PagerStopsAtBothEndsAlsoOnTheDoubleStep()
	{
		// Only the rocket is bought, so the pistol page starts locked and the stored gun is 100.
		Play.Level(12, "rocket_PURCHASE", 5);
		Pages(0, true);
		// Paging left on page 0 stays at 0, and paging right on page 4 stays at 4, which matches
		// the double step from level 12.
		Play.Click(City, "PlayAreaUIControl.leftclick");
		Pages(0, true);
		Play.Click(City, "PlayAreaUIControl.rightclick");
		Pages(2, true);
		Play.Click(City, "PlayAreaUIControl.rightclick");
		Pages(4, false);
		Play.Click(City, "PlayAreaUIControl.rightclick");
		Pages(4, false);
		Play.Click(City, "PlayAreaUIControl.leftclick");
		Pages(2, true);
		Play.NoErrors();
	}

	[Fact]
	public void EachGunFiresItsShotSoundAndClipAndCoolsDown()
	{
		Play.Level(1, "PISTOL_PURCHASE", 1, "SHOTGUN_PURCHASE", 2, "AK47_PURCHASE", 3, "machinegun_PURCHASE", 4, "rocket_PURCHASE", 5);
		FireBullet fire = Play.Get<FireBullet>(Player);
		Animation anim = Play.Get<Animation>(Player);
		BGSound sound = Play.Sound;

		Play.Click(Player, "FireBullet.bulletfire");
		// One pistol shot spawns one Bullet clone.
		Assert.Single(Play.Clones("Bullet(Clone)"));
		Assert.True(sound.PistolSound.isPlaying);
		Assert.Equal("kali_pistol", anim.clip);
		// Firing sets the static camera flag and hides the joystick until joypossion restores
		// both.
		Assert.True(FireBullet.CameraPosChange);
		Assert.False(fire.joy.activeSelf);
		Play.Wait(0.9f);
		// The pistol's cooldown lasts about one second: FIRETIME is still 1 at 0.9 s and is 0 at
		// 1.1 s.
		Assert.Equal(1, fire.FIRETIME);
		Play.Wait(0.2f);
		Assert.Equal(0, fire.FIRETIME);

		Play.Click(City, "PlayAreaUIControl.rightclick");
		Play.Click(Player, "FireBullet.bulletfire");
		Assert.Equal("kali_shootgun", anim.clip);
		// The shotgun fires after a delay. At 1.2 s only the pistol's bullet exists, and at 1.4 s
		// there is a second one, though the sound is already playing.
		Play.Wait(1.2f);
		Assert.True(sound.ShotgunSound.isPlaying);
		Assert.Single(Play.Clones("Bullet(Clone)"));
		Play.Wait(0.2f);
		Assert.Equal(2, Play.Clones("Bullet(Clone)").Length);
		Play.Wait(1f);
		// The shotgun's cooldown ends between 2.4 s and 2.6 s after the click.
		Assert.Equal(1, fire.FIRETIME);
		Play.Wait(0.2f);
		Assert.Equal(0, fire.FIRETIME);

		string[] clips = { "kali_rifile", "kali_machin_gun" };
		AudioSource[] sounds = { sound.AK47Sound, sound.MachinegunSound };
		for (int i = 0; i < 2; i++)
		{
			Play.Click(City, "PlayAreaUIControl.rightclick");
			int before = Play.Clones("Bullet(Clone)").Length;
			Play.Click(Player, "FireBullet.bulletfire");
			Assert.Equal(clips[i], anim.clip);
			Assert.True(sounds[i].isPlaying);
			Play.Wait(0.6f);
			Play.Click(Player, "FireBullet.bulletfireStop");
			int fired = Play.Clones("Bullet(Clone)").Length;
			// The automatic guns keep firing while held, and 0.6 s yields 5 to 8 bullets. After
			// bulletfireStop no more bullets appear, and FIRETIME is already 0.
			Assert.InRange(fired - before, 5, 8);
			Assert.Equal(0, fire.FIRETIME);
			Play.Wait(0.5f);
			Assert.Equal(fired, Play.Clones("Bullet(Clone)").Length);
		}

		Play.Click(City, "PlayAreaUIControl.rightclick");
		Play.Click(Player, "FireBullet.bulletfire");
		// The rocket spawns its own rocket clone rather than a Bullet.
		Assert.Single(Play.Clones("rocket(Clone)"));
		Assert.True(sound.RPGsound.isPlaying);
		Assert.Equal("kali_rpg", anim.clip);

		// joypossion clears the camera flag, shows the joystick again, disables joPOs and returns
		// to the idle clip.
		Play.Click(Player, "FireBullet.joypossion");
		Assert.False(FireBullet.CameraPosChange);
		Assert.True(fire.joy.activeSelf);
		Assert.False(fire.joPOs.enabled);
		Assert.Equal("kali_idle", anim.clip);
		Play.NoErrors();
	}

	[Fact]
	public void CooldownAndALockedGunHoldBackShots()
	{
		Play.Level(1, "PISTOL_PURCHASE", 1);
		Play.Click(Player, "FireBullet.bulletfire");
		// A second click right after the first is swallowed by the cooldown, and so is a click at
		// 0.9 s. Only the click at 1.1 s adds the second bullet.
		Play.Click(Player, "FireBullet.bulletfire");
		Play.Wait(0.9f);
		Play.Click(Player, "FireBullet.bulletfire");
		Assert.Single(Play.Clones("Bullet(Clone)"));
		Play.Wait(0.2f);
		Play.Click(Player, "FireBullet.bulletfire");
		Assert.Equal(2, Play.Clones("Bullet(Clone)").Length);

		Play.Wait(1.1f);
		// One page right lands on the shotgun, which is not bought. Its click fires nothing, even
		// after the shotgun's delay, and leaves FIRETIME at 0.
		Play.Click(City, "PlayAreaUIControl.rightclick");
		Play.Click(Player, "FireBullet.bulletfire");
		Play.Wait(1.5f);
		Assert.Equal(2, Play.Clones("Bullet(Clone)").Length);
		Assert.Equal(0, Play.Get<FireBullet>(Player).FIRETIME);
		Play.Click(Player, "FireBullet.joypossion");
		Play.NoErrors();
	}

	/// <summary>With the AK47 bought, pages to it (one double step from level 10 on) and fires it for a while: its bullets.</summary>
	static GameObject[] Shots(int level, float seconds, params object[] prefs)
	{
		Play.Level(level, prefs.Concat(new object[] { "AK47_PURCHASE", 3 }).ToArray());
		// Below level 10, two single steps reach page 2. From 10 on, one double step does.
		for (int step = level < 10 ? 2 : 1; step > 0; step--)
			Play.Click(City, "PlayAreaUIControl.rightclick");
		Play.Click(Player, "FireBullet.bulletfire");
		Play.Wait(seconds);
		Play.Click(Player, "FireBullet.bulletfireStop");
		Play.Click(Player, "FireBullet.joypossion");
		return Play.Clones("Bullet(Clone)");
	}

	static void Hit(GameObject bullet, GameObject target)
	{
		// Contact must report the collision as handled, and the bullet must be destroyed by it.
		Assert.True(EngineHost.Contact("collide", bullet, target));
		Assert.True(bullet == null);
	}

	[Fact]
	public void BulletsHurtEachTargetDropMoneyAndBlowUpAPoliceCar()
	{
		GameObject[] shots = Shots(14, 2f, "Total_Money", 0);
		// The test spends 16 bullets: 1 mafia, 1 gang member, 3 citizens, 1 drop zone and 10 on
		// the car.
		Assert.True(shots.Length >= 16);
		int next = 0;

		GameObject mafia = Play.Obj("Male_Character/mafia_1");
		Hit(shots[next++], mafia);
		// One AK47 bullet leaves 65 health and shows the health canvas. A mafia member drops no
		// money.
		Assert.Equal(65f, mafia.GetComponent<mafiaFightControl>().mafiahealth);
		Assert.True(mafia.GetComponent<mafiaFightControl>().mafiaHealthcanvas.enabled);
		Assert.Empty(Play.Clones("money(Clone)"));

		GameObject gang = Play.Obj("Male_Character/jules_male1");
		Hit(shots[next++], gang);
		Assert.Equal(65f, gang.GetComponent<mafia_bag_gang_fight>().policeHealth);
		// A gang member drops money 0.1 above its own position.
		Assert.Equal(gang.transform.position.y + 0.1f, Play.Clones("money(Clone)").Single().transform.position.y, 3);

		foreach (string name in new[] { "girl1", "male1", "woman1" })
		{
			GameObject citizen = Play.Obj("Citizen_character/" + name);
			Hit(shots[next++], citizen);
			// One bullet kills a citizen and stops its wandering.
			Assert.Equal(0f, citizen.GetComponent<womanFightControl1>().MaleHealth);
			Assert.False(citizen.GetComponent<WanderMale>().enabled);
		}
		// The four money clones are the gang member's and the three citizens'. Total_Money rises
		// from 0 to 300 during these hits.
		Assert.Equal(4, Play.Clones("money(Clone)").Length);
		Assert.Equal(300, Play.Pref("Total_Money"));
		Assert.True(Play.Sound.GirlHit.isPlaying);

		// The drop zone still destroys a bullet that reaches it.
		Hit(shots[next++], Play.Obj("dropzone"));

		GameObject car = Play.Obj("airandom2");
		cardamage damage = car.GetComponent<cardamage>();
		for (int i = 1; i < 10; i++)
			Hit(shots[next++], car);
		// Nine hits leave 10 health and the tenth reaches 0, so each bullet takes 10 from the
		// police car.
		Assert.Equal(10f, damage.MaleHealth);
		Assert.True(car.activeSelf);
		Assert.Empty(Play.Clones("Bomb_Blast(Clone)"));
		Hit(shots[next++], car);
		Assert.Equal(0f, damage.MaleHealth);
		Assert.False(car.activeSelf);
		Assert.Single(Play.Clones("Bomb_Blast(Clone)"));
		// A destroyed car is deactivated, leaves a blast, spawns the airandom2 (1) clone and pays
		// 1000, taking the money from 300 to 1300.
		Assert.Single(Play.Clones("airandom2 (1)(Clone)"));
		Assert.Equal(1300, Play.Pref("Total_Money"));
		Assert.True(Play.Sound.tankblast.isPlaying);
		Play.NoErrors();
	}

	[Fact]
	public void BulletsHurtThePoliceTheBagManAndTheBriefcaseManOnTheirLevels()
	{
		string[] targets = { "police_walk", "male_2_with_bag", "male_brifcase" };
		int[] levels = { 7, 6, 8 };
		for (int i = 0; i < 3; i++)
		{
			// Each target exists only on its own level (police 7, bag man 6, briefcase man 8). A
			// 0.05 s burst gives the one bullet needed.
			GameObject[] shots = Shots(levels[i], 0.05f);
			GameObject target = Play.Obj(targets[i]);
			Hit(shots[0], target);
			float health = i == 0 ? target.GetComponent<policefight>().mafiahealth
				: i == 1 ? target.GetComponent<bag_man_death>().MaleHealth : target.GetComponent<male_brifcast>().MaleHealth;
			Assert.Equal(65f, health);
			// The police target is skipped here, and only the other two are checked for a child
			// canvas.
			Assert.True(i == 0 || Play.Get<Canvas>(targets[i] + "/canvas").enabled);
			Assert.Equal(target.transform.position.y + 0.1f, Play.Clones("money(Clone)").Single().transform.position.y, 3);
			Assert.Contains(Play.Sound.ManHit, s => s.isPlaying);
		}
		Play.NoErrors();
	}
}
