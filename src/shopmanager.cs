/*
 * Drives a weapon shop screen with five weapons. Each preview button shows that weapon's large
 * image, price text and group of four objects, hides the other weapons' ones, and records the
 * choice in CurentWeapon. equipBT then buys the recorded weapon out of the Total_Money balance
 * kept in PlayerPrefs. Purchase state lives only in one PlayerPrefs key per weapon, and CheckLOck
 * shows each lock image while its key is zero or below. weaponshopBT pauses time and opens the
 * shop canvas; weaponPlayBT and weaponback resume time, close it, reset the player animation and
 * switch banners through the ads component on the Ads object.
 */
using UnityEngine;
using UnityEngine.UI;

public class shopmanager : MonoBehaviour {

/// <summary>
/// Indexed by weapon in preview order: 0 pistol, 1 shotgun, 2 ak47, 3 machinegun, 4 rocket. Every
/// preview method writes indices 0 to 4, so the array needs at least five entries.
/// </summary>
public RawImage[] Big_Gun;
/// <summary>
/// Each of these five arrays needs at least four entries, because the preview methods switch
/// exactly indices 0 to 3. Each preview turns its own group on and the other sixteen objects off.
/// </summary>
public GameObject[] pistol_damge;
public GameObject[] shotgun_damge;
public GameObject[] ak47_damge;
public GameObject[] machinegun_damge;
public GameObject[] rpg_damge;

public  Text totalmoney;
public Text pistolPriceTXT;
public Text shotgunPriceTXT;
public Text ak47priceTXT;
public Text machingunPriceTXT;
public Text rockePriceTXT;
public Text weaponTotalPriceTXT;

/// <summary>
/// Lock overlays, one per weapon. Only CheckLOck and the pistol branch of equipBT change them.
/// </summary>
public RawImage weaponlock;
public RawImage shortgunlock;
public RawImage ak47lock;
public RawImage machinlock;
public RawImage rocketlock;

public Image damage;
public Image zoom;
public Image firerate;
public Image clip;

public Canvas choseweaponcanvas;
	
	/// <summary>
	/// Prices in the same units as Total_Money. equipBT compares the balance with these values and
	/// subtracts them.
	/// </summary>
	private int  PistolPrice = 5000;
	private int  ShotGunPrice = 10000;
	private int Ak47Price = 8000;
	private int MachineGunPrice = 20000;
	private int RocketPrice = 25000;

	/// <summary>
	/// Weapon chosen by the last preview: 1 pistol, 2 shotgun, 3 ak47, 4 machinegun, 5 rocket. It
	/// starts at 1 to match the pistol display set up in Start, so equipBT before any preview click
	/// targets the pistol.
	/// </summary>
	private int CurentWeapon=1;


									//*********start function************//

	void Start ()
	{
		// Start sets up the same screen as PistolBt but without the click sound, so the display
		// agrees with CurentWeapon being 1.
		Big_Gun[0].enabled = true;
		Big_Gun[1].enabled = false;
		Big_Gun[2].enabled = false;
		Big_Gun[3].enabled = false;
		Big_Gun[4].enabled = false;

		damage.enabled = true;
		zoom.enabled = true;
		firerate.enabled = true;
		clip.enabled = true;
		// Stat bars are fill fractions from 0 to 1. These are the pistol values, set again by the
		// pistol preview; the shotgun preview sets its own numbers. The ak47, machinegun and rocket
		// previews leave the bars as they were.
		damage.fillAmount = 0.29f;
		zoom.fillAmount = 0.31f;
		firerate.fillAmount = 0.27f;
		clip.fillAmount = 0.25f;

		pistol_damge [0].SetActive (true);
		pistol_damge [1].SetActive (true);
		pistol_damge [2].SetActive (true);
		pistol_damge [3].SetActive (true);

		shotgun_damge [0].SetActive (false);
		shotgun_damge [1].SetActive (false);
		shotgun_damge [2].SetActive (false);
		shotgun_damge [3].SetActive (false);

		ak47_damge [0].SetActive (false);
		ak47_damge [1].SetActive (false);
		ak47_damge [2].SetActive (false);
		ak47_damge [3].SetActive (false);

		machinegun_damge [0].SetActive (false);
		machinegun_damge [1].SetActive (false);
		machinegun_damge [2].SetActive (false);
		machinegun_damge [3].SetActive (false);

		rpg_damge [0].SetActive (false);
		rpg_damge [1].SetActive (false);
		rpg_damge [2].SetActive (false);
		rpg_damge [3].SetActive (false);

		// Lock images follow the stored purchase keys, so weapons bought in an earlier session
		// start unlocked.
		CheckLOck ();

		// The shop canvas and the balance text start hidden; weaponshopBT and clicklockBT_Gunshop
		// open them.
		choseweaponcanvas.enabled = false;
		weaponTotalPriceTXT.enabled = false;
		pistolPriceTXT.enabled =  true;
		shotgunPriceTXT.enabled = false;
		ak47priceTXT.enabled = false;
		machingunPriceTXT.enabled = false;
		rockePriceTXT.enabled = false;

	
	}
	
	void Update ()
	{
		



		// The balance is refreshed every frame, so a purchase made by equipBT shows on the next
		// frame. GetInt returns 0 for a missing key, so a new player sees 0.
		totalmoney.text = "" + PlayerPrefs.GetInt ("Total_Money");
		weaponTotalPriceTXT.text = "" + PlayerPrefs.GetInt ("Total_Money");

	
	}

	/// <summary>
	/// Plays the button effect through the BGSound component on the object named ForSound.
	/// GameObject.Find returns null when no active object has that name, and the next line would
	/// then throw.
	/// </summary>
	public void FindSoundObj ()
	{
		GameObject SoundEffectObj = GameObject.Find ("ForSound");
		BGSound SoundEffectScript = SoundEffectObj.GetComponent<BGSound> ();
		SoundEffectScript.BTEffect ();
	
	}
	/// <summary>
	/// Opens the shop the same way weaponshopBT does, but leaves Time.timeScale unchanged.
	/// </summary>
	public void clicklockBT_Gunshop()
	{
		choseweaponcanvas.enabled = true;
		weaponTotalPriceTXT.enabled = true;
		GameObject AdsOBj = GameObject.Find ("Ads");
		GoogleMobileAdsDemoScript MobAdsScript = AdsOBj.GetComponent<GoogleMobileAdsDemoScript> ();
		MobAdsScript.HideBannerAds ();
		MobAdsScript.HideBannerTop ();
	}


	/// <summary>
	/// A key that was never set reads as 0 and counts as locked. Any positive value counts as
	/// bought, so all the different values that equipBT stores (1 to 5) unlock.
	/// </summary>
	public void CheckLOck ()

	{
		
		if (PlayerPrefs.GetInt ("PISTOL_PURCHASE") <= 0) {
			weaponlock.enabled = true;
		} else {
			weaponlock.enabled = false;
		}	
		
		if (PlayerPrefs.GetInt ("SHOTGUN_PURCHASE") <= 0) {
			shortgunlock.enabled = true;
		} else {
			shortgunlock.enabled = false;
		}
		
		
		if (PlayerPrefs.GetInt ("AK47_PURCHASE") <= 0) {
			ak47lock.enabled = true;
		} else {
			ak47lock.enabled = false;
		}
		
		
		if (PlayerPrefs.GetInt ("machinegun_PURCHASE") <= 0) {
			machinlock.enabled = true;
		} else {
			machinlock.enabled = false;
		}
		
		
		if (PlayerPrefs.GetInt ("rocket_PURCHASE") <= 0) {
			rocketlock.enabled = true;
		} else {
			rocketlock.enabled = false;
		}




	}

	public void equipBT()
	{
		FindSoundObj ();
		// Each branch buys only when the weapon's key is still 0 or below and the balance covers
		// the price; otherwise nothing is stored. Example: with a balance of 12000 and
		// CurentWeapon 2, the code stores 2 under SHOTGUN_PURCHASE and leaves 12000 - 10000 =
		// 2000. A second press changes nothing because the key is now positive.
		if (CurentWeapon == 1) {
			if (PlayerPrefs.GetInt ("PISTOL_PURCHASE") <= 0 && PlayerPrefs.GetInt ("Total_Money") >= PistolPrice) {
				PlayerPrefs.SetInt ("PISTOL_PURCHASE", 1);
				// The purchase flag is written first. The balance is then read again, reduced by
				// the price and written back.
				PlayerPrefs.SetInt ("Total_Money", PlayerPrefs.GetInt ("Total_Money") - PistolPrice);
				weaponlock.enabled = false;
			
			}
		}else if (CurentWeapon == 2) {

			Debug.Log ("gd123");
			if (PlayerPrefs.GetInt ("SHOTGUN_PURCHASE") <= 0&& PlayerPrefs.GetInt ("Total_Money") >= ShotGunPrice) {
				PlayerPrefs.SetInt ("SHOTGUN_PURCHASE", 2);
				PlayerPrefs.SetInt ("Total_Money", PlayerPrefs.GetInt ("Total_Money") - ShotGunPrice);
				
			
			}
		}else if (CurentWeapon == 3) {
			Debug.Log ("ak47");
			if (PlayerPrefs.GetInt ("AK47_PURCHASE") <= 0&& PlayerPrefs.GetInt ("Total_Money") >= Ak47Price) {
				PlayerPrefs.SetInt ("AK47_PURCHASE", 3);
				PlayerPrefs.SetInt ("Total_Money", PlayerPrefs.GetInt ("Total_Money") - Ak47Price);
				
				
			}
		}else if (CurentWeapon == 4) {
			Debug.Log ("machingun");
			if (PlayerPrefs.GetInt ("machinegun_PURCHASE") <= 0&& PlayerPrefs.GetInt ("Total_Money") >= MachineGunPrice) {
				PlayerPrefs.SetInt ("machinegun_PURCHASE", 4);
				PlayerPrefs.SetInt ("Total_Money", PlayerPrefs.GetInt ("Total_Money") - MachineGunPrice);
				
				
			}
		}else if (CurentWeapon == 5) 
		{
			if (PlayerPrefs.GetInt ("rocket_PURCHASE") <= 0&& PlayerPrefs.GetInt ("Total_Money") >= RocketPrice) {
				PlayerPrefs.SetInt ("rocket_PURCHASE", 5);
				PlayerPrefs.SetInt ("Total_Money", PlayerPrefs.GetInt ("Total_Money") - RocketPrice);
				Debug.Log ("dg");
				
			}
		}
			// Runs after every branch, whether a purchase happened or not, so the locks match the
			// stored keys. This call is what hides the lock for weapons 2 to 5, because their
			// branches never touch their lock images.
			CheckLOck ();

			
		
	}
		
		



	/// <summary>
	/// Every preview follows the same pattern: click sound, one large image, one price text,
	/// CurentWeapon set, then its four objects on and all the others off.
	/// </summary>
	public void shotgunBT()
	{
		FindSoundObj ();
		Big_Gun[0].enabled = false;
		Big_Gun[1].enabled = true;
		Big_Gun[2].enabled = false;
		Big_Gun[3].enabled = false;
		Big_Gun[4].enabled = false;

		// Nothing in this class disables the bars, so turning them on here only matters if
		// something else has turned them off.
		damage.enabled = true;
		zoom.enabled = true;
		firerate.enabled = true;
		clip.enabled = true;
		damage.fillAmount = 0.41f;
		zoom.fillAmount = 0.36f;
		firerate.fillAmount = 0.39f;
		clip.fillAmount = 0.22f;

		pistolPriceTXT.enabled = false;
		shotgunPriceTXT.enabled = true;
		ak47priceTXT.enabled = false;
		machingunPriceTXT.enabled = false;
		rockePriceTXT.enabled = false;
		CurentWeapon = 2;

		shotgun_damge [0].SetActive (true);
		shotgun_damge [1].SetActive (true);
		shotgun_damge [2].SetActive (true);
		shotgun_damge [3].SetActive (true);

		ak47_damge [0].SetActive (false);
		ak47_damge [1].SetActive (false);
		ak47_damge [2].SetActive (false);
		ak47_damge [3].SetActive (false);


		machinegun_damge [0].SetActive (false);
		machinegun_damge [1].SetActive (false);
		machinegun_damge [2].SetActive (false);
		machinegun_damge [3].SetActive (false);
		
		pistol_damge [0].SetActive (false);
		pistol_damge [1].SetActive (false);
		pistol_damge [2].SetActive (false);
		pistol_damge [3].SetActive (false);

		rpg_damge [0].SetActive (false);
		rpg_damge [1].SetActive (false);
	 rpg_damge [2].SetActive (false);
		rpg_damge [3].SetActive (false);

	}
	
	/// <summary>
	/// This preview writes no stat bar values, so the bars keep whatever the previous preview or
	/// Start set.
	/// </summary>
	public void ak47GunBT()
	{
		FindSoundObj ();
		Big_Gun[0].enabled = false;
		Big_Gun[1].enabled = false;
		Big_Gun[2].enabled = true;
		Big_Gun[3].enabled = false;
		Big_Gun[4].enabled = false;
	
		
		
		pistolPriceTXT.enabled = false;
		shotgunPriceTXT.enabled = false;
		ak47priceTXT.enabled = true;
		machingunPriceTXT.enabled = false;
		rockePriceTXT.enabled = false; 
		CurentWeapon = 3;

		ak47_damge [0].SetActive (true);
		ak47_damge [1].SetActive (true);
		ak47_damge [2].SetActive (true);
		ak47_damge [3].SetActive (true);
	
		
		machinegun_damge [0].SetActive (false);
		machinegun_damge [1].SetActive (false);
		machinegun_damge [2].SetActive (false);
		machinegun_damge [3].SetActive (false);
		
		shotgun_damge [0].SetActive (false);
		shotgun_damge [1].SetActive (false);
		shotgun_damge [2].SetActive (false);
		shotgun_damge [3].SetActive (false);
	
		
		pistol_damge [0].SetActive (false);
		pistol_damge [1].SetActive (false);
		pistol_damge [2].SetActive (false);
		pistol_damge [3].SetActive (false);
		
		rpg_damge [0].SetActive (false);
		rpg_damge [1].SetActive (false);
		rpg_damge [2].SetActive (false);
		rpg_damge [3].SetActive (false);
	}


	public void machingunBT()
	{
		FindSoundObj ();
		Big_Gun[0].enabled = false;
		Big_Gun[1].enabled = false;
		Big_Gun[2].enabled = false;
		Big_Gun[3].enabled = true;
		Big_Gun[4].enabled = false;
	
		
		
		pistolPriceTXT.enabled = false;
		shotgunPriceTXT.enabled = false;
		ak47priceTXT.enabled = false;
		machingunPriceTXT.enabled = true;
		rockePriceTXT.enabled = false;
		CurentWeapon = 4;

		machinegun_damge [0].SetActive (true);
		machinegun_damge [1].SetActive (true);
		machinegun_damge [2].SetActive (true);
		machinegun_damge [3].SetActive (true);
		
		shotgun_damge [0].SetActive (false);
		shotgun_damge [1].SetActive (false);
		shotgun_damge [2].SetActive (false);
		shotgun_damge [3].SetActive (false);
		
		ak47_damge [0].SetActive (false);
		ak47_damge [1].SetActive (false);
		ak47_damge [2].SetActive (false);
		ak47_damge [3].SetActive (false);
		
		pistol_damge [0].SetActive (false);
		pistol_damge [1].SetActive (false);
		pistol_damge [2].SetActive (false);
		pistol_damge [3].SetActive (false);
	
		rpg_damge [0].SetActive (false);
		rpg_damge [1].SetActive (false);
		rpg_damge [2].SetActive (false);
		rpg_damge [3].SetActive (false);
		
	}



	
	
	
	
	public void PistolBt()
	{
		
		FindSoundObj ();
		Big_Gun[0].enabled = true;
		Big_Gun[1].enabled = false;
		Big_Gun[2].enabled = false;
		Big_Gun[3].enabled = false;
		Big_Gun[4].enabled = false;
		
	
	
		damage.fillAmount = 0.29f;
		zoom.fillAmount = 0.31f;
		firerate.fillAmount = 0.27f;
		clip.fillAmount = 0.25f;
		
		pistolPriceTXT.enabled = true;
		shotgunPriceTXT.enabled = false;
		ak47priceTXT.enabled = false;
		machingunPriceTXT.enabled = false;
		rockePriceTXT.enabled = false;
		CurentWeapon = 1;

		pistol_damge [0].SetActive (true);
		pistol_damge [1].SetActive (true);
		pistol_damge [2].SetActive (true);
		pistol_damge [3].SetActive (true);
	
		
		shotgun_damge [0].SetActive (false);
		shotgun_damge [1].SetActive (false);
		shotgun_damge [2].SetActive (false);
		shotgun_damge [3].SetActive (false);
		
		ak47_damge [0].SetActive (false);
		ak47_damge [1].SetActive (false);
		ak47_damge [2].SetActive (false);
		ak47_damge [3].SetActive (false);
		
		machinegun_damge [0].SetActive (false);
		machinegun_damge [1].SetActive (false);
		machinegun_damge [2].SetActive (false);
		machinegun_damge [3].SetActive (false);
	
		rpg_damge [0].SetActive (false);
		rpg_damge [1].SetActive (false);
		rpg_damge [2].SetActive (false);
		rpg_damge [3].SetActive (false);

	}
	
	public void RocketBT()
	{
		FindSoundObj ();
		Big_Gun[0].enabled = false;
		Big_Gun[1].enabled = false;
		Big_Gun[2].enabled = false;
		Big_Gun[3].enabled = false;
		Big_Gun[4].enabled = true;
		
		
		pistolPriceTXT.enabled = false;
		shotgunPriceTXT.enabled = false;
		ak47priceTXT.enabled = false;
		machingunPriceTXT.enabled = false;
		rockePriceTXT.enabled = true;
		CurentWeapon = 5;
	
		rpg_damge [0].SetActive (true);
		rpg_damge [1].SetActive (true);
		rpg_damge [2].SetActive (true);
		rpg_damge [3].SetActive (true);
		
		pistol_damge [0].SetActive (false);
		pistol_damge [1].SetActive (false);
		pistol_damge [2].SetActive (false);
		pistol_damge [3].SetActive (false);
		
		shotgun_damge [0].SetActive (false);
		shotgun_damge [1].SetActive (false);
		shotgun_damge [2].SetActive (false);
		shotgun_damge [3].SetActive (false);
		
		ak47_damge [0].SetActive (false);
		ak47_damge [1].SetActive (false);
		ak47_damge [2].SetActive (false);
		ak47_damge [3].SetActive (false);
		
		machinegun_damge [0].SetActive (false);
		machinegun_damge [1].SetActive (false);
		machinegun_damge [2].SetActive (false);
		machinegun_damge [3].SetActive (false);
	
	}

	/// <summary>
	/// Setting timeScale to 0 pauses time-scaled updates while the shop is open; weaponPlayBT and
	/// weaponback set it back to 1.
	/// </summary>
	public void weaponshopBT()
	{
		

		FindSoundObj ();

		Time.timeScale = 0;
		// The balance text is shown together with the canvas; Update keeps filling it in even
		// while it is hidden.
		weaponTotalPriceTXT.enabled = true;
		choseweaponcanvas.enabled = true;
		GameObject AdsOBj = GameObject.Find ("Ads");
		GoogleMobileAdsDemoScript MobAdsScript = AdsOBj.GetComponent<GoogleMobileAdsDemoScript> ();
		MobAdsScript.HideBannerAds ();
		MobAdsScript.HideBannerTop ();



	
	}

	/// <summary>
	/// Undoes weaponshopBT: time runs again, the canvas and balance text hide, and the player's
	/// animation is stopped and crossfaded to another clip. The bottom banner is shown again and
	/// the top banner stays hidden.
	/// </summary>
	public void weaponPlayBT()
	{
		FindSoundObj ();
		Time.timeScale = 1;
		weaponTotalPriceTXT.enabled = false;
		choseweaponcanvas.enabled = false;
		GameObject AdsOBj = GameObject.Find ("Ads");

		// Throws if no active object is named mainPlayer or if that object has no Animation
		// component.
		GameObject playerObj = GameObject.Find ("mainPlayer");
		playerObj.GetComponent<Animation>().Stop("kali_run");
		playerObj.GetComponent<Animation>().CrossFade("kali_idle");




		// Uses the Ads object found earlier in this method, before the player animation calls.
		GoogleMobileAdsDemoScript MobAdsScript = AdsOBj.GetComponent<GoogleMobileAdsDemoScript> ();
		MobAdsScript.ShowBannerAds ();
		MobAdsScript.HideBannerTop ();
		
	}

	/// <summary>
	/// Has the same effects as weaponPlayBT; the only difference is that here the Ads object is
	/// looked up after the animation calls.
	/// </summary>
	public void weaponback()
	{
		FindSoundObj ();
		Time.timeScale = 1;
		weaponTotalPriceTXT.enabled = false;
		choseweaponcanvas.enabled = false;
		GameObject playerObj = GameObject.Find ("mainPlayer");
		playerObj.GetComponent<Animation>().Stop("kali_run");
		playerObj.GetComponent<Animation>().CrossFade("kali_idle");


		// As in the other handlers, a missing Ads object or ads component makes the calls below
		// throw.
		GameObject AdsOBj = GameObject.Find ("Ads");
		GoogleMobileAdsDemoScript MobAdsScript = AdsOBj.GetComponent<GoogleMobileAdsDemoScript> ();
		MobAdsScript.ShowBannerAds ();
		MobAdsScript.HideBannerTop ();
			
	}





}
