/*
 * Drives a WheelCollider car either by itself or from player input. Start sets the centre of mass,
 * clears the control flags and starts Jalrolix, which sets IsRunnable after one second so that
 * Update begins calling RunJeep. While IsDriveUser is true, Update raises the speed, torque and
 * brake limits, runs DriveByUser, passes the speed to BGSound and enables cskid on two named rear
 * wheel objects. OnCollisionEnter reacts by tag: citizens are killed for 100 money, mafia
 * characters are knocked down or stunned, and other hits play a crash sound when R1 is on screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Car that the player drives while IsDriveUser is true; otherwise it drives itself (RunJeep).
/// </summary>
public class loot_Car : MonoBehaviour  {

	/// <summary>
	/// Speed in km/h, computed by RunJeep or DriveByUser as the rigidbody's velocity in m/s times
	/// 3.6.
	/// </summary>
	public float speed;

	private float currentSpeed1;
	private float currentSpeed;
	public Vector3 centerofMass1;
	public Rigidbody MyCarRB;

	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;

	public Renderer R1;

	public bool IsRunnable;
	public bool IsDriveUser;
	public bool IsAccelator;
	public bool IsBreak;
	public bool AheadPlayer;
	/// <summary>
	/// Steer angle in degrees, set from outside; DriveByUser copies it unchanged to both front
	/// wheels.
	/// </summary>
	public float UserSteer;
	private Vector3 MyLastPosition;
	private bool CarInAir;

	private WheelHit WheelHitRL;
	private WheelHit WheelHitRR;
	private WheelHit WheelHitFL;
	private WheelHit WheelHitFR;

	private string characterPath;
	private GameObject lastHitCharacter;

	//Car Setup Data
	private float maxTroque =15;
	/// <summary>
	/// Self-driving limits. Once the player drives, Update replaces them with 45, 65 and 50, and
	/// nothing shown sets them back.
	/// </summary>
	private float topSpeed =25;
	private float decellarationSpeed = 20;
	private float maxsteer = 50;
	private float ResetTime = 10;

	public GameObject smoke1;
	public GameObject smoke2;


	private bool checkSkid;

	// Use this for initialization
	void Start () 
	{
		// centerofMass1 is in the rigidbody's local space and is set before any torque is applied.
		MyCarRB.centerOfMass = centerofMass1;
		IsDriveUser = false;
		AheadPlayer = false;
		IsBreak = false;
		MyLastPosition = transform.position;

		smoke1.gameObject.SetActive (false);
		smoke2.gameObject.SetActive (false);
		// Started by name; until it finishes, IsRunnable stays as set in the Inspector.
		StartCoroutine ("Jalrolix");
	}

	IEnumerator Jalrolix()
	{	
		yield return new WaitForSeconds(1f);
		
		IsRunnable = true;
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		// While the half-second InAirAnim flag is set, the car turns 8 degrees on each axis and
		// climbs 0.15 units per frame, so the effect grows with frame rate.
		if (CarInAir) {
			this.transform.Rotate (8, 8, 8);
			this.transform.position = new Vector3 (transform.position.x + 0.05f, transform.position.y + 0.15f, transform.position.z + 0.05f);
		}

		if (IsDriveUser == false) 
		{
			// Not driven by the player: the car drives itself once Jalrolix has made it runnable.
			if (IsRunnable)
			{
				RunJeep ();
			}
		}
		else if(IsDriveUser)
		{
			// Reassigned every frame while the player drives: topSpeed 45 km/h, torque 65, idle
			// brake 50.
			topSpeed = 45;
			maxTroque = 65;
			decellarationSpeed = 50;

			DriveByUser();

			GameObject forSound = GameObject.Find ("ForSound");
			BGSound bgSound = forSound.GetComponent<BGSound> ();
			bgSound.CurentSpeed = (int)speed;

			// Absolute paths, so these find only the wheels of a root object named AI_Car_1,
			// whichever car runs this script.
			GameObject rearLeftWheelObj = GameObject.Find ("/AI_Car_1/collider/RL1 (1)");
			cskid rearLeftSkid = rearLeftWheelObj.GetComponent<cskid> ();
			rearLeftSkid.enabled = true;

			GameObject rearRightWheelObj = GameObject.Find ("/AI_Car_1/collider/RR1 (1)");
			cskid rearRightSkid = rearRightWheelObj.GetComponent<cskid> ();
			rearRightSkid.enabled = true;
		}

	}

	public void InAirAnim()
	{
		CarInAir = true;
		StartCoroutine (CarInAirAnimStop ());
	}
	IEnumerator CarInAirAnimStop()
	{
		yield return new WaitForSeconds (0.5f);
		
		CarInAir = false;
	}

	void RunJeep()
	{ 
		// Example: 5 m/s gives 18 km/h, below topSpeed 25, so full torque is applied with no
		// brake. Above 25 km/h the drive cuts out and the rear wheels brake with
		// decellarationSpeed.
		speed = GetComponent<Rigidbody> ().velocity.magnitude * 3.6f;

		if (speed <= topSpeed) {

			RearLeftWheel.motorTorque = maxTroque;
			RearRightWheel.motorTorque = maxTroque;

			RearLeftWheel.brakeTorque = 0;
			RearRightWheel.brakeTorque = 0;
		} 
		else {
			RearLeftWheel.motorTorque =  0;
			RearRightWheel.motorTorque =  0;

			RearLeftWheel.brakeTorque = decellarationSpeed;
			RearRightWheel.brakeTorque = decellarationSpeed;
		}
	}

	void DriveByUser()
	{


		FrontLeftWheel.steerAngle =  UserSteer;
		FrontRightWheel.steerAngle = UserSteer;

		speed = GetComponent<Rigidbody> ().velocity.magnitude * 3.6f;

		// The brake is checked before the accelerator, so holding both reverses. Negative torque
		// drives backward up to topSpeed; while the car still rolls forward it only brakes.
		if (IsBreak || Input.GetKey ("down")) {
			
			// The wheel still turns forward, so the car brakes before any reverse torque is
			// applied. With rpm above 1 the else branch below then overwrites this 50 with
			// decellarationSpeed, which is also 50 while the player drives.
			if (RearLeftWheel.rpm > 1) {
				RearLeftWheel.brakeTorque = 50;
				RearRightWheel.brakeTorque = 50;

			}

			// Once rpm falls to 1 or below, reverse torque replaces braking and the brake is
			// released.
			if (speed <= topSpeed && RearLeftWheel.rpm <= 1) {


				RearLeftWheel.motorTorque =  (maxTroque) * (-1);
				RearRightWheel.motorTorque =  (maxTroque)* (-1);

				RearLeftWheel.brakeTorque = 0;
				RearRightWheel.brakeTorque = 0;


			} else {
				RearLeftWheel.motorTorque =  (0);
				RearRightWheel.motorTorque =  (0);
				RearLeftWheel.brakeTorque = decellarationSpeed;
				RearRightWheel.brakeTorque = decellarationSpeed;
			}
		} else if (IsAccelator || Input.GetKey ("up")) {
			
			// Mirror of the brake branch: while the wheel still spins backward, with rpm below -1,
			// the car brakes before it drives forward.
			if(RearLeftWheel.rpm < -1)
			{
				RearLeftWheel.brakeTorque = 50;
				RearRightWheel.brakeTorque = 50;	
			}

			if (speed <= topSpeed && RearLeftWheel.rpm >= -1) {
				
				
				RearLeftWheel.motorTorque = (maxTroque) *(1);
				RearRightWheel.motorTorque =  (maxTroque) *(1);
				
				RearLeftWheel.brakeTorque = 0;
				RearRightWheel.brakeTorque = 0;
				
				
			} else {
				RearLeftWheel.motorTorque =  (0);
				RearRightWheel.motorTorque =  (0);
				RearLeftWheel.brakeTorque = decellarationSpeed;
				RearRightWheel.brakeTorque = decellarationSpeed;
			}
		} 
		else {
			// With no input the car gets no drive and coasts down under the decellarationSpeed
			// brake.
			RearLeftWheel.motorTorque = 0;
			RearRightWheel.motorTorque = 0;
			RearLeftWheel.brakeTorque = decellarationSpeed;
			RearRightWheel.brakeTorque = decellarationSpeed;
		}


	}


	public void OnCollisionEnter(Collision col)
	{
		Debug.Log ("eneter");

		// Each citizen branch finds the character under Citizen_character by the hit object's
		// name, starts its maleDeath coroutine, plays a death clip, disables WanderMale and deals
		// 100 damage.
		if (col.gameObject.tag == "girl_citizen") 
		{
			lastHitCharacter = col.gameObject;
			characterPath = "Citizen_character/" + col.gameObject.name;
			GameObject citizen = GameObject.Find (characterPath);

			GirlFightControl MyControl = citizen.GetComponent<GirlFightControl>();
			MyControl.StartCoroutine("maleDeath");
		
			Destroy (citizen.GetComponent<CharacterController> ());

			Instantiate (Resources.Load("BLOODY"),transform.position,transform.rotation);

			citizen.GetComponent<Animation>().CrossFade("girl_death");

			WanderMale Mywander12 = citizen.GetComponent<WanderMale>();
			Mywander12.enabled = false;

			MyControl.MaleTakeDamage(100);

			// The girl's body is destroyed after 10 seconds, while male and woman bodies stay for
			// 60.
			Destroy(col.gameObject,10f);
			GameObject forSound = GameObject.Find ("ForSound");
			BGSound bgSound = forSound.GetComponent<BGSound> ();
			bgSound.GirlHitPlay ();
			// Total_Money is kept in PlayerPrefs, so each kill adds 100 to a total that persists
			// between sessions.
			PlayerPrefs.SetInt ("Total_Money", PlayerPrefs.GetInt("Total_Money") + 100);
		}
		else if(col.gameObject.tag == "male_citizen")
		{
			lastHitCharacter = col.gameObject;
			string Name = "Citizen_character/" + col.gameObject.name;
			GameObject citizen = GameObject.Find (Name);
			Instantiate (Resources.Load("BLOODY"),transform.position,transform.rotation);
			MaleFightControl MyControl = citizen.GetComponent<MaleFightControl>();
			
			MyControl.StartCoroutine("maleDeath");
			citizen.GetComponent<Animation>().CrossFade("male2_3_death");
			
			WanderMale Mywander12 = citizen.GetComponent<WanderMale>();
			Mywander12.enabled = false;
			MyControl.MaleTakeDamage(100);

			Destroy(col.gameObject,60f);
			Destroy(citizen.GetComponent<CharacterController>());

				// Hit sounds play only when R1's bounds are inside the main camera's view.
				if (IsVisibleFrom (R1, Camera.main)) {
					GameObject forSound = GameObject.Find ("ForSound");
					BGSound bgSound = forSound.GetComponent<BGSound> ();
					bgSound.ManHitPlay ();
			}

				Destroy(citizen.GetComponent<CharacterController>());
			PlayerPrefs.SetInt ("Total_Money", PlayerPrefs.GetInt("Total_Money") + 100);
		}else if(col.gameObject.tag == "woman_citizen"){
			lastHitCharacter = col.gameObject;
			characterPath = "Citizen_character/" + col.gameObject.name;
			
			GameObject MyGirl = GameObject.Find (characterPath);

			Instantiate(Resources.Load ("BLOODY"),transform.position,transform.rotation);

			womanFightControl1 MyControl1 =  MyGirl.GetComponent<womanFightControl1>();
			MyControl1.StartCoroutine("maleDeath");
			MyGirl.GetComponent<Animation>().CrossFade("woman2_death");
			WanderMale Mywander1 = MyGirl.GetComponent<WanderMale>();
			Mywander1.enabled = false;
			MyControl1.MaleTakeDamage(100);

			Destroy(col.gameObject,60f);
			if (IsVisibleFrom (R1, Camera.main)) {
				GameObject forSound = GameObject.Find ("ForSound");
				BGSound bgSound = forSound.GetComponent<BGSound> ();
				bgSound.GirlHitPlay ();
			}
			
			Destroy(MyGirl.GetComponent<CharacterController>());
			PlayerPrefs.SetInt ("Total_Money", PlayerPrefs.GetInt("Total_Money") + 100);
		}else if(col.gameObject.tag == "mafia")
		{
			// The hit object plays the death clip itself; its mafia_trigger child shows its Canvas
			// and takes 100 damage, and the object is removed after 2 seconds.
			col.gameObject.GetComponent<Animation>().CrossFade("kali_death");
			GameObject mafiaTrigger = GameObject.Find("Male_Character/" + col.gameObject.name +"/mafia_trigger");
			
			mafia_bag_gang_fight mafiaControl = mafiaTrigger.GetComponent<mafia_bag_gang_fight>();
			Canvas canvas = mafiaTrigger.GetComponent<Canvas>();
			canvas.enabled = true;
			
			mafiaControl.policeTakeDamage(100);
			mafiaControl.GetComponent<Animation>().CrossFade("kali_death");
			Destroy(col.gameObject.GetComponent<CharacterController>());
			Destroy(col.gameObject,2f);
		}
		else if(col.gameObject.tag == "mafia_fight")
		{
			// The trigger's SphereCollider stays off while the character is stunned; mafiarun
			// turns it back on 20 seconds later.
			GameObject mafiaTrigger = GameObject.Find("Male_Character/" + col.gameObject.name +"/mafia_trigger");
			mafiaTrigger.GetComponent<SphereCollider>().enabled = false;

			string characterPath = "Male_Character/" + col.gameObject.name;
			GameObject MafiaMe = GameObject.Find(characterPath);
			
			MafiaMe.GetComponent<Animation>().Stop("kali_run");
			MafiaMe.GetComponent<Animation>().Play("kali_idle");
			MafiaMe.GetComponent<Animation>().CrossFade("kali_receive");

			Instantiate(Resources.Load ("BLOODY"),transform.position,transform.rotation);
			if (IsVisibleFrom (R1, Camera.main)) {
				GameObject forSound = GameObject.Find ("ForSound");
				BGSound bgSound = forSound.GetComponent<BGSound> ();
				bgSound.ManHitPlay ();
			}
			
			StartCoroutine(mafiarun(col.gameObject));
		}
		else if(col.gameObject.tag == "dust" || col.gameObject.tag == "wood" || col.gameObject.tag == "Untagged" || col.gameObject.tag == "ground" || col.gameObject.tag == "ENEMY")
		{
			
			// Scenery, untagged objects and ENEMY hits only play the crash sound, and only when R1
			// is on screen.
			if (IsVisibleFrom (R1, Camera.main)) {
				GameObject forSound = GameObject.Find ("ForSound");
				BGSound bgSound = forSound.GetComponent<BGSound> ();
				bgSound.carAccsidentPlay ();
			}
		}
		

	}

	/// <summary>
	/// Tests the renderer's world-space bounding box against the camera's frustum planes. A box
	/// that is only partly inside still counts as visible, and objects in front of it are not taken
	/// into account.
	/// </summary>
	public bool IsVisibleFrom(Renderer renderer, Camera camera) {
		Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
		return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
		}
	
	IEnumerator mafiarun(GameObject tempG)
	{	
		yield return new WaitForSeconds(20f);
		
		// Looks the trigger up by name again, so the character must still exist under
		// Male_Character when the 20 seconds end.
		GameObject mafiaTrigger = GameObject.Find("Male_Character/" + tempG.name +"/mafia_trigger");
		mafiaTrigger.GetComponent<SphereCollider>().enabled = true;
	}
}
