/*
 * Handles a projectile's impact on characters and vehicles. Start hides the overhead canvases of
 * tagged characters. OnCollisionEnter then branches on the hit object's tag: it may show that
 * character's canvas, plays a hit or death animation, passes damage to the character's own control
 * component and plays a sound through the BGSound on the object named ForSound. Most branches also
 * spawn the money prefab, and the citizen and police car branches add 100 to the saved
 * Total_Money. The non-citizen character branches hand DisableCanas to the hit character's
 * component, which hides the mafia canvases again five seconds later, and the projectile destroys
 * itself after every collision.
 */
using UnityEngine;
using System.Collections;

public class DestroyBullet : MonoBehaviour 
{
	private string characterPath;
	private string girlname;
	private string policename;
	private string zombie;
	/// <summary>
	/// Scratch path rebuilt before each lookup; DisableCanas also overwrites it, including while it
	/// runs as a coroutine on another component.
	/// </summary>
	private string canvasPath;
	private string policecanvas;
	private string girlcanvas;
	private string zombiecanvas;
	
	private GameObject tempgirl;
	private GameObject lastHitCharacter;
	
	/// <summary>
	/// Prefab cloned at the hit point by every branch that drops money.
	/// </summary>
	public GameObject money;
	void Start () 
	{
		#region Mafia
		// Canvas paths are rooted, so each mafia character must be a direct child of a root object
		// named Male_Character and have a child named canvas; characters without one are skipped
		// here.
		foreach(GameObject character in GameObject.FindGameObjectsWithTag("mafia"))
		{
			canvasPath="/Male_Character/"+character.name+"/canvas";
			GameObject mgo = GameObject.Find(canvasPath);
			if(mgo)
			{
				Canvas cvv = mgo.GetComponent<Canvas>();
				if(cvv)
				{
					cvv.enabled=false;
				}
			}
			
		}
		
		foreach(GameObject character in GameObject.FindGameObjectsWithTag("mafia_fight"))
		{
			canvasPath="/Male_Character/"+character.name+"/canvas";
			GameObject mgo = GameObject.Find(canvasPath);
			if(mgo)
			{
				Canvas cvv = mgo.GetComponent<Canvas>();
				if(cvv)
				{
					cvv.enabled=false;
				}
			}
		}
		#endregion //Mafia
		
		#region bagman
		// The path doesn't depend on bagMan, so the same canvas is hidden once per tagged object;
		// whenever the tag is present, that canvas object and its Canvas must exist, since neither
		// lookup is checked.
		foreach(GameObject bagMan in GameObject.FindGameObjectsWithTag("bagman"))
		{
			GameObject gc2= GameObject.Find("/male_2_with_bag/canvas");
			Canvas cv2 = gc2.GetComponent<Canvas>();
			cv2.enabled=false;
		}
		#endregion
		
		#region Police 
		// Same pattern as the bagman loop: one fixed canvas, hidden once per police-tagged object,
		// which must exist whenever the tag does.
		foreach(GameObject police in GameObject.FindGameObjectsWithTag("police"))
		{
			
			GameObject gc4= GameObject.Find("/police_walk/canvas");
			Canvas cv4 = gc4.GetComponent<Canvas>();
			cv4.enabled=false;
		}
		#endregion
		
		#region brifcaseman
		// The tag is spelled brifcaseman here and in OnCollisionEnter, so both must match the tag
		// set on the scene object.
		foreach(GameObject briefcaseMan in GameObject.FindGameObjectsWithTag("brifcaseman"))
		{

			GameObject gc11= GameObject.Find("/male_brifcase/canvas");
			Canvas cv11 = gc11.GetComponent<Canvas>();
			cv11.enabled=false;
		}
	
		#endregion
		
		
	}
	
	void Update () 
	{
		
	}
	/// <summary>
	/// Tags are compared in a fixed order and at most one branch runs; the closing Destroy runs for
	/// every tag, including tags no branch handles.
	/// </summary>
	public void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "mafia")
			{
				lastHitCharacter=col.gameObject;
				// No leading slash, so Find matches Male_Character/name at any depth, while the
				// canvas path below must start at the scene root.
				characterPath = "Male_Character/"+col.gameObject.name;
				GameObject mafia = GameObject.Find(characterPath);
				
				mafiaFightControl mafiaFC = mafia.GetComponent<mafiaFightControl>();
				
				
				
				
				canvasPath="/Male_Character/"+col.gameObject.name+"/canvas";
				GameObject mgo = GameObject.Find(canvasPath);
				Canvas cvv = mgo.GetComponent<Canvas>();
				cvv.enabled=true;
				// The coroutine is hosted by the hit character's component rather than by this
				// bullet, because the bullet is destroyed at the end of this method and a
				// coroutine hosted on it would stop with it.
				mafiaFC.StartCoroutine(DisableCanas(col.gameObject));
				
				col.gameObject.GetComponent<Animation>().CrossFade("kali_death");
				
				mafiaFC.mafiaTakeDamage(35f);
				Destroy(mafia.GetComponent<CharacterController>());
				
				GameObject forSound = GameObject.Find("ForSound");
				BGSound bGSound = forSound.GetComponent<BGSound>();
				bGSound.ManHitPlay();
				
				
			}
		else if(col.gameObject.tag == "mafia_fight")
			{
				lastHitCharacter=col.gameObject;
				characterPath = "Male_Character/"+col.gameObject.name;
				GameObject mafiaFighter = GameObject.Find(characterPath);
				
				mafia_bag_gang_fight MBGF = mafiaFighter.GetComponent<mafia_bag_gang_fight>();
				
				canvasPath="/Male_Character/"+col.gameObject.name+"/canvas";
				GameObject mgo = GameObject.Find(canvasPath);
				Canvas cvv = mgo.GetComponent<Canvas>();
				cvv.enabled=true;
				MBGF.StartCoroutine(DisableCanas(col.gameObject));
				
				col.gameObject.GetComponent<Animation>().CrossFade("kali_receive");
				
				MBGF.policeTakeDamage(35f);
				
				
				// Drop point is the hit object's position raised by 0.1 on y, e.g. (4, 0, 2) gives
				// (4, 0.1, 2).
				Vector3 poss = new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y+0.1f,col.gameObject.transform.position.z);
				GameObject moneyObject = Instantiate(money, poss, Quaternion.identity) as GameObject;
				
				
				GameObject forSound = GameObject.Find("ForSound");
				BGSound bGSound = forSound.GetComponent<BGSound>();
				bGSound.ManHitPlay();
				
				
				// Health at or below zero but above -50 counts as a kill; for example 0 or -20
				// qualifies, -60 does not.
				if(MBGF.policeHealth <=0 && MBGF.policeHealth >-50)
				{

					
					mafiaFighter.GetComponent<Animation>().CrossFade("kali_death");
					
					Destroy(mafiaFighter.GetComponent<CharacterController>());
					Destroy(mafiaFighter.GetComponent<SphereCollider>());
					// Moving the value far outside the checked range keeps the next hit from
					// landing in it and counting the same kill again.
					MBGF.policeHealth =1000;
					// Static counter, raised only in this branch.
					gamehandle.KILL_TARGET++;
				}

				
			}
		else if(col.gameObject.tag == "police")
			{
				lastHitCharacter=col.gameObject;
				// Looks up the object named police_walk instead of the struck one, so damage and
				// the CharacterController removal go to that object whichever police-tagged object
				// was hit, while the death animation plays on the struck one.
				GameObject police = GameObject.Find("police_walk");
				policefight pf = police.GetComponent<policefight>();
				
				Vector3 poss = new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y+0.1f,col.gameObject.transform.position.z);
				GameObject moneyObject = Instantiate(money, poss, Quaternion.identity) as GameObject;
				
				
				pf.StartCoroutine(DisableCanas(col.gameObject));
				col.gameObject.GetComponent<Animation>().CrossFade("kali_death");
				
				pf.mafiaTakeDamage(35f);
				Destroy(police.GetComponent<CharacterController>());
				
				GameObject forSound = GameObject.Find("ForSound");
				BGSound bGSound = forSound.GetComponent<BGSound>();
				bGSound.ManHitPlay();
			}
		else if(col.gameObject.tag == "bagman")
			{
				lastHitCharacter=col.gameObject;
				// As with police, the fixed object male_2_with_bag takes the damage and loses its
				// controller, whatever bagman-tagged object was hit.
				GameObject bagMan = GameObject.Find("male_2_with_bag");
				bag_man_death bmd = bagMan.GetComponent<bag_man_death>();
				
				GameObject bagManCanvas = GameObject.Find("/male_2_with_bag/canvas");
				Canvas cvv1 = bagManCanvas.GetComponent<Canvas>();
				cvv1.enabled=true;
				
				Vector3 possa = new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y+0.1f,col.gameObject.transform.position.z);
				GameObject moneyObject = Instantiate(money, possa, Quaternion.identity) as GameObject;
				
				bmd.StartCoroutine(DisableCanas(col.gameObject));
				col.gameObject.GetComponent<Animation>().CrossFade("male2_3_death");
				
				bmd.MaleTakeDamage(35f);
				Destroy(bagMan.GetComponent<CharacterController>());
				
				GameObject forSound = GameObject.Find("ForSound");
				BGSound bGSound = forSound.GetComponent<BGSound>();
				bGSound.ManHitPlay();
			}
		else if(col.gameObject.tag == "brifcaseman")
		{
			lastHitCharacter=col.gameObject;
			GameObject briefcaseMan = GameObject.Find("male_brifcase");
			male_brifcast mb = briefcaseMan.GetComponent<male_brifcast>();
			
			GameObject briefcaseManCanvas = GameObject.Find("/male_brifcase/canvas");
			// Unlike the bagman branch, a missing canvas or Canvas component is skipped here.
			if(briefcaseManCanvas)
			{
				Canvas cvv1 = briefcaseManCanvas.GetComponent<Canvas>();
				if(cvv1)
				{
					cvv1.enabled=true;
				}
			}
			
			Vector3 poss1 = new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y+0.1f,col.gameObject.transform.position.z);
			GameObject moneyObject = Instantiate(money, poss1, Quaternion.identity) as GameObject;
			
			mb.StartCoroutine(DisableCanas(col.gameObject));
			col.gameObject.GetComponent<Animation>().CrossFade("male2_3_death");
			
			mb.MaleTakeDamage(35f);
			Destroy(briefcaseMan.GetComponent<CharacterController>());
			
			GameObject forSound = GameObject.Find("ForSound");
			BGSound bGSound = forSound.GetComponent<BGSound>();
			bGSound.ManHitPlay();
		}
		else if(col.gameObject.tag == "girl_citizen")
			{
				
				lastHitCharacter=col.gameObject;
				characterPath = "Citizen_character/"+col.gameObject.name;
				GameObject citizen = GameObject.Find(characterPath);
				GirlFightControl fc1 = citizen.GetComponent<GirlFightControl>();
				// Starts the component's own maleDeath coroutine by name, so the string must match
				// a method on that component or it fails only at run time.
				fc1.StartCoroutine("maleDeath");
				citizen.GetComponent<Animation>().CrossFade("girl_death");
			
				WanderMale  wanderMale = citizen.GetComponent<WanderMale>();
				// Disabling the component stops its Update calls while the death plays out.
				wanderMale.enabled = false;
				
				GameObject forSound = GameObject.Find("ForSound");
				BGSound bGSound = forSound.GetComponent<BGSound>();
				bGSound.GirlHitPlay();
				
				
				
				fc1.MaleTakeDamage(100f);
				
				Vector3 poss1 = new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y+0.1f,col.gameObject.transform.position.z);
				GameObject moneyObject = Instantiate(money, poss1, Quaternion.identity) as GameObject;
				
				Destroy(citizen.GetComponent<CharacterController>());
				// The body stays in the scene for five seconds after the hit before being
				// destroyed.
				Destroy(col.gameObject,5.0f);
				// GetInt returns 0 for a missing key, so the first paid hit stores 100; each later
				// one adds 100 to the saved value.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+100);
			}
		else if(col.gameObject.tag == "male_citizen")
			{
				lastHitCharacter=col.gameObject;
				
				characterPath = "Citizen_character/"+col.gameObject.name;
				GameObject citizen = GameObject.Find(characterPath);
				
				MaleFightControl fc2 = citizen.GetComponent<MaleFightControl>();
				fc2.StartCoroutine("maleDeath");
				citizen.GetComponent<Animation>().CrossFade("male2_3_death");
			
				WanderMale  wanderMale = citizen.GetComponent<WanderMale>();
				wanderMale.enabled = false;
				
				GameObject forSound = GameObject.Find("ForSound");
				BGSound bGSound = forSound.GetComponent<BGSound>();
				bGSound.ManHitPlay();
				
				fc2.MaleTakeDamage(100f);
				
				Vector3 poss1 = new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y+0.1f,col.gameObject.transform.position.z);
				GameObject moneyObject = Instantiate(money, poss1, Quaternion.identity) as GameObject;
				
				Destroy(citizen.GetComponent<CharacterController>());
				Destroy(col.gameObject,5.0f);
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+100);
			}
		else if(col.gameObject.tag == "woman_citizen")
			{
				
				lastHitCharacter=col.gameObject;
				characterPath = "Citizen_character/"+col.gameObject.name;
				GameObject citizen = GameObject.Find(characterPath);
				womanFightControl1 fc3 = citizen.GetComponent<womanFightControl1>();
				fc3.StartCoroutine("maleDeath");
				citizen.GetComponent<Animation>().CrossFade("woman2_death");
				
				
				WanderMale wanderMale = citizen.GetComponent<WanderMale>();
				wanderMale.enabled = false;
				
				GameObject forSound = GameObject.Find("ForSound");
				BGSound bGSound = forSound.GetComponent<BGSound>();
				bGSound.GirlHitPlay();
				
				fc3.MaleTakeDamage(100f);
				
				Vector3 poss1 = new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y+0.1f,col.gameObject.transform.position.z);
				GameObject moneyObject = Instantiate(money, poss1, Quaternion.identity) as GameObject;
				
				Destroy(citizen.GetComponent<CharacterController>());
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+100);
				Destroy(col.gameObject,5.0f);
			}
		else if(col.gameObject.tag == "policecar")
			{
				Debug.Log("tuch");
				lastHitCharacter=col.gameObject;
				// Only the car's own cardamage component takes 10 damage. No money prefab drops,
				// but the saved total still grows by 100.
				cardamage cd = col.gameObject.GetComponent<cardamage>();
				
				GameObject forSound = GameObject.Find("ForSound");
				BGSound bGSound = forSound.GetComponent<BGSound>();
				bGSound.tankblastPlay();
				
				cd.carTakeDamage(10f);
				
				
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+100);
			}
			
			
		// Both branches destroy the bullet, so it is removed after any collision.
		if(col.gameObject.tag=="Untagged")
		{
			
			Destroy(gameObject);
			
		}
		else
		{
			Destroy(gameObject);
		}
			
	}
	/// <summary>
	/// After five seconds, hides the canvas of every object then tagged mafia or mafia_fight, not
	/// just the hit one. Each such object needs its canvas child at that moment because the lookups
	/// are unchecked. With overlapping hits, an earlier timer can hide a canvas that a later hit
	/// just showed.
	/// </summary>
	IEnumerator DisableCanas(GameObject tempG)
	{
		yield return new WaitForSeconds(5);
		
		#region Mafia
		foreach(GameObject character in GameObject.FindGameObjectsWithTag("mafia"))
		{
			canvasPath="/Male_Character/"+character.name+"/canvas";
			GameObject mgo = GameObject.Find(canvasPath);
			Canvas cvv = mgo.GetComponent<Canvas>();
			cvv.enabled=false;
		}
		
		foreach(GameObject character in GameObject.FindGameObjectsWithTag("mafia_fight"))
		{
			canvasPath="/Male_Character/"+character.name+"/canvas";
			GameObject mgo = GameObject.Find(canvasPath);
			Canvas cvv = mgo.GetComponent<Canvas>();
			cvv.enabled=false;
		}
		#endregion //Mafia
		
		
		
		
	}
	
	/// <summary>
	/// Waits half a second, then rebuilds characterPath from lastHitCharacter and looks that object
	/// up; a hit must already have set lastHitCharacter.
	/// </summary>
	IEnumerator mafia_animation()
	{
		yield return new WaitForSeconds(0.5f);
		characterPath = "Male_Character/"+lastHitCharacter.name;
	GameObject mafia = GameObject.Find(characterPath);
	}
}
