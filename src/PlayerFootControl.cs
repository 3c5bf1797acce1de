/*
 * Applies the player's kick hits to other characters on trigger contact. Start hides the overhead
 * canvases of several enemy types. OnTriggerEnter branches on the tag of the object hit. Fighters
 * take partial damage through their own control component, show their canvas, and spawn blood and
 * sound effects. Citizens are killed outright, counted in gamehandle.citizen_kill, drop a money
 * prefab, and are destroyed 50 seconds later. Most targets are looked up by a hierarchy path built
 * from the hit object's name, so each one must sit under the expected parent object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms.GameCenter;
using SmartLocalization;

public class PlayerFootControl : MonoBehaviour {
	private string characterPath,girlname,policename,zombie;
	private string canvasPath,policecanvas,girlcanvas,zombiecanvas;
	private GameObject tempgirl,lastHitCharacter;
	public GameObject money;
	// Use this for initialization
	void Start () {

		GameObject[] mafias1 = GameObject.FindGameObjectsWithTag ("mafia_fight");
		foreach (GameObject mafiaObj1 in mafias1) {
			// The leading slash makes GameObject.Find match from a root object, so the canvas must
			// be a child of a root named Male_Character.
			canvasPath = "/Male_Character/" +  mafiaObj1.name + "/canvas";
			GameObject mgo = GameObject.Find (canvasPath);
			if (mgo) {
				Canvas cvv = mgo.GetComponent<Canvas> ();
				if (cvv) {
					cvv.enabled=false;  
				}
			}			
		}
		
		GameObject[] bagmen = GameObject.FindGameObjectsWithTag ("bagman");
		foreach (GameObject bagmanObj in bagmen) {
			// Each pass looks up the same fixed path, so one canvas is hidden however many bagmen
			// exist. With no tagged bagman, the loop does not run.
			GameObject bagmangg = GameObject.Find ("/male_2_with_bag/canvas");
			bagmangg.GetComponent<Canvas>().enabled=false;
		}
		
		GameObject[] brifcasemen = GameObject.FindGameObjectsWithTag ("brifcaseman");
		foreach (GameObject brifcasemanObj in brifcasemen) {
			GameObject brifcasegg = GameObject.Find ("/male_brifcase/canvas");
			brifcasegg.GetComponent<Canvas>().enabled=false;
		}
		

		GameObject[] policeman2 = GameObject.FindGameObjectsWithTag ("police");
		foreach (GameObject policeObj in policeman2) {
			GameObject cv = GameObject.Find ("/police_walk/canvas"); 
			cv.GetComponent<Canvas>().enabled=false;
		}
		

	}
	



	public void OnTriggerEnter(Collider col){
		

		if (col.gameObject.tag == "mafia") {
			// lastHitCharacter is assigned in most branches but not read anywhere in this class.
			lastHitCharacter = col.gameObject;
			characterPath = "Male_Character/" +  col.gameObject.name;
			GameObject gg = GameObject.Find (characterPath);
			mafiaFightControl mm = gg.GetComponent<mafiaFightControl>();
			canvasPath = "/Male_Character/" + col.gameObject.name + "/canvas";
			GameObject mgo = GameObject.Find (canvasPath);
			Canvas cv = mgo.GetComponent<Canvas> (); 
			cv.enabled = true;
			StartCoroutine (DisableCanas (col.gameObject));


			col.GetComponent<Animation> ().CrossFade ("kali_receive");
			mm.mafiaTakeDamage(30f);			
			Instantiate (Resources.Load ("BLOODY"), transform.position, transform.rotation);
			GameObject ForSoundObj = GameObject.Find("ForSound");
			BGSound bgSound = ForSoundObj.GetComponent<BGSound> ();
			bgSound.ManHitPlay(); 
			bgSound.kickplay();
			// The mafia object is removed 5 seconds after the kick, which leaves time for the
			// reaction animation and effects.
			Destroy (col.gameObject,5f);
		
				} 

		else if (col.gameObject.tag == "police") {
			
			lastHitCharacter = col.gameObject;
			// Damage goes to the single object named police_walk, whichever police-tagged object
			// was kicked.
			GameObject temp = GameObject.Find ("police_walk");
			policefight tt = temp.GetComponent<policefight>();
			StartCoroutine (DisableCanas (col.gameObject));
			col.gameObject.GetComponent<Animation> ().CrossFade ("kali_death");

			// Police take 35 damage per kick; mafia-type fighters take 30 and bag carriers 20.
			tt.mafiaTakeDamage(35f);
			GameObject ForSoundObj = GameObject.Find("ForSound");
			BGSound bgSound = ForSoundObj.GetComponent<BGSound> ();
			bgSound.ManHitPlay(); 

			} 
		else if (col.gameObject.tag == "mafia_fight") {
			lastHitCharacter = col.gameObject;
			characterPath = "Male_Character/" +  col.gameObject.name;
			GameObject gg = GameObject.Find (characterPath);
			mafia_bag_gang_fight bag = gg.GetComponent<mafia_bag_gang_fight>();
			canvasPath = "/Male_Character/" + col.gameObject.name + "/canvas";
			GameObject mgo = GameObject.Find (canvasPath);
			Canvas cv = mgo.GetComponent<Canvas> (); 
			cv.enabled = true;
			StartCoroutine (DisableCanas (col.gameObject));
			Instantiate (Resources.Load ("BLOODY"),transform.position,transform.rotation);

			col.GetComponent<Animation> ().CrossFade ("kali_receive");
			bag.policeTakeDamage(30f);
			GameObject ForSoundObj = GameObject.Find("ForSound");
			BGSound bgSound = ForSoundObj.GetComponent<BGSound> ();
			bgSound.ManHitPlay(); 
			bgSound.kickplay();
		} 
		
		else if (col.gameObject.tag == "bagman") {
			Debug.Log ("bagman foot");
			GameObject tempgg = GameObject.Find ("male_2_with_bag");
			bag_man_death bm = tempgg.GetComponent<bag_man_death> ();


			col.GetComponent<Animation> ().CrossFade ("bag_reaction");
			bm.MaleTakeDamage (20f);
			GameObject mgo = GameObject.Find ("/male_2_with_bag/canvas");

			
			// This canvas is not hidden again by DisableCanas, which only covers the mafia and
			// mafia_fight tags.
			mgo.GetComponent<Canvas>().enabled=true;
			
			
			Instantiate (Resources.Load ("BLOODY"), transform.position, transform.rotation);
			GameObject ForSoundObj = GameObject.Find ("ForSound");
			BGSound bgSound = ForSoundObj.GetComponent<BGSound> ();
			bgSound.ManHitPlay ();
			bgSound.kickplay ();
		}
		
		
		
		else if(col.gameObject.tag == "girl_citizen"){
			lastHitCharacter = col.gameObject;
			characterPath = "Citizen_character/" +  col.gameObject.name;
			GameObject gg1 = GameObject.Find (characterPath);
			GirlFightControl mm1 = gg1.GetComponent<GirlFightControl>();
			// The death coroutine is started on the citizen's own component, so it keeps running
			// after this branch returns.
			mm1.StartCoroutine("maleDeath");
			Destroy (gg1.GetComponent<CharacterController>());
			Instantiate (Resources.Load ("BLOODY"), transform.position, transform.rotation);
			col.GetComponent<Animation>().CrossFade("girl_death");
			WanderMale WD = col.GetComponent<WanderMale>();
			WD.enabled = false;
			
			// citizen_kill is a static counter on gamehandle, shared across all kills.
			gamehandle.citizen_kill++;
			GameObject ForSoundObj1 = GameObject.Find ("ForSound");
			BGSound bgSound = ForSoundObj1.GetComponent<BGSound> ();
			bgSound.GirlHitPlay();
			bgSound.kickplay();
			// 100 damage is applied so the citizen's own health logic also registers the death.
			mm1.MaleTakeDamage (100f);
			// Money spawns 0.1 units above the citizen's position.
			Vector3 pos = new Vector3 (col.gameObject.transform.position.x, col.gameObject.transform.position.y+0.1f, col.gameObject.transform.position.z); 
			GameObject go = Instantiate (money, pos, Quaternion.identity) as GameObject;
			// The body stays for 50 seconds before it is destroyed.
			Destroy (col.gameObject, 50);
		} else if (col.gameObject.tag == "male_citizen") {
			lastHitCharacter = col.gameObject;
			characterPath = "Citizen_character/" +  col.gameObject.name;
			GameObject gg1 = GameObject.Find (characterPath);
			Destroy (gg1.GetComponent<CharacterController> ());
			MaleFightControl mm1 = gg1.GetComponent<MaleFightControl>();
			mm1.StartCoroutine("maleDeath");
			Instantiate (Resources.Load ("BLOODY"), transform.position, transform.rotation);
			// Unlike the other two citizen branches, this one plays the death animation at once
			// instead of crossfading.
			col.GetComponent<Animation>().Play("male2_3_death");
			WanderMale WD = col.GetComponent<WanderMale>();
			WD.enabled = false;

			gamehandle.citizen_kill++;
			GameObject ForSoundObj1 = GameObject.Find ("ForSound");
			BGSound bgSound = ForSoundObj1.GetComponent<BGSound> ();
			bgSound.ManHitPlay();
			bgSound.kickplay();
			mm1.MaleTakeDamage (100f);
			Vector3 pos = new Vector3 (col.gameObject.transform.position.x, col.gameObject.transform.position.y+0.1f, col.gameObject.transform.position.z); 
			GameObject go = Instantiate (money, pos, Quaternion.identity) as GameObject;
			Destroy (col.gameObject, 50);
		} else if (col.gameObject.tag == "woman_citizen") {
			lastHitCharacter = col.gameObject;
			characterPath = "Citizen_character/" +  col.gameObject.name;
			GameObject gg1 = GameObject.Find (characterPath);
			Destroy (gg1.GetComponent<CharacterController> ());

			Instantiate (Resources.Load ("BLOODY"), transform.position, transform.rotation);
			womanFightControl1 mm1 = gg1.GetComponent<womanFightControl1>();
			mm1.StartCoroutine("maleDeath");
			col.GetComponent<Animation>().CrossFade("woman2_death");
			WanderMale WD = col.GetComponent<WanderMale>();
			WD.enabled = false;
			
			gamehandle.citizen_kill++;
			GameObject ForSoundObj1 = GameObject.Find ("ForSound");
			BGSound bgSound = ForSoundObj1.GetComponent<BGSound> ();
			bgSound.GirlHitPlay();
			bgSound.kickplay();
			mm1.MaleTakeDamage (100f);
			Vector3 pos = new Vector3 (col.gameObject.transform.position.x, col.gameObject.transform.position.y+0.1f, col.gameObject.transform.position.z); 
			GameObject go = Instantiate (money, pos, Quaternion.identity) as GameObject;
			Destroy (col.gameObject, 50);
		} 

		else if (col.gameObject.tag == "brifcaseman") {
			GameObject gg = GameObject.Find ("male_brifcase");
			male_brifcast bb = gg.GetComponent<male_brifcast>();
			col.GetComponent<Animation> ().CrossFade ("bag_reaction");
			bb.MaleTakeDamage (20f);
			GameObject mgo = GameObject.Find ("/male_brifcase/canvas");
			
			
			mgo.GetComponent<Canvas>().enabled = true;
			Instantiate (Resources.Load ("BLOODY"), transform.position, transform.rotation);
			GameObject ForSoundObj = GameObject.Find ("ForSound");
			BGSound bgSound = ForSoundObj.GetComponent<BGSound> ();
			bgSound.ManHitPlay ();
			bgSound.kickplay ();
		}

	}

	/// <summary>
	/// Waits 8 seconds, then hides the canvas of every object tagged mafia or mafia_fight. Each hit
	/// starts its own timer, and each timer hides all of these canvases, so an earlier timer can
	/// hide a canvas that a later hit has just shown.
	/// </summary>
	IEnumerator DisableCanas (GameObject tempG)
	{
		yield return new WaitForSeconds (8);
		foreach (string tag in new string[] { "mafia", "mafia_fight" })
		foreach (GameObject gg1 in GameObject.FindGameObjectsWithTag (tag)) {
			
			// This path has no leading slash, unlike the one in Start. Missing canvases or
			// components are skipped by the null checks.
			string canvasPath = "Male_Character/" + gg1.name + "/canvas";
			GameObject mgo = GameObject.Find (canvasPath);
			if (mgo) {
				Canvas cvv = mgo.GetComponent<Canvas> ();
				if (cvv) {
					cvv.enabled=false;
					
				}
			}
		}
		
	}


}
