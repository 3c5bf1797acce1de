/*
 * Drives the player character in a Unity scene: keyboard input in Update turns the body and runs
 * it forward, and on-screen button handlers start jump, roll, kick and punch clips on the legacy
 * Animation component. Each action sets a static flag such as jump1 or rolling1, which Update
 * reads to push the CharacterController, and a coroutine started by name clears the flag and
 * crossfades back to a run or idle clip after a fixed wait. Attacks switch on limb colliders,
 * found by their bone paths, for a short time, after Start has switched them off. Trigger
 * callbacks record a nearby vehicle number in PlayerPrefs and show the drive button, and the
 * pause, play, retry and home handlers set Time.timeScale, load scenes and start or stop sounds
 * through the BGSound component on the object named ForSound.
 */
using UnityEngine; 
using System.Collections; 
using System.Collections.Generic; 

public class PlayerAnimationControl : MonoBehaviour
{
	/// <summary>
	/// The action flags rolling1, kick1, punch1, punching3 and jump1 are static, so every instance
	/// shares them, other classes can read them, and they keep their values across scene loads;
	/// Start resets only kick1 and punch1.
	/// </summary>
	public static bool rolling1;
	
	public static bool kick1;
	
	public static bool punch1;
	
	public static bool punching3;
	
	public Transform target;
	
	/// <summary>
	/// The weapon objects are hidden by Start and by the jump, roll, kick and punch handlers before
	/// their clips play.
	/// </summary>
	public GameObject pistol;
	
	public GameObject shotgun;
	
	public GameObject ak47;
	
	public GameObject machinegun;
	
	public GameObject RPG;
	
	public Canvas PauseCanvas;
	
	public GameObject stickObj;
	
	/// <summary>
	/// Drive button image, enabled only while the player stands in a trigger whose parent has one
	/// of the vehicle names listed in OnTriggerEnter.
	/// </summary>
	public UnityEngine.UI.RawImage BT_Car_Drive;
	
	private bool IsHero=true;
	
	/// <summary>
	/// Units per second: Update multiplies it by Time.deltaTime, so holding the up key moves the
	/// player 5 units for each second of game time.
	/// </summary>
	private float RunSpeed=5.0f;
	
	private Vector3 moveDirection = Vector3.zero;
	
	private bool animcheck1=true;
	
	/// <summary>
	/// Only indices 0 and 1 are ever picked, so this array needs at least two clip names;
	/// punchKicks is indexed 0 to 2 and needs at least three.
	/// </summary>
	public string[] kickanimations;
	
	public string[] punchKicks;
	
	/// <summary>
	/// jumpspeed, rollingspeed and punchingspeed are written into moveDirection.y by Update on
	/// grounded frames of the matching action.
	/// </summary>
	public float jumpspeed;
	
	public float rollingspeed;
	
	public float punchingspeed;
	
	public static bool jump1 = false;
	
	public CharacterController controller; 

	/// <summary>
	/// True while the up key is held, read by Update to translate forward.
	/// </summary>
	private bool RunMe;  
	
	private bool IsReverse;                                       
    private float fp;                                       
    private float lp;                                        
    private float DragDistanse;                                     
    /// <summary>
    /// A key-down sets one turn flag and clears the other, and releasing either key clears both, so
    /// holding left, tapping right and letting go of right leaves the player not turning.
    /// </summary>
    private bool LeftTurn;                                       
    private bool RightTurn;                                       
    private bool animcheck;
	void Start()
	{
		// Resets only the kick and punch lockouts; jump1, rolling1 and punching3 keep whatever
		// value they last had.
		PlayerAnimationControl.kick1 = false;
		PlayerAnimationControl.punch1 = false;
		this.PauseCanvas.enabled = false;
		this.pistol.SetActive(false);
		this.shotgun.SetActive(false);
		this.ak47.SetActive(false);
		this.machinegun.SetActive(false);
		this.RPG.SetActive(false);
		this.BT_Car_Drive.enabled = false;
		// GameObject.Find returns null when a bone path does not match, and the following
		// GetComponent call then throws; the limb colliders start off so that they hit only during
		// attacks.
		GameObject rightFoot = GameObject.Find("mainPlayer/Bind_Hips/Bind_RightUpLeg/Bind_RightLeg/Bind_RightFoot");
		rightFoot.GetComponent<Collider>().enabled = false;
		GameObject leftHand = GameObject.Find("mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_LeftShoulder/Bind_LeftArm/Bind_LeftForeArm/Bind_LeftHand");
		leftHand.GetComponent<Collider>().enabled = false;
		GameObject rightHand = GameObject.Find("mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm/Bind_RightHand");
		rightHand.GetComponent<Collider>().enabled = false;
		GameObject rightForeArm = GameObject.Find("mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm");
		rightForeArm.GetComponent<Collider>().enabled = false;
		GameObject leftForeArm = GameObject.Find("mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_LeftShoulder/Bind_LeftArm/Bind_LeftForeArm");
		leftForeArm.GetComponent<Collider>().enabled = false;
		GameObject rightToeBase = GameObject.Find("mainPlayer/Bind_Hips/Bind_RightUpLeg/Bind_RightLeg/Bind_RightFoot/Bind_RightToeBase");
		rightToeBase.GetComponent<Collider>().enabled = false;
	}
	
	private void Update()
	{
		if (this.IsHero)
		{
			// GetKeyDown and GetKeyUp are true only on the frame of the press or release, so the
			// flags carry the held state between frames.
			if (Input.GetKeyDown("left"))
			{
				this.LeftTurn = true;
				this.RightTurn = false;
			}
			if (Input.GetKeyUp("left"))
			{
				this.LeftTurn = false;
				this.RightTurn = false;
			}
			if (Input.GetKeyDown("right"))
			{
				this.LeftTurn = false;
				this.RightTurn = true;
			}
			if (Input.GetKeyUp("right"))
			{
				this.LeftTurn = false;
				this.RightTurn = false;
			}
			if (Input.GetKeyDown("up"))
			{
				this.RunMe = true;
			}
			if (Input.GetKeyUp("up"))
			{
				this.RunMe = false;
			}
			foreach (Touch touch in Input.touches)
			{
			}
			if (this.LeftTurn)
			{
				// Rotates one degree per frame, so the turn rate follows the frame rate: at 60
				// frames per second the player turns 60 degrees a second.
				base.transform.Rotate(0f, -1f, 0f);
			}
			if (this.RightTurn)
			{
				base.transform.Rotate(0f, 1f, 0f);
			}
			if (this.RunMe)
			{
				 base.transform.Translate(Vector3.forward * this.RunSpeed * Time.deltaTime);
			}
		}
		// The else-if chain gives a jump priority over a roll, and a roll priority over the punch
		// lunge, when several flags are set at once.
		if (PlayerAnimationControl.jump1) 
		{ 
			Vector3 forwardDirection = transform.TransformDirection( Vector3.forward );
			// Pushes the player forward at 1.5 units per second using the smoothed frame time.
			controller.Move( forwardDirection * 1.5f * Time.smoothDeltaTime ); 
			// moveDirection keeps its y value between frames; it is set to jumpspeed only on
			// frames where the controller reports ground contact.
			if( controller.isGrounded) 
			moveDirection.y =jumpspeed; 
			controller.Move (moveDirection * Time.deltaTime); 
		} 
		else if (PlayerAnimationControl.rolling1)
		{
			if (controller.isGrounded) 
			moveDirection.y =this.rollingspeed; 
			base.transform.Translate (Vector3.forward*Time.deltaTime*.5f);
			Vector3 forwardDirection = transform.TransformDirection( Vector3.forward );
			// SimpleMove takes a per-second velocity and applies gravity; here the speed is 20
			// times deltaTime, about 0.33 units per second at 60 frames per second, on top of the
			// 0.5 units per second from Translate.
			controller.SimpleMove( forwardDirection * 2 * Time.deltaTime*10 ); 
		}
		else if (PlayerAnimationControl.punching3)
		{
			if (controller.isGrounded) 
			moveDirection.y = this.punchingspeed; 
			base.transform.Translate (Vector3.forward*Time.deltaTime*.3f);
			Vector3 forwardDirection = transform.TransformDirection( Vector3.forward );
			// The speed is 5 times deltaTime, about 0.083 units per second at 60 frames per
			// second, added to the 0.3 units per second from Translate.
			controller.SimpleMove( forwardDirection * 1 * Time.deltaTime*5 ); 
		}
	}
	
	/// <summary>
	/// Calls BTEffect on the BGSound found on the object named ForSound; each menu handler below
	/// calls this first.
	/// </summary>
	public void FindSoundObj()
	{ 
		GameObject target2 = GameObject.Find("ForSound"); 
		BGSound ex1 = target2.GetComponent<BGSound>(); 
		ex1.BTEffect();
	} 	
	/// <summary>
	/// Ignored while jump1 is set, so a second press does nothing until a jump wait coroutine
	/// clears it half a second later.
	/// </summary>
	public void JumpBT()                                     
    { 
      // With touch1 set, the stick object is also hidden and the jump ends in kali_run through
      // jumpwait; otherwise it ends in kali_idle through jumpwait1.
      if (jump1 != true && CNAbstractController.touch1 == true) { 
	  	GameObject target = GameObject.Find("ForSound"); 
		BGSound ex = target.GetComponent<BGSound>(); 
		ex.jumpPlay();
	  	pistol.SetActive(false); 
		shotgun.SetActive(false); 
		ak47.SetActive(false); 
		machinegun.SetActive(false); 
		RPG.SetActive(false); 
		stickObj.SetActive(false);
		jump1 = true;                                     
		GetComponent<Animation>().Stop();    
		GetComponent<Animation>().CrossFade("kali_jump");               
		// Coroutines here are started by name string, so StopCoroutine with the same string can
		// end them.
		StartCoroutine("jumpwait");                                          
      } else if (jump1 != true) { 
		GameObject target = GameObject.Find("ForSound"); 
		BGSound ex = target.GetComponent<BGSound>(); 
		ex.jumpPlay();
			pistol.SetActive(false); 
		shotgun.SetActive(false); 
		ak47.SetActive(false); 
		machinegun.SetActive(false); 
		RPG.SetActive(false);
	  	jump1 = true; 
	  	GetComponent<Animation>().CrossFade("kali_jump");
	  	StartCoroutine("jumpwait1");
      } 
    } 
	
	/// <summary>
	/// Waits one second, then chooses jumpwait or jumpwait1 from the value touch1 has at that
	/// moment.
	/// </summary>
	private IEnumerator jalrolix()                                       
    {                                     
      yield return new WaitForSeconds(1); 
      if (CNAbstractController.touch1 == true) { 
            StartCoroutine("jumpwait");                              
      } else {                                       
        StartCoroutine("jumpwait1");                 
      } 
    } 
	
	/// <summary>
	/// Clears rolling1 at once, so a jump started during a roll ends the roll's movement in Update
	/// straight away.
	/// </summary>
	private IEnumerator jumpwait()                                 
    {                       
      rolling1 = false;                                                     
      yield return new WaitForSeconds(0.5f);                         
      GetComponent<Animation>().CrossFade("kali_run");                 
      jump1 = false;                                                      
    } 
    
    private IEnumerator jumpwait1()                                 
    {                                                            
      rolling1 = false;                                         
      yield return new WaitForSeconds(0.5f); 
	  GetComponent<Animation>().CrossFade("kali_idle");                
      jump1 = false;                                                  
    } 
    /// <summary>
    /// Mirrors JumpBT: rolling1 locks out a second roll, and touch1 chooses both whether the stick
    /// object is hidden and whether the roll ends in run or idle.
    /// </summary>
    public void RollingBT()                                     
    { 
      if (rolling1 != true && CNAbstractController.touch1 == true) { 
		GameObject target = GameObject.Find("ForSound"); 
		BGSound ex = target.GetComponent<BGSound>(); 
		ex.RollingPlay(); 
		pistol.SetActive(false);                  
		shotgun.SetActive(false);                  
		ak47.SetActive(false);                  
		machinegun.SetActive(false);                  
		RPG.SetActive(false);   
		stickObj.SetActive(false);                
		rolling1 = true;       
		GetComponent<Animation>().CrossFade("kali_rolling");                                           
		StartCoroutine("rollingwait1"); 
		
      } else if (rolling1 != true) { 
		GameObject target = GameObject.Find("ForSound"); 
		BGSound ex = target.GetComponent<BGSound>(); 
		ex.RollingPlay(); 
			pistol.SetActive(false);                   
		shotgun.SetActive(false);                   
		ak47.SetActive(false);                  
		machinegun.SetActive(false);                  
		RPG.SetActive(false);                                             
		rolling1 = true;                     
		GetComponent<Animation>().CrossFade("kali_rolling");                                           
		StartCoroutine("rollingwait"); 
      } 
    } 
	/// <summary>
	/// Waits one second, then chooses rollingwait1 or rollingwait from touch1 at that moment.
	/// </summary>
	private IEnumerator jalrolix1()                                 
    { 
      yield return new WaitForSeconds(1); 
      if (CNAbstractController.touch1 == true) { 
        StartCoroutine("rollingwait1"); 
      } else { 
        StartCoroutine("rollingwait");                 
      } 
    } 
    
    /// <summary>
    /// Clears jump1 at once so Update's rolling branch takes over even mid-jump, then after 1.8
    /// seconds returns to idle and allows another roll.
    /// </summary>
    private IEnumerator rollingwait()                                 
    { 
      jump1 = false;                                   
        yield return new WaitForSeconds(1.8f); 
		GetComponent<Animation>().CrossFade("kali_idle");                
      rolling1 = false;                                 
    } 
    
    /// <summary>
    /// Same as rollingwait with a 1.5 second wait, ending in kali_run.
    /// </summary>
    private IEnumerator rollingwait1()                                 
    { 
      jump1 = false;                       
        yield return new WaitForSeconds(1.5f);  
		GetComponent<Animation>().CrossFade("kali_run");               
      	rolling1 = false;           
    }
	
	/// <summary>
	/// Enables the toe collider for 0.8 seconds, as KickBT does the foot collider.
	/// </summary>
	public void KickDeathBT()                                     
    {
		// No flag guards this handler, so each call starts its own collider wait.
		GameObject rightToeBase = GameObject.Find("mainPlayer/Bind_Hips/Bind_RightUpLeg/Bind_RightLeg/Bind_RightFoot/Bind_RightToeBase");
		rightToeBase.GetComponent<Collider>().enabled = true;
		GetComponent<Animation>().CrossFade("kali_kickDeath");
		stickObj.SetActive(false);    
		StartCoroutine(KickDeathWait(rightToeBase));
    }

	/// <summary>
	/// Takes the toe object from the caller so it disables the same collider without a second path
	/// lookup.
	/// </summary>
	private IEnumerator KickDeathWait(GameObject target)
	{
		yield return new WaitForSeconds(0.8f);
		target.GetComponent<Collider>().enabled = false;
	}

    /// <summary>
    /// Runs only when kick1 is clear and touch1 is not set; kick1 then blocks further kicks until
    /// IdleMe clears it 0.8 seconds later.
    /// </summary>
    public void KickBT()                                     
    { 
      if (kick1 != true && CNAbstractController.touch1 != true) { 
	  	pistol.SetActive(false);                   
		shotgun.SetActive(false);                   
		ak47.SetActive(false);                  
		machinegun.SetActive(false);                  
		RPG.SetActive(false);                                             
		kick1 = true; 
		
		// The integer overload of Random.Range excludes its upper bound, so this yields 0 or 1.
		string kickKick = kickanimations[Random.Range(0, 2)];
		GetComponent<Animation>().CrossFade("" + kickKick);
		
		StartCoroutine("IdleMe");                                                          
		stickObj.SetActive(false);   
      } 
    } 
    
	/// <summary>
	/// Turns the right foot collider on for the 0.8 second kick window, then off again and releases
	/// the kick lockout.
	/// </summary>
	private IEnumerator IdleMe()                                 
    {
		GameObject rightFoot = GameObject.Find("mainPlayer/Bind_Hips/Bind_RightUpLeg/Bind_RightLeg/Bind_RightFoot");
		rightFoot.GetComponent<Collider>().enabled = true;
	  yield return new WaitForSeconds(0.8f);
		rightFoot.GetComponent<Collider>().enabled = false;
      kick1 = false;                                                   
    } 
	
	//punch
    private IEnumerator pun()                                 
    {
		// Turns the hand colliders off and both forearm colliders on for five seconds, then turns
		// all four off and clears punching3.
		GameObject leftHand = GameObject.Find("mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_LeftShoulder/Bind_LeftArm/Bind_LeftForeArm/Bind_LeftHand");
		leftHand.GetComponent<Collider>().enabled = false;
		GameObject rightHand = GameObject.Find ("mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm/Bind_RightHand");
		rightHand.GetComponent<Collider>().enabled = false;
		GameObject rightForeArm = GameObject.Find("mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm");
		rightForeArm.GetComponent<Collider>().enabled = true;
		GameObject leftForeArm = GameObject.Find ("mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_LeftShoulder/Bind_LeftArm/Bind_LeftForeArm");
		leftForeArm.GetComponent<Collider>().enabled = true;
	  	yield return new WaitForSeconds(5);
		leftHand.GetComponent<Collider>().enabled = false;
	  	rightHand.GetComponent<Collider>().enabled = false; 
		rightForeArm.GetComponent<Collider>().enabled = false;  
	  	leftForeArm.GetComponent<Collider>().enabled = false; 
      punching3 = false;                                                   
    } 
	
	/// <summary>
	/// punching3 drives the forward lunge in Update for 0.3 seconds.
	/// </summary>
	private IEnumerator punchingmove()                                 
    {
		// Also turns the right forearm collider on, which pun has already done when both run from
		// PunchBT.
		punching3=true;
		GameObject leftHand = GameObject.Find("mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_LeftShoulder/Bind_LeftArm/Bind_LeftForeArm/Bind_LeftHand");
		leftHand.GetComponent<Collider>().enabled = false;
		GameObject rightHand = GameObject.Find ("mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm/Bind_RightHand");
		rightHand.GetComponent<Collider>().enabled = false;
		GameObject rightForeArm = GameObject.Find("mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm");
		rightForeArm.GetComponent<Collider>().enabled = true;
	  	yield return new WaitForSeconds(0.3f);
		punching3=false;		                                                   
    }
	
    /// <summary>
    /// Runs only when punch1 is clear and touch1 is not set; punch1 blocks further punches until
    /// IdleMe1 clears it.
    /// </summary>
    public void PunchBT()                                     
    { 
      if (punch1 != true && CNAbstractController.touch1 != true) { 
	  	pistol.SetActive(false);                   
		shotgun.SetActive(false);                   
		ak47.SetActive(false);                  
		machinegun.SetActive(false);                  
		RPG.SetActive(false);                                             
		punch1 = true;                    
		// Picks index 0, 1 or 2, since the upper bound is excluded.
		string punchKick = punchKicks[Random.Range(0, 3)];             
		GetComponent<Animation>().CrossFade("" + punchKick);
		
		// Checked right after the crossfade, so this branch runs when kali_punch3 was picked or is
		// already playing.
		if(GetComponent<Animation>().IsPlaying("kali_punch3"))
		{
			GameObject leftHand = GameObject.Find("mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_LeftShoulder/Bind_LeftArm/Bind_LeftForeArm/Bind_LeftHand");
			leftHand.GetComponent<Collider>().enabled = false;
			GameObject rightHand = GameObject.Find ("mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm/Bind_RightHand");
			rightHand.GetComponent<Collider>().enabled = false;
			punching3=true;
			GameObject rightForeArm = GameObject.Find("mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm");
			rightForeArm.GetComponent<Collider>().enabled = true;
			// A coroutine runs up to its first wait inside StartCoroutine, so pun has switched the
			// colliders before the next line.
			StartCoroutine("pun");
			// Stopping by name ends any IdleMe1 still running on this component before the fresh
			// one below starts.
			StopCoroutine("IdleMe1");                      
			// punchingmove sets punching3 for the 0.3 second forward lunge in Update, while the
			// forearm colliders stay enabled by pun for five seconds.
			punching3=false;                     
			StartCoroutine("punchingmove"); 
		}
		// IdleMe1 runs to its first wait immediately and re-enables the hand colliders that pun
		// has just disabled, so with kali_punch3 the hands and forearms are all active for the
		// first second.
		StartCoroutine("IdleMe1");                                                         
		
		stickObj.SetActive(false);                                                  
      } 
    } 
    
	/// <summary>
	/// Turns both hand colliders on for one second; clearing punch1 at the end sets the minimum gap
	/// between punches.
	/// </summary>
	private IEnumerator IdleMe1()                                 
    {
		GameObject leftHand = GameObject.Find("mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_LeftShoulder/Bind_LeftArm/Bind_LeftForeArm/Bind_LeftHand");
		leftHand.GetComponent<Collider>().enabled = true;
		GameObject rightHand = GameObject.Find ("mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm/Bind_RightHand");
		rightHand.GetComponent<Collider>().enabled = true;
	  yield return new WaitForSeconds(1f);
	  leftHand.GetComponent<Collider>().enabled = false;
	  rightHand.GetComponent<Collider>().enabled = false;
      punch1 = false;                                                    
    }
	
	/// <summary>
	/// Vehicles are known by their trigger's parent; a trigger with no parent is no vehicle.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		if (other.transform.parent == null)
			return;
		// Each known parent name maps to a fixed vehicle number: AI_Car_1 to AI_Car_8 give 1 to 8,
		// kali_bike 9, loot_car 10 and flycar_1 11; any other parent name changes nothing.
		if (other.transform.parent.name == "AI_Car_1")
		{
			this.BT_Car_Drive.enabled = true;
			PlayerPrefs.SetInt("Gangster_CurentVehicle", 1);
		}
		else if (other.transform.parent.name == "AI_Car_2")
		{
			this.BT_Car_Drive.enabled = true;
			PlayerPrefs.SetInt("Gangster_CurentVehicle", 2);
		}
		else if (other.transform.parent.name == "AI_Car_3")
		{
			this.BT_Car_Drive.enabled = true;
			PlayerPrefs.SetInt("Gangster_CurentVehicle", 3);
		}
		else if (other.transform.parent.name == "AI_Car_4")
		{
			this.BT_Car_Drive.enabled = true;
			PlayerPrefs.SetInt("Gangster_CurentVehicle", 4);
		}
		else if (other.transform.parent.name == "AI_Car_5")
		{
			this.BT_Car_Drive.enabled = true;
			PlayerPrefs.SetInt("Gangster_CurentVehicle", 5);
		}
		else if (other.transform.parent.name == "AI_Car_6")
		{
			this.BT_Car_Drive.enabled = true;
			PlayerPrefs.SetInt("Gangster_CurentVehicle", 6);
		}
		else if (other.transform.parent.name == "AI_Car_7")
		{
			this.BT_Car_Drive.enabled = true;
			PlayerPrefs.SetInt("Gangster_CurentVehicle", 7);
		}
		else if (other.transform.parent.name == "AI_Car_8")
		{
			this.BT_Car_Drive.enabled = true;
			PlayerPrefs.SetInt("Gangster_CurentVehicle", 8);
		}
		else if (other.transform.parent.name == "kali_bike")
		{
			this.BT_Car_Drive.enabled = true;
			PlayerPrefs.SetInt("Gangster_CurentVehicle", 9);
		}
		else if (other.transform.parent.name == "loot_car")
		{
			this.BT_Car_Drive.enabled = true;
			PlayerPrefs.SetInt("Gangster_CurentVehicle", 10);
		}
		else if (other.transform.parent.name == "flycar_1")
		{
			this.BT_Car_Drive.enabled = true;
			PlayerPrefs.SetInt("Gangster_CurentVehicle", 11);
		}
	}
	
	public void OnTriggerExit(Collider other)
	{
		if (other.transform.parent == null)
			return;
		// Uses the same eleven names as OnTriggerEnter, so a new vehicle name has to be added to
		// both lists.
		if (other.transform.parent.name == "AI_Car_1" || other.transform.parent.name == "AI_Car_2" || other.transform.parent.name == "AI_Car_3" || other.transform.parent.name == "AI_Car_4" || other.transform.parent.name == "AI_Car_5" || other.transform.parent.name == "AI_Car_6" || other.transform.parent.name == "AI_Car_7" || other.transform.parent.name == "AI_Car_8" || other.transform.parent.name == "kali_bike" || other.transform.parent.name == "loot_car" || other.transform.parent.name == "flycar_1")
		{
			this.BT_Car_Drive.enabled = false;
			// Restores the value stored under Gangster_ChoosedVehicle; PlayerPrefs.GetInt returns
			// 0 when that key was never set.
			PlayerPrefs.SetInt("Gangster_CurentVehicle", PlayerPrefs.GetInt("Gangster_ChoosedVehicle"));
		}
	}
	/// <summary>
	/// Time.timeScale is global and survives a scene load, so it is reset to 1 here because PauseBT
	/// sets it to 0; the calls after LoadLevel still run within this call.
	/// </summary>
	public void HomeBT() 
    { 
    	FindSoundObj();
		Time.timeScale = 1; 
		Application.LoadLevel("Splash"); 
		this.PauseCanvas.enabled = false; 
		GameObject target1 = GameObject.Find("ForSound"); 
		BGSound ex1 = target1.GetComponent<BGSound>(); 
		ex1.Playarea1Stop();
		ex1.HelicopterStop();
		ex1.policesirenStop();
		ex1.StopCarEngineSound();
		ex1.BikeEngineStop();
		// Clears the static adscheck flag before showing the interstitial and hiding the banner
		// through the component on the object named Ads.
		GoogleMobileAdsDemoScript.adscheck = false; 
		GameObject target = GameObject.Find("Ads"); 
		GoogleMobileAdsDemoScript ex = target.GetComponent<GoogleMobileAdsDemoScript>(); 
		ex.ShowIntersialGoogle(); 
		ex.HideBannerAds(); 
    } 
	
	/// <summary>
	/// Same steps as HomeBT, reloading the main scene, with no ad calls.
	/// </summary>
	public void RetryBT() 
    { 
		FindSoundObj();
		Time.timeScale = 1; 
		Application.LoadLevel("main"); 
		this.PauseCanvas.enabled = false; 
		GameObject target = GameObject.Find("ForSound"); 
		BGSound ex = target.GetComponent<BGSound>(); 
		ex.Playarea1Stop();
		ex.HelicopterStop();
		ex.policesirenStop();
		ex.StopCarEngineSound();
		ex.BikeEngineStop();
    } 
	
	/// <summary>
	/// Resumes the current scene without reloading it and restarts the area and car engine sounds.
	/// </summary>
	public void PlayBT() 
    { 
    	FindSoundObj(); 
		Time.timeScale = 1; 
		this.PauseCanvas.enabled = false; 
		GameObject target = GameObject.Find("ForSound"); 
		BGSound ex = target.GetComponent<BGSound>(); 
		ex.PlayareaPlay1();
		ex.StartCarEngineSound();
    } 
	
	/// <summary>
	/// A time scale of 0 also suspends the WaitForSeconds waits above, so any action flag still set
	/// stays set until play resumes.
	/// </summary>
	public void PauseBT() 
    {
		FindSoundObj(); 
		Time.timeScale = 0; 
		this.PauseCanvas.enabled = true; 
		GameObject target = GameObject.Find("ForSound"); 
		BGSound ex = target.GetComponent<BGSound>(); 
		ex.Playarea1Stop();
		ex.HelicopterStop();
		ex.policesirenStop();
		ex.StopCarEngineSound();
		ex.BikeEngineStop();
    } 
}
