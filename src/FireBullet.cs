/*
 * Drives the player's ranged attack. bulletfire reads the selected weapon index from the
 * PlayerPrefs key "gun", shows the matching weapon model, and plays its animation and sound. It
 * then spawns bullets or a rocket, plus muzzle flashes and smoke. A cooldown held in FIRETIME
 * blocks new shots until BulletDelay clears it, and the static CameraPosChange flag tells Update
 * to ease the camera into an aiming pose and back. Automatic weapons loop in coroutines started by
 * name so that bulletfireStop can halt them, and joypossion restores the joystick and returns the
 * camera.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FireBullet : MonoBehaviour {
		public GameObject Bullet;
		public GameObject rocketbull;
		public Animation player;
	
		//For Shooting Weapons 
		public GameObject pistol;
 		public GameObject shotgun; 
		public GameObject ak47;
 		public GameObject machinegun;
 		public GameObject RPG;

		public GameObject joy;

		public GameObject machinPOint;
		public GameObject pistolPoint;
	    public Camera CameraPOS;
	/// <summary>
	/// Static, so one value is shared by every instance and readable from any class; true sends the
	/// camera toward the aiming pose in Update, false back to the default pose.
	/// </summary>
	public static bool    CameraPosChange;

	public RawImage kickBT11;
	public RawImage punchBT11;
	public RawImage up11;
	public RawImage down11;

	public RawImage fireBT1 ;
    	private float MilanX = 1.5f;
		private float MilanY = 2.8f;
	    public GameObject Terrorist_Mozzel;
		public GameObject machineGun_mozzel;
		public GameObject Terrorist_Mozzel_Pos;
		public GameObject Pistol_mozeel_point;
		public GameObject ak47_point;
		public GameObject shotgun_point;

		/// <summary>
		/// Each muzzle flash picks one of these at random; it must hold at least one entry, because
		/// Random.Range(0, 0) returns 0 and materials[0] would then be out of range.
		/// </summary>
		public Material[] materials; 

		public GameObject somke_effect;
		public GameObject machin_somke;
		public GameObject Pistol_somke_point;
		public GameObject ak47_somke_point;
		public GameObject shotgun_somke_point;
	    public Rect position;
		/// <summary>
		/// Fire lock: 0 allows a shot, 1 blocks further shots until BulletDelay sets it back to 0.
		/// </summary>
		public int FIRETIME ;

    public 	bool g;
    public GameObject stickOJK;
    public RawImage joPOs;

	void Start()
	{
	   	//Disabling all the weapons 
	   	pistol.SetActive(false);
 		shotgun.SetActive(false); 
 		ak47.SetActive(false);
 		machinegun.SetActive(false);
 		RPG.SetActive(false);
		fireBT1.enabled = false;
		joPOs.enabled = false;
	
	   
	   // A stored pistol purchase selects index 0, the pistol. Otherwise, including a missing key
	   // read as 0, "gun" becomes 100, which matches no branch in bulletfire, so firing does
	   // nothing until another index is stored.
	   if(PlayerPrefs.GetInt("PISTOL_PURCHASE") == 0)
		{
		PlayerPrefs.SetInt("gun",100);
		}
		else
		{
		PlayerPrefs.SetInt("gun",0);
		}
	
	}

	void Update()
	{    if (CameraPosChange)
	    {
		     Vector3 targetPos = new Vector3(0.332f, 1.058f, -0.494f);
		     Quaternion targetRotate = Quaternion.Euler(7.72007f, 2.37849f, 0.3034f);
		       // Slerp by Time.deltaTime times a rate closes a fraction of the remaining gap each
		       // frame, so the camera eases in rather than arriving at a fixed time; at 60 fps,
		       // 0.0167 × 1.5 covers about 2.5% of what is left per frame.
		       CameraPOS.transform.localPosition= Vector3.Slerp(CameraPOS.transform.localPosition, targetPos, Time.deltaTime * 1.5F);
               CameraPOS.transform.localRotation = Quaternion.Slerp(CameraPOS.transform.localRotation, targetRotate, Time.deltaTime * 1F);

		      
	    }
	    else
	    {
		    Vector3 targetPos = new Vector3(0.084f, 0.819f, -1.568f);
		    Quaternion targetRotate = Quaternion.Euler(0, 0, 0);
		    // The return uses higher rates (2.5 and 2) than the move into aim, so the camera
		    // settles back faster.
		    CameraPOS.transform.localPosition= Vector3.Slerp(CameraPOS.transform.localPosition, targetPos, Time.deltaTime * 2.5F);
            CameraPOS.transform.localRotation = Quaternion.Slerp(CameraPOS.transform.localRotation, targetRotate, Time.deltaTime * 2F);
	    }
	   
	}
	
	#region public  functions
	   /// <summary>
	   /// Ends an aiming phase: shows the joystick again, clears CameraPosChange so Update eases
	   /// the camera home, and blends the player back to idle.
	   /// </summary>
	   public void joypossion()
		{
			 joPOs.enabled = false;
		 	 joy.SetActive(true);
	         CameraPosChange=false;
            player.GetComponent<Animation>().CrossFade("kali_idle");

		}

	/// <summary>
	/// Every branch hides the joystick, even during cooldown. Only when FIRETIME is 0 does a branch
	/// fire, start BulletDelay with its cooldown (pistol 1 s, shotgun 2.5 s, AK-47 0.5 s, machine
	/// gun 0.2 s, RPG 2 s) and set FIRETIME to 1.
	/// </summary>
	public void bulletfire()
	{
        
		if(PlayerPrefs.GetInt("gun") == 0) //gun=0 means gun is pistol
		{
		    stickOJK.SetActive(false);
		     joy.SetActive(false);
		    if(FIRETIME == 0)
		    {
		    joPOs.enabled = true;
            joy.SetActive(false);
            CameraPosChange=true;
		    StartCoroutine(BulletDelay(1f));
            GameObject.Find ("ForSound").GetComponent<BGSound>().PistolPlay();
            BuletFire();
			pistol.SetActive(true);
			shotgun.SetActive(false);
			ak47.SetActive(false);
			machinegun.SetActive(false);
			RPG.SetActive(false);
			    player.GetComponent<Animation>().CrossFade("kali_pistol");
	        FIRETIME =1;
	         }
		}
		else if(PlayerPrefs.GetInt("gun") == 1) //gun=1 means gun is shotgun
		{
               stickOJK.SetActive(false);
		     joy.SetActive(false);
		    if(FIRETIME == 0)
		    {
		     joPOs.enabled = true;
             joy.SetActive(false);
               CameraPosChange=true;
		     StartCoroutine(BulletDelay(2.5f));
		    GameObject.Find ("ForSound").GetComponent<BGSound>().ShotGunPlay();
		    // The shotgun round itself leaves 1.3 s later, inside the 2.5 s cooldown.
		    StartCoroutine("shotgundelay");
			shotgun.SetActive(true);
			pistol.SetActive(false);
			ak47.SetActive(false);
			machinegun.SetActive(false);
			RPG.SetActive(false);
			 player.GetComponent<Animation>().CrossFade("kali_shootgun");
			 
			 FIRETIME =1;
		     }

		}
		else if(PlayerPrefs.GetInt("gun") == 2) //gun=2 means gun is ak47
		{
		     stickOJK.SetActive(false);
		     joy.SetActive(false);
		     
		     if(FIRETIME == 0)
		    {
		       joy.SetActive(false);
          CameraPosChange=true;
		     StartCoroutine(BulletDelay(0.5f));
		     joPOs.enabled = true;
			ak47.SetActive(true);
			pistol.SetActive(false);
			shotgun.SetActive(false);
			machinegun.SetActive(false);
			RPG.SetActive(false);
		    // Started by string so bulletfireStop can stop it by the same name; the loop keeps
		    // firing after the 0.5 s cooldown ends, and a later call that finds FIRETIME at 0
		    // starts another loop.
		    StartCoroutine("Ak47Fire");
		    player.GetComponent<Animation>().CrossFade("kali_rifile");
		    FIRETIME =1;
             }
		}
		else if(PlayerPrefs.GetInt("gun") == 3) //gun=3 means gun is machinegun
		{
        stickOJK.SetActive(false);
		     joy.SetActive(false);

		    if(FIRETIME == 0)
		    {
		 	  		     joPOs.enabled = true;
                       joy.SetActive(false);
		      Debug.Log("machingun");
		     CameraPosChange=true;
             StartCoroutine(BulletDelay(0.2f));
			ak47.SetActive(false);
			pistol.SetActive(false);
			shotgun.SetActive(false);
			machinegun.SetActive(true);
			RPG.SetActive(false);
		     StartCoroutine("MGFire");
		      // Play rather than CrossFade, so the machine gun pose starts at once without
		      // blending.
		      player.GetComponent<Animation>().Play("kali_machin_gun");
		    FIRETIME =1;
             }
		}
		else if(PlayerPrefs.GetInt("gun") == 4) //gun=4 means gun is RPG
		{

              stickOJK.SetActive(false);
		     joy.SetActive(false);
		    if(FIRETIME == 0)
		    {
		 	     joPOs.enabled = true;
                  joy.SetActive(false);
              CameraPosChange=true;
              StartCoroutine(BulletDelay(2f));
		    GameObject.Find ("ForSound").GetComponent<BGSound>().RPGPlay();
		    LauncherFire();
			RPG.SetActive(true);
			pistol.SetActive(false);
			shotgun.SetActive(false);
			ak47.SetActive(false);
			machinegun.SetActive(false);
			 player.GetComponent<Animation>().CrossFade("kali_rpg");
			  FIRETIME =1;
             }
		}

	}
		/// <summary>
		/// Halts the AK-47 and machine gun loops only; the camera pose, joystick and disabled
		/// buttons are left as they are.
		/// </summary>
		public void bulletfireStop()
		{
		    StopCoroutine("Ak47Fire");
		    StopCoroutine("MGFire"); 
		     stickOJK.SetActive(false);
		}
	#endregion


	#region private functions
	
	void BuletFire()
	{
		// The kick, punch, up and down buttons switched off here are not re-enabled anywhere in
		// this class.
		kickBT11.GetComponent<Button>().interactable = false;
        punchBT11.GetComponent<Button>().interactable = false;
        up11.GetComponent<Button>().interactable = false;
        down11.GetComponent<Button>().interactable = false;
		// The bullet spawns at pistolPoint but takes this object's rotation; the flash and smoke
		// use their own pistol points.
		GameObject bulletHandler = Instantiate (Bullet, pistolPoint.transform.position,transform.rotation) as GameObject;

		 // Uses the default ForceMode.Force, applied once, as a small push along the bullet's
		 // forward axis.
		 bulletHandler.GetComponent<Rigidbody> ().AddForce(bulletHandler.transform.forward * 0.5f);


		GameObject newMuzzleFlash = Instantiate (Terrorist_Mozzel, Pistol_mozeel_point.transform.position, Pistol_mozeel_point.transform.rotation) as GameObject;

			// Random.Range with int arguments excludes the upper bound, giving 0 to Length − 1
			// (for 3 materials: 0, 1 or 2); RoundToInt leaves that int unchanged.
			int materialId = Mathf.RoundToInt (Random.Range (0, materials.Length));
			newMuzzleFlash.GetComponent<Renderer> ().material = materials [materialId];


		GameObject newSmoke = Instantiate (somke_effect, Pistol_somke_point.transform.position, Pistol_somke_point.transform.rotation) as GameObject;




	}
	
	
	
	
	IEnumerator shotgundelay()
	{
		kickBT11.GetComponent<Button>().interactable = false;
        punchBT11.GetComponent<Button>().interactable = false;
        up11.GetComponent<Button>().interactable = false;
        down11.GetComponent<Button>().interactable = false;
		// The buttons lock at once, but the bullet, flash and smoke appear only after this 1.3 s
		// wait.
		yield return new WaitForSeconds (1.3f);

		// Spawns from this object's own position rather than from a shotgun muzzle point.
		GameObject bulletHandler = Instantiate (Bullet, transform.position,transform.rotation) as GameObject;
		bulletHandler.GetComponent<Rigidbody> ().AddForce (bulletHandler.transform.forward * 0.5f);




		GameObject newMuzzleFlash = Instantiate (Terrorist_Mozzel, shotgun_point.transform.position, shotgun_point.transform.rotation) as GameObject;

		int materialId = Mathf.RoundToInt (Random.Range (0, materials.Length));
		newMuzzleFlash.GetComponent<Renderer> ().material = materials [materialId];

		GameObject newSmoke = Instantiate (somke_effect, shotgun_somke_point.transform.position, shotgun_somke_point.transform.rotation) as GameObject;
	   
	}


	void LauncherFire()
	{

		kickBT11.GetComponent<Button>().interactable = false;
        punchBT11.GetComponent<Button>().interactable = false;
        up11.GetComponent<Button>().interactable = false;
        down11.GetComponent<Button>().interactable = false;
		// The rocket starts at this object's position with a push of 1, twice the bullet force.
		GameObject rocket_Shell = Instantiate (rocketbull, transform.position,transform.rotation) as GameObject;
		rocket_Shell.GetComponent<Rigidbody> ().AddForce (rocket_Shell.transform.forward * 1f);
	}

	/// <summary>
	/// Runs until stopped by name. Each pass plays the AK-47 sound, fires a bullet, waits 0.1 s,
	/// then adds flash and smoke. The effects therefore trail each shot by that wait, and the rate
	/// is at most ten shots per second.
	/// </summary>
	IEnumerator Ak47Fire()
	{
		while (true) {
		kickBT11.GetComponent<Button>().interactable = false;
        punchBT11.GetComponent<Button>().interactable = false;
        up11.GetComponent<Button>().interactable = false;
        down11.GetComponent<Button>().interactable = false;
		     // The sound object is looked up by name on every shot.
		     GameObject sound = GameObject.Find("ForSound");
			BGSound	bs = sound.GetComponent<BGSound>();
		     bs.AK47Play();
             GameObject bulletHandler = Instantiate(Bullet, ak47_point.transform.position, transform.rotation) as GameObject;
		     bulletHandler.GetComponent<Rigidbody>().AddForce(bulletHandler.transform.forward * 0.5f);

            yield return new WaitForSeconds(0.1f); 
	    
		GameObject newMuzzleFlash = Instantiate (Terrorist_Mozzel, ak47_point.transform.position, ak47_point.transform.rotation) as GameObject;

		int materialId = Mathf.RoundToInt (Random.Range (0, materials.Length));
		newMuzzleFlash.GetComponent<Renderer> ().material = materials [materialId];


		GameObject newSmoke = Instantiate (somke_effect, ak47_somke_point.transform.position, ak47_somke_point.transform.rotation) as GameObject;

		}

 	}

		/// <summary>
		/// Same loop shape as Ak47Fire, but in each pass the flash and smoke come before the
		/// bullet, every 0.1 s.
		/// </summary>
		IEnumerator MGFire()
	{
		while (true) {
		GameObject newMuzzleFlash = Instantiate (machineGun_mozzel, Terrorist_Mozzel_Pos.transform.position, Terrorist_Mozzel_Pos.transform.rotation) as GameObject;
		GameObject newSmoke = Instantiate (somke_effect, machin_somke.transform.position, machin_somke.transform.rotation) as GameObject;
		
		
		kickBT11.GetComponent<Button>().interactable = false;
        punchBT11.GetComponent<Button>().interactable = false;
        up11.GetComponent<Button>().interactable = false;
        down11.GetComponent<Button>().interactable = false;
		GameObject sound = GameObject.Find("ForSound");
			BGSound	bs = sound.GetComponent<BGSound>();
		     bs.MachineGunPlay();
             GameObject bulletHandler = Instantiate(Bullet, machinPOint.transform.position, transform.rotation) as GameObject;
		     bulletHandler.GetComponent<Rigidbody>().AddForce(bulletHandler.transform.forward * 0.5f);


          yield return new WaitForSeconds(0.1f); 
	    }
		}

	/// <summary>
	/// Clears the fire lock once the weapon's cooldown, passed in by bulletfire, has elapsed.
	/// </summary>
	IEnumerator BulletDelay (float time)
	{ 
	yield return new WaitForSeconds (time);
	FIRETIME = 0;

	}

	#endregion
}
