/*
 * Tracks the player's health, applies damage from enemy bullets, and runs the low-health and
 * defeat flow. Update checks health every frame. At zero it pauses time and shows a prompt. The
 * prompt's YES and NO buttons only set flags, which Update acts on in a later frame.
 * healthcanvasCount records that the prompt has been used, so a second drop to zero goes straight
 * to the dying path. Trigger handlers also grant a timed stick weapon and swap the kick button for
 * the kill button while a citizen is in range.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class PlayerDamage : MonoBehaviour {
	
	public float health;
	public Scrollbar healthbar;
	public Text life;
	public bool st1 = false;
	public RawImage kickdeathBT;

	public GameObject joystick;
	public Button kick, punch, jump, down;
	public RawImage kickBT1;
	public Canvas HealthLowCanvas1,youLossCanvas;
	/// <summary>
	/// 0 means the revive prompt is still available; 1 means it has been used.
	/// </summary>
	private int healthcanvasCount;
	public RawImage stickBT1,targetBT2;
	public GameObject stickHand;
	private bool leftturn=false, rightturn=false,up = false;
	private bool YESBT = false,NOBT = false;




	// Use this for initialization
	void Start () {
		st1 = false;
		HealthLowCanvas1.enabled = false;
		youLossCanvas.enabled = false;
		stickHand.SetActive (false);
		stickBT1.enabled = false;
		kickdeathBT.enabled = false;
		// The bat collider is found by its full hierarchy path under mainPlayer and starts
		// disabled; in this class only delaystick turns it on, for two seconds.
		GameObject bat = GameObject.Find ("mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm/Bind_RightHand/baseball");
		bat.GetComponent<Collider> ().enabled = false;
	
			


	}
	void Update () {

		if (health <= 0) {

			// Update runs even while Time.timeScale is 0, so this branch keeps polling the YES/NO
			// flags while the game is paused.
			if (healthcanvasCount == 0) {
				HealthLowCanvas1.enabled = true;
				joystick.SetActive (false);
				kick.enabled = false;
				punch.enabled = false;
				jump.enabled = false;
				down.enabled = false;
				Time.timeScale=0;

				if (NOBT == true) {					
					// Time is resumed first because WaitForSeconds in DelayInYouLossCanvas counts
					// scaled time and would never finish at a time scale of 0.
					Time.timeScale = 1;
					this.gameObject.GetComponent<Collider> ().enabled = false;
					this.gameObject.GetComponent<CharacterController>().enabled = false;
					// Health is set to 1 so the health <= 0 check fails on later frames and the
					// dying sequence and coroutine are not restarted every frame.
					health = 1;
					healthcanvasCount = 1;
					HealthLowCanvas1.enabled = false;
					GetComponent<Animation> ().CrossFade ("kali_dying");

					Destroy (GetComponent<CharacterController> ());
					Destroy (GetComponent<Collider> ());
					
					StartCoroutine ("DelayInYouLossCanvas");
			
					YESBT = false;
					NOBT = false;
				} else if (YESBT == true) {
					Time.timeScale = 1;
					healthcanvasCount = 1;
					joystick.SetActive (true);
					kick.enabled = true;
					punch.enabled = true;
					jump.enabled = true;
					down.enabled = true;
					HealthLowCanvas1.enabled = false;
					health = 100;
					// Scrollbar size is clamped to the 0 to 1 range, so 100 shows a full bar.
					healthbar.size = health;
					life.text = "" + health + " %";

					YESBT = false;
					NOBT = false;
				}
			} else if (healthcanvasCount == 1) {
				Time.timeScale = 1;
				GetComponent<Animation> ().CrossFade ("kali_dying");
				Time.timeScale = 1;
				// As in the NO branch, setting health to 1 lifts it out of the health <= 0 block,
				// so this death path runs once per drop to zero.
				health = 1;

				StartCoroutine("DelayInYouLossCanvas");

				this.gameObject.GetComponent<Collider> ().enabled = false;
				this.gameObject.GetComponent<CharacterController>().enabled = false;
			
				joystick.SetActive (false);
				kick.enabled = false;
				punch.enabled = false;
				jump.enabled = false;
				down.enabled = false;
			} 
		}



	
	}




/// <summary>
/// Equips the stick, plays its swing at 1.8 times speed, and opens the bat's two-second hit window.
/// </summary>
public void stickfight(){

		stickHand.SetActive (true);
		targetBT2.enabled = false;
		GetComponent<Animation> ().Play ("kali_stick");
		GetComponent<Animation> ()["kali_stick"].speed = 1.8f;
		StartCoroutine ("delaystick");


	}

	IEnumerator delaystick(){
		
		GameObject bat = GameObject.Find ("mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm/Bind_RightHand/baseball");
		bat.GetComponent<Collider> ().enabled = true;
		yield return new WaitForSeconds(2f);
		bat.GetComponent<Collider> ().enabled = false;

	}


	/// <summary>
	/// Hides the picked-up stick and its button 300 seconds after pickup.
	/// </summary>
	IEnumerator stickdestoy(){
		yield return new WaitForSeconds(300f);
		stickHand.SetActive (false);
		stickBT1.enabled = false;
	}


	public void FindSoundObj(){
		GameObject ForSoundObj = GameObject.Find ("ForSound");
		BGSound bgSound = ForSoundObj.GetComponent<BGSound> ();
		bgSound.BTEffect();
	}

	IEnumerator DelayInYouLossCanvas(){
		
		yield return new WaitForSeconds(3);
		youLossCanvas.enabled = true;
	}

	public void Health_NO_BT(){
		FindSoundObj ();
		NOBT = true;
	}

	public void Health_YES_BT(){
		FindSoundObj ();
		YESBT = true;
		Debug.Log (HealthLowCanvas1);


	}


	/// <summary>
	/// Dispatches on the tag of the object entered. A mafia bullet costs 1 health, compared with 5
	/// for an enemy bullet in OnCollisionEnter.
	/// </summary>
	public void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "mafiabullet") {

			this.GetComponent<Animation>().CrossFade("kali_receive");
			TakeDamage (1f); 
			Instantiate (Resources.Load ("BLOODY"), transform.position, transform.rotation);
			GameObject ForSoundObj = GameObject.Find("ForSound");
			BGSound bgSound = ForSoundObj.GetComponent<BGSound> ();
			bgSound.ManHitPlay(); 
			Destroy (col.gameObject); 
		} 
		else if (col.gameObject.tag == "stickTAG") {


			// st1 is only reset in Start, so only the first stick touched is picked up.
			if (st1 == false) {


				string ch = "Player_stick/" + col.gameObject.name;
				GameObject temp = GameObject.Find (ch);
				GameObject bat = GameObject.Find ("mainPlayer/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm/Bind_RightHand/baseball");
				bat.GetComponent<Collider> ().enabled = false;
				stickHand.SetActive (true);
				stickBT1.enabled = true;
				GameObject ForSoundObj1 = GameObject.Find ("ForSound");
				BGSound bgSound = ForSoundObj1.GetComponent<BGSound> ();
				bgSound.stickPlay();
				StartCoroutine ("stickdestoy");
				Destroy (col. gameObject);
				st1 = true; 

			}
		}
//miss mission complete
		else if (col.gameObject.tag == "finish") {
			GameObject ForManCamera = GameObject.Find ("MapCamera");
			gamehandle gameHandle = ForManCamera.GetComponent<gamehandle> ();
			gameHandle.levelUpValueSet ();
		} else if (col.gameObject.tag == "girl_citizen") {
			// Near any citizen tag, the kill-kick button replaces the normal kick button;
			// OnTriggerExit swaps them back.
			kickdeathBT.enabled = true;
			kickBT1.enabled = false;
		} else if (col.gameObject.tag == "male_citizen") {
			kickdeathBT.enabled = true;
			kickBT1.enabled = false;
		} else if (col.gameObject.tag == "woman_citizen") {
			kickdeathBT.enabled = true;
			kickBT1.enabled = false;
		}
		
	}
	
	public void OnCollisionEnter(Collision col){

		if (col.gameObject.tag == "enemybullet") {
			TakeDamage(5f);
				GameObject ForSoundObj = GameObject.Find("ForSound");
				BGSound bgSound = ForSoundObj.GetComponent<BGSound> ();
				bgSound.ManHitPlay(); 
				Destroy(col.gameObject);
		}
	}



	public void OnTriggerExit(Collider col){
		Debug.Log (col.gameObject.tag);
		if (col.gameObject.tag == "girl_citizen") {
			kickdeathBT.enabled = false;
			kickBT1.enabled = true;
			GameObject rightToebase = GameObject.Find ("mainPlayer/Bind_Hips/Bind_RightUpLeg/Bind_RightLeg/Bind_RightFoot/Bind_RightToeBase");
			// Leaving a citizen also disables the right-toe collider, which PlayerFootControl uses
			// to deliver kick hits.
			rightToebase.GetComponent<Collider> ().enabled = false;
		} else if (col.gameObject.tag == "male_citizen") {
			kickdeathBT.enabled = false;
			kickBT1.enabled = true;
			GameObject rightToebase = GameObject.Find ("mainPlayer/Bind_Hips/Bind_RightUpLeg/Bind_RightLeg/Bind_RightFoot/Bind_RightToeBase");
			rightToebase.GetComponent<Collider> ().enabled = false;
		} else if (col.gameObject.tag == "woman_citizen") {
			kickdeathBT.enabled = false;
			kickBT1.enabled = true;
			GameObject rightToebase = GameObject.Find ("mainPlayer/Bind_Hips/Bind_RightUpLeg/Bind_RightLeg/Bind_RightFoot/Bind_RightToeBase");
			rightToebase.GetComponent<Collider> ().enabled = false;
		}
		
	}









	/// <summary>
	/// The bar and label are updated before clamping. For example, 100 minus 5 gives 95, a size of
	/// 0.95 and "95 %". From 3, the same hit gives -2, which is clamped to 0 and rewrites the label
	/// to "0 %". The upper clamp does not rewrite the label.
	/// </summary>
	public void TakeDamage(float amount){
		health -= amount;
		healthbar.size = health/100;
		life.text = "" + health + " %";
		GetComponent<Animation> ().Play ("kali_receive");
		if (health < 0) {health = 0;  life.text = "" + health + " %";}
		else if (health > 100)  {health = 100;  }

	}
}
