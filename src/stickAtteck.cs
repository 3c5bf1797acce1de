/*
 * Handles what the stick hits. On trigger entry it branches on the collider's tag and finds the
 * target's fight script by scene path or by a fixed object name. It then applies damage, plays a
 * hit or death animation, spawns blood or a money pickup, and plays sounds through the ForSound
 * object. Start first hides the health canvases of tagged fighters. Hits on the mafia tags show
 * the target's canvas and restart DisableCanas, which hides those canvases again later. The path
 * strings are rebuilt on every use, and lastHitCharacter holds the latest target of the branches
 * that set it.
 */
using UnityEngine;
using System.Collections;

public class stickAtteck : MonoBehaviour {

	string characterPath;

	string girlname;

	string policename;

	string zombie;

	string canvasPath;
	
	string policecanvas;
	
	string girlcanvas;
	
	string zombiecanvas;

	/// <summary>
	/// Prefab spawned 0.1 above a hit police officer or citizen. It is created without a parent, so
	/// it stays after the target is destroyed.
	/// </summary>
	public GameObject money;
	
	
	GameObject tempgirl;
	GameObject lastHitCharacter;
	


	// Use this for initialization
	void Start()
	{
		

		// A leading slash makes GameObject.Find look only from a root object, so each canvas must
		// sit under the root Male_Character. Characters without a canvas, or with a canvas object
		// that has no Canvas component, are skipped.
		foreach (GameObject character in GameObject.FindGameObjectsWithTag("mafia_fight")) 
		{
		 canvasPath = "/Male_Character/" +character.name + "/canvas";
			
			GameObject mgo = GameObject.Find(canvasPath);
			if (mgo) 
			{
				Canvas cvv  = mgo.GetComponent<Canvas>();
				
				if(cvv)
				{
					cvv.enabled = false;
				}
				
			}
		}

		// The loop variable is not used. Each pass looks up the same fixed canvas, so with one or
		// several tagged objects it is simply hidden, and with none nothing is looked up.
		foreach (GameObject gg1 in GameObject.FindGameObjectsWithTag("bagman")) 
		{
			GameObject mgo = GameObject.Find("/male_2_with_bag/canvas");
			
			Canvas cvv  = mgo.GetComponent<Canvas>();
			
			cvv.enabled = false;
			
		}
		
		foreach (GameObject gg1 in GameObject.FindGameObjectsWithTag("brifcaseman")) 
		{
			GameObject mgo = GameObject.Find("/male_brifcase/canvas");
			
			Canvas cvv  = mgo.GetComponent<Canvas>();
			
			cvv.enabled = false;
			
		}
		
		foreach (GameObject gg1 in GameObject.FindGameObjectsWithTag("police")) 
		{
			GameObject mgo = GameObject.Find("/police_walk/canvas");
			
			Canvas cvv  = mgo.GetComponent<Canvas>();
			
			cvv.enabled = false;
			
		}
		
	


	}


	
	// Update is called once per frame
	void Update ()
	{


	}

	
	public void OnTriggerEnter(Collider col)
	{
		// Mafia hits deal 50 damage through mafiaFightControl. The script is found by a path under
		// Male_Character, and the target's canvas is shown.
		if (col.gameObject.tag == "mafia") 
		{


			lastHitCharacter = col.gameObject;	
		
			characterPath = "Male_Character/" +col.gameObject.name;




			GameObject mafiaFightMale = GameObject.Find(characterPath);
			
			mafiaFightControl mafiaFightMaleScript = mafiaFightMale.GetComponent<mafiaFightControl>();


			GameObject mgo = GameObject.Find("/Male_Character/" + col.gameObject.name + "/canvas");
			
			Canvas cvv  = mgo.GetComponent<Canvas>();
			
			cvv.enabled = true;

			// The canvas is hidden 8 seconds after the latest hit by DisableCanas; an earlier
			// hit's timer is stopped.
			StopAllCoroutines();
			StartCoroutine(DisableCanas(col.gameObject));




			col.gameObject.GetComponent<Animation>().CrossFade("kali_receive");

		
			mafiaFightMaleScript.mafiaTakeDamage(50f);
			


			// This removes the CharacterController on the stick's own object, not on the target.
			Destroy(GetComponent<CharacterController>());


			

			BGSound BGSoundScript = GameObject.Find("ForSound").GetComponent<BGSound>();
			
			BGSoundScript.ManHitPlay();
			
			
		}


		else if (col.gameObject.tag == "mafia_fight") 
		{
			
			
			// Follows the same flow as the mafia branch, but the script is mafia_bag_gang_fight
			// and its damage method is policeTakeDamage. This branch also spawns blood and plays a
			// punch sound.
			lastHitCharacter = col.gameObject;	
			
			characterPath = "Male_Character/" +col.gameObject.name;
			
			
			
			
			GameObject maleFgt = GameObject.Find(characterPath);
			
			mafia_bag_gang_fight maleFgtScrpit = maleFgt.GetComponent<mafia_bag_gang_fight>();


			canvasPath = "/Male_Character/" + col.gameObject.name + "/canvas";

			GameObject mgo = GameObject.Find(canvasPath);
			
			Canvas cvv  = mgo.GetComponent<Canvas>();
			
			cvv.enabled = true;
			
			StopAllCoroutines();
			StartCoroutine(DisableCanas(col.gameObject));


			col.GetComponent<Animation>().CrossFade("kali_receive");
			
			maleFgtScrpit.policeTakeDamage(50f);



			Instantiate(Resources.Load("BLOODY"), transform.position, transform.rotation);

			BGSound BGSoundScript = GameObject.Find("ForSound").GetComponent<BGSound>();
			
			BGSoundScript.ManHitPlay();
			
			BGSoundScript.PunchPlay();
			
			
		}



		else if (col.gameObject.tag == "police") 
		{
			
			lastHitCharacter = col.gameObject;	


			// The police script is always taken from the object named police_walk, whatever police
			// object was hit. This branch shows no canvas, and DisableCanas, restarted below, only
			// hides the two mafia tag groups.
			GameObject police = GameObject.Find("police_walk");
			
			policefight policeScript = police.GetComponent<policefight>();
			


			// Example: a target at (4, 0, -2) drops money at (4, 0.1, -2).
			Vector3 moneyPos = new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y + 0.1f,col.gameObject.transform.position.z);

			GameObject droppedMoney = Instantiate(money,moneyPos, Quaternion.identity) as GameObject;


			StopAllCoroutines();
			StartCoroutine(DisableCanas(col.gameObject));
			
			col.gameObject.GetComponent<Animation>().CrossFade("kali_death");
			
			
			// Each hit deals 35 damage, and kali_death plays on every hit, not only the last one.
			policeScript.mafiaTakeDamage(35f);
			
			
			
			BGSound BGSoundScript = GameObject.Find("ForSound").GetComponent<BGSound>();
			
			BGSoundScript.ManHitPlay();
			
			
		}

		else if (col.gameObject.tag == "girl_citizen")
		{

			// Citizen hits are single blows. The script's maleDeath coroutine is started by name,
			// wandering stops, the static citizen_kill count rises, and a full 100 damage is
			// applied before the body is removed.
			lastHitCharacter = col.gameObject;	
			
			characterPath = "Citizen_character/" +col.gameObject.name;


			GameObject girl;
			
			girl = GameObject.Find(characterPath);
			
			GirlFightControl girlScript = girl.GetComponent<GirlFightControl>();
			
			// Starting a coroutine by string looks the method up by name on GirlFightControl at
			// run time, so a renamed method is not caught when compiling.
			girlScript.StartCoroutine("maleDeath");
			
			Instantiate(Resources.Load("BLOODY"), transform.position, transform.rotation);
			
			col.GetComponent<Animation>().CrossFade("girl_death");
			
			
			WanderMale WanderMalescript = col.GetComponent<WanderMale>();

			WanderMalescript.enabled = false;
			gamehandle.citizen_kill++;

			
			girlScript.MaleTakeDamage(100f);
			
			
			Vector3 moneyPos = new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y + 0.1f,col.gameObject.transform.position.z);
			
			GameObject droppedMoney = Instantiate(money,moneyPos, Quaternion.identity) as GameObject;
			
			
			// The object is destroyed 7 seconds later, while its CharacterController is removed at
			// once.
			Destroy(col.gameObject, 7);
			
			Destroy(col.GetComponent<CharacterController>());

			
			BGSound BGSoundScript = GameObject.Find("ForSound").GetComponent<BGSound>();
			
			BGSoundScript.GirlHitPlay();
			
			BGSoundScript.PunchPlay();
		



		}


		else if (col.gameObject.tag == "bagman")
		{


			// The bag man is found by the fixed name male_2_with_bag and takes 50 per hit. This
			// branch neither records lastHitCharacter nor restarts DisableCanas.
			GameObject bagman = GameObject.Find("male_2_with_bag");
			bag_man_death bagmanscript = bagman.GetComponent<bag_man_death>();


			col.GetComponent<Animation>().CrossFade("bag_reaction");

			bagmanscript.MaleTakeDamage(50f);


			GameObject mgo = GameObject.Find("/male_2_with_bag/canvas");
			
			Canvas cvv  = mgo.GetComponent<Canvas>();
			
			cvv.enabled = true;



			Instantiate(Resources.Load("BLOODY"), transform.position, transform.rotation);

			BGSound BGSoundScript = GameObject.Find("ForSound").GetComponent<BGSound>();
			
			BGSoundScript.ManHitPlay();
			
			BGSoundScript.PunchPlay();
		
		}


		else if (col.gameObject.tag == "brifcaseman")
		{

			
			// Found by the fixed name male_brifcase, whatever object carries the tag.
			GameObject briefcaseMan = GameObject.Find("male_brifcase");
			male_brifcast briefcaseManScript = briefcaseMan.GetComponent<male_brifcast>();
			
			
			col.GetComponent<Animation>().CrossFade("bag_reaction");
			
			// At 20 per hit the briefcase man needs several hits, and male_brifcast ends the level
			// once health reaches zero.
			briefcaseManScript.MaleTakeDamage(20f);
			
			
			// As with the bag man, DisableCanas does not hide this canvas once it is shown.
			GameObject mgo = GameObject.Find("/male_brifcase/canvas");
			
			Canvas cvv  = mgo.GetComponent<Canvas>();
			
			cvv.enabled = true;
			
			
			Instantiate(Resources.Load("BLOODY"), transform.position, transform.rotation);
			



			
			BGSound BGSoundScript = GameObject.Find("ForSound").GetComponent<BGSound>();
			
			BGSoundScript.ManHitPlay();
			
			BGSoundScript.kickplay();
			
		}

		else if (col.gameObject.tag == "male_citizen")
		{


			// Follows the same steps as the girl branch, with male animation and sounds. Here too
			// maleDeath starts and citizen_kill rises before MaleTakeDamage(100).
			lastHitCharacter = col.gameObject;	
			
			characterPath = "Citizen_character/" +col.gameObject.name;
			
			
			GameObject Male;
			
			Male = GameObject.Find(characterPath);
			

			Instantiate(Resources.Load("BLOODY"), transform.position, transform.rotation);
			
			
			MaleFightControl Malescript = Male.GetComponent<MaleFightControl>();
			
			Malescript.StartCoroutine("maleDeath");
			
			col.GetComponent<Animation>().CrossFade("male2_3_death");
			
			
			WanderMale WanderMalescript = col.GetComponent<WanderMale>();
			
			WanderMalescript.enabled = false;
			gamehandle.citizen_kill++;

		
			Malescript.MaleTakeDamage(100f);
			
			
			Vector3 moneyPos = new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y + 0.1f,col.gameObject.transform.position.z);
			
			GameObject droppedMoney = Instantiate(money,moneyPos, Quaternion.identity) as GameObject;
			
	

			
			Destroy(col.gameObject, 7);

			Destroy(col.GetComponent<CharacterController>());
			

			BGSound BGSoundScript = GameObject.Find("ForSound").GetComponent<BGSound>();
			
			BGSoundScript.ManHitPlay();
			
			BGSoundScript.PunchPlay();

		}


		else if (col.gameObject.tag == "woman_citizen")
		{
			
			
			// Matches the other citizen branches but uses womanFightControl1. Here citizen_kill is
			// raised after the damage call rather than before.
			lastHitCharacter = col.gameObject;	
			
			characterPath = "Citizen_character/" +col.gameObject.name;
			
			
			GameObject woman;
			
			woman = GameObject.Find(characterPath);
			
			
			Instantiate(Resources.Load("BLOODY"), transform.position, transform.rotation);
			
			
			womanFightControl1 womanScript = woman.GetComponent<womanFightControl1>();
			
			womanScript.StartCoroutine("maleDeath");
			
			col.GetComponent<Animation>().CrossFade("woman2_death");
			
			
			WanderMale WanderMalescript = col.GetComponent<WanderMale>();
			
			WanderMalescript.enabled = false;

			
			
			womanScript.MaleTakeDamage(100f);

			gamehandle.citizen_kill++;
			
			
			Vector3 moneyPos = new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y + 0.1f,col.gameObject.transform.position.z);
			
			GameObject droppedMoney = Instantiate(money,moneyPos, Quaternion.identity) as GameObject;
			
			
			
			Destroy(col.gameObject, 7);
			
			Destroy(col.GetComponent<CharacterController>());
			
			
			BGSound BGSoundScript = GameObject.Find("ForSound").GetComponent<BGSound>();
			
			BGSoundScript.GirlHitPlay();
			
			BGSoundScript.PunchPlay();
			
		}





	}


	IEnumerator DisableCanas(GameObject hitCharacter) {
		
		// WaitForSeconds counts scaled time, so while male_brifcast has time slowed these 8
		// seconds last longer in real time.
		yield return new WaitForSeconds(8f);

		// Both tag groups share the Male_Character root, so both are hidden. The hitCharacter argument is
		// not used.
		foreach (GameObject character in GameObject.FindGameObjectsWithTag("mafia")) 
		{
			// canvasPath is the shared field, so this overwrites whatever a hit last stored there.
			canvasPath = "/Male_Character/" + character.name + "/canvas";
			
			GameObject mgo = GameObject.Find(canvasPath);
			if (mgo) 
			{
				Canvas cvv  = mgo.GetComponent<Canvas>();
				
				if(cvv)
				{
					cvv.enabled = false;
				}
				
			}
		}


		
		
		
		
		
		foreach (GameObject character in GameObject.FindGameObjectsWithTag("mafia_fight")) 
		{
			canvasPath = "/Male_Character/" + character.name + "/canvas";
			
			GameObject mgo = GameObject.Find(canvasPath);
			if (mgo) 
			{
				Canvas cvv  = mgo.GetComponent<Canvas>();
				
				if(cvv)
				{
					cvv.enabled = false;
				}
				
			}
		}
		
		
		
		
		
		
		



	}

}
