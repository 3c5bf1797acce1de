/*
 * Handles what happens when the player's hand trigger touches a character. The character's tag
 * picks a branch, which finds that character's control script by scene path, applies damage, plays
 * a reaction or death clip, spawns the BLOODY effect and plays hit sounds. Start first hides the
 * health canvases of fight characters. A hit on a "mafia" or "mafia_fight" character shows its
 * canvas and starts DisableCanas, which hides those bars again eight seconds later. Citizen hits
 * kill at once, drop a money pickup and remove the body after a minute, while "mafia" hits add to
 * the saved Total_Money and the KILL_TARGET counter.
 */
using UnityEngine;
using System.Collections;

public class PlayerHandsControl : MonoBehaviour {
	string characterPath;
	string girlname;
	string policename;
	string zombie;
	public string[] punchKicks;
	string canvasPath;
	string policecanvas;
	string girlcanvas;
	string zombiecanvas;
	GameObject tempgirl;
	GameObject lastHitCharacter;
	
	//for money
	public GameObject money;

	// Use this for initialization
	void Start () {
	

		// Hides the canvas of every mafia_fight character, so bars appear only after a hit. The
		// canvas is found under the root Male_Character object by the character's name, and both
		// lookups are null-checked, so a missing canvas is skipped.
		GameObject[] npcmaleobjects = GameObject.FindGameObjectsWithTag("mafia_fight");
		foreach(GameObject gg1 in npcmaleobjects)
		{
			
			canvasPath="/Male_Character/"+gg1.name+"/canvas";
			GameObject mgo=GameObject.Find(canvasPath);
			if(mgo){
				Canvas cvv=mgo.GetComponent<Canvas>();
				if(cvv){
					cvv.enabled=false;
				}
			}
		}
		
		GameObject[] npcmaleobjects1 = GameObject.FindGameObjectsWithTag("bagman");
		foreach(GameObject gg1 in npcmaleobjects1)
		{
			// Every bagman looks up the same fixed path, so any count above zero hides that one
			// canvas. Find returns null if the path is absent and GetComponent on it would throw,
			// so the object must exist whenever anything carries this tag.
			GameObject mgo=GameObject.Find("/male_2_with_bag/canvas");
			Canvas cvv=mgo.GetComponent<Canvas>();
			cvv.enabled=false;
		}
		
		GameObject[] npcmaleobjects2 = GameObject.FindGameObjectsWithTag("brifcaseman");
		foreach(GameObject gg1 in npcmaleobjects2)
		{
			GameObject mgo=GameObject.Find("/male_brifcase/canvas");
			Canvas cvv=mgo.GetComponent<Canvas>();
			cvv.enabled=false;
		}
		GameObject[] npcmaleobjects3 = GameObject.FindGameObjectsWithTag("police");
		foreach(GameObject gg1 in npcmaleobjects3)
		{
			
			// Same single fixed canvas for every police object. A missing object is skipped here,
			// but a found one must carry a Canvas.
			GameObject mgo=GameObject.Find("/police_walk/canvas");
			if(mgo){
				Canvas cvv=mgo.GetComponent<Canvas>();
				cvv.enabled=false;
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Unity calls this when another collider enters this object's trigger. The branches are tested
	/// in order on the entering object's tag, so only the first match acts, and untagged or other
	/// tags do nothing.
	/// </summary>
	public void OnTriggerEnter(Collider col)
	{
		//HIT FIGHTER
		if(col.gameObject.tag=="mafia")
		{
			lastHitCharacter=col.gameObject;
			
			// The controller is found by path, not taken from col, so the hit object's name must
			// match a child of Male_Character. Otherwise Find returns null and the next
			// GetComponent throws.
			characterPath="Male_Character/"+col.gameObject.name;
			GameObject mafian=GameObject.Find(characterPath);
			mafiaFightControl mafiac=mafian.GetComponent<mafiaFightControl>();
			canvasPath="/Male_Character/"+col.gameObject.name+"/canvas";
			
			GameObject mgo=GameObject.Find(canvasPath);
			Canvas cvv=mgo.GetComponent<Canvas>();
			cvv.enabled=true;
			// Each hit starts its own eight-second timer, and the earliest one hides all bars. For
			// hits at 0 s and 6 s, the first timer fires at 8 s, so the second hit's bar stays up
			// only 2 s.
			StartCoroutine(DisableCanas(col.gameObject ));
			col.GetComponent<Animation>().CrossFade("kali_receive");
			
			//Add for bloody
			Instantiate(Resources.Load("BLOODY"), this.transform.position, this.transform.rotation);
			
			// Every hit in this branch adds 1 to KILL_TARGET and 200 to Total_Money, whether or
			// not it kills.
			mafiac.mafiaTakeDamage(30);
			
			gamehandle.KILL_TARGET+=1;
					
			// GetInt gives 0 for a key not yet saved, so the first hit stores 200 and a third hit
			// stores 600.
			PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+200);
			Debug.Log(PlayerPrefs.GetInt("Total_Money"));
				
				
			
			// Sound needs a scene object named ForSound that holds BGSound. The same lookup
			// repeats in every branch.
			GameObject gobj=GameObject.Find("ForSound");
			BGSound bsobj=gobj.GetComponent<BGSound>();
			bsobj.ManHitPlay();
			bsobj.PunchPlay();
		}
		//HIT FIGHTER POLICE
		else if(col.gameObject.tag=="police")
		{
			
			lastHitCharacter=col.gameObject;
			
			// The controller comes from the one object named police_walk whichever police collider
			// was hit, while the death clip plays on the collider's own object.
			GameObject mafian=GameObject.Find("police_walk");
			policefight mafiac=mafian.GetComponent<policefight>();
			
			StartCoroutine(DisableCanas(col.gameObject ));
			col.gameObject.GetComponent<Animation>().CrossFade("kali_death");
			
			mafiac.mafiaTakeDamage(35);
			
			GameObject gobj=GameObject.Find("ForSound");
			BGSound bsobj=gobj.GetComponent<BGSound>();
			bsobj.ManHitPlay();
		}
		
		//HIT FIGHTER GANG
		else if(col.gameObject.tag=="mafia_fight")
		{
			// Same flow as the mafia branch, but through mafia_bag_gang_fight.policeTakeDamage and
			// with no change to money or KILL_TARGET.
			lastHitCharacter=col.gameObject;
			
			characterPath="Male_Character/"+col.gameObject.name;
			GameObject mafian=GameObject.Find(characterPath);
			mafia_bag_gang_fight mafiac=mafian.GetComponent<mafia_bag_gang_fight>();
			canvasPath="/Male_Character/"+col.gameObject.name+"/canvas";
			
			GameObject mgo=GameObject.Find(canvasPath);
			Canvas cvv=mgo.GetComponent<Canvas>();
			cvv.enabled=true;
			StartCoroutine(DisableCanas(col.gameObject ));
			col.GetComponent<Animation>().CrossFade("kali_receive");
			
			mafiac.policeTakeDamage(30);
			 
			
			Instantiate(Resources.Load("BLOODY"), this.transform.position, this.transform.rotation);
			GameObject gobj=GameObject.Find("ForSound");
			BGSound bsobj=gobj.GetComponent<BGSound>();
			bsobj.ManHitPlay();
			bsobj.PunchPlay();
		}
		
		//hit female
		else if(col.gameObject.tag=="girl_citizen")
		{ 
			//hit femalecharacter
			
			lastHitCharacter=col.gameObject;
			// Citizens die on one contact. The death coroutine is started, the CharacterController
			// is removed, wandering stops and 100 damage is dealt.
			characterPath="Citizen_character/"+col.gameObject.name;
			
			GameObject citizen=GameObject.Find(characterPath);
			GirlFightControl citizenControl=citizen.GetComponent<GirlFightControl>();
		
			// The string overload starts a coroutine by name, so GirlFightControl must have an
			// IEnumerator method called maleDeath.
			citizenControl.StartCoroutine("maleDeath");
			Destroy(citizen.GetComponent<CharacterController>());
			
			Instantiate(Resources.Load("BLOODY"), this.transform.position, this.transform.rotation);
			
			col.GetComponent<Animation>().CrossFade("girl_death");
			
			WanderMale wm=col.GetComponent<WanderMale>();
			wm.enabled=false;
			
			citizenControl.MaleTakeDamage(100);
			Debug.Log("money");
			Vector3 pos1=new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y+.1f,col.gameObject.transform.position.z);
			// The pickup is placed 0.1 units above the citizen's transform position with no
			// rotation.
			GameObject ne=Instantiate(money,pos1,Quaternion.identity) as GameObject;
			
			
			gamehandle.citizen_kill+=1;
			// The body is removed 60 seconds later, after citizen_kill has counted the kill.
			Destroy(col.gameObject,60);
			
			GameObject gobj=GameObject.Find("ForSound");
			BGSound bsobj=gobj.GetComponent<BGSound>();
			bsobj.GirlHitPlay();
			bsobj.PunchPlay();
		}
		//for hit bag Man
		else if(col.gameObject.tag=="bagman")
		{
			Debug.Log("bagman hand");
			// Bag and briefcase men are fixed scene objects found by name. Each hit shows their
			// canvas, which DisableCanas never hides, since it only covers "mafia" and
			// "mafia_fight" tags.
			GameObject mafian=GameObject.Find("male_2_with_bag");
			bag_man_death mafiac=mafian.GetComponent<bag_man_death>();
			
			col.GetComponent<Animation>().CrossFade("bag_reaction");
			
			mafiac.MaleTakeDamage(10);
				
			GameObject mgo=GameObject.Find("/male_2_with_bag/canvas");
			Canvas cvv=mgo.GetComponent<Canvas>();
			cvv.enabled=true;
			
			Instantiate(Resources.Load("BLOODY"), this.transform.position, this.transform.rotation);
			GameObject gobj=GameObject.Find("ForSound");
			BGSound bsobj=gobj.GetComponent<BGSound>();
			bsobj.ManHitPlay();
			bsobj.PunchPlay();
		}
		
		//for hit brifcase Man
		else if(col.gameObject.tag=="brifcaseman")
		{
			// Same as the bag man, but with 20 damage instead of 10 and the kick sound.
			GameObject mafian=GameObject.Find("male_brifcase");
			male_brifcast mafiac=mafian.GetComponent<male_brifcast>();
			
			col.GetComponent<Animation>().CrossFade("bag_reaction");
			
			
			mafiac.MaleTakeDamage(20);
				
			GameObject mgo=GameObject.Find("/male_brifcase/canvas");
			Canvas cvv=mgo.GetComponent<Canvas>();
			cvv.enabled=true;
			
			Instantiate(Resources.Load("BLOODY"), this.transform.position, this.transform.rotation);
			GameObject gobj=GameObject.Find("ForSound");
			BGSound bsobj=gobj.GetComponent<BGSound>();
			bsobj.ManHitPlay();
			bsobj.kickplay();
		}
		
		else if(col.gameObject.tag=="male_citizen")
		{
			lastHitCharacter=col.gameObject;
			characterPath="Citizen_character/"+col.gameObject.name;
			
			GameObject citizen=GameObject.Find(characterPath);
			Instantiate(Resources.Load("BLOODY"), this.transform.position, this.transform.rotation);
			MaleFightControl citizenControl=citizen.GetComponent<MaleFightControl>();
			// Same one-contact death as the girl branch, using MaleFightControl and the
			// male2_3_death clip.
			citizenControl.StartCoroutine("maleDeath");
			col.GetComponent<Animation>().CrossFade("male2_3_death");
			
			WanderMale wm=col.GetComponent<WanderMale>();
			wm.enabled=false;
			
			citizenControl.MaleTakeDamage(100);
			
			gamehandle.citizen_kill+=1;
			
			Vector3 pos=new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y+.1f,col.gameObject.transform.position.z);
			GameObject ne=Instantiate(money,pos,Quaternion.identity) as GameObject;
				Destroy(col.gameObject,60);
				// Animation.Play returns false when the clip cannot play on this hand object. When
				// kali_punch3 does start, 20 more damage follows the 100 already dealt.
				if(this.GetComponent<Animation>().Play("kali_punch3")){
					Debug.Log("handpunching");
					citizenControl.MaleTakeDamage(20);
				}
			Destroy(citizen.GetComponent<CharacterController>());
				
			GameObject gobj=GameObject.Find("ForSound");
			BGSound bsobj=gobj.GetComponent<BGSound>();
			bsobj.ManHitPlay();
			bsobj.PunchPlay();
			
			Destroy(citizen.GetComponent<CharacterController>());
			
		}//hit femalecitizen
		else if(col.gameObject.tag=="woman_citizen")
		{
			// Same flow as male_citizen, with womanFightControl1, the woman2_death clip and the
			// girl hit sound.
			lastHitCharacter=col.gameObject;
			characterPath="Citizen_character/"+col.gameObject.name;
			
			GameObject citizen=GameObject.Find(characterPath);
			Instantiate(Resources.Load("BLOODY"), this.transform.position, this.transform.rotation);
			womanFightControl1 citizenControl=citizen.GetComponent<womanFightControl1>();
			citizenControl.StartCoroutine("maleDeath");
			col.gameObject.GetComponent<Animation>().CrossFade("woman2_death");
			
			WanderMale wm=col.GetComponent<WanderMale>();
			wm.enabled=false;
			
			citizenControl.MaleTakeDamage(100);
			Vector3 pos1=new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y+.1f,col.gameObject.transform.position.z);
			
			GameObject ne=Instantiate(money,pos1,Quaternion.identity) as GameObject;	
				Destroy(col.gameObject,60);
				
				
				gamehandle.citizen_kill+=1;
			
				if(this.GetComponent<Animation>().Play("kali_punch3")){
					Debug.Log("handpunching");
					citizenControl.MaleTakeDamage(20);
				}
			
			GameObject gobj=GameObject.Find("ForSound");
			BGSound bsobj=gobj.GetComponent<BGSound>();
			bsobj.GirlHitPlay();
			bsobj.PunchPlay();
			
			Destroy(citizen.GetComponent<CharacterController>());
			
		}
	
	}
	
	/// <summary>
	/// After 8 seconds this hides the canvas of every object tagged "mafia" or "mafia_fight", not
	/// only the one that was hit.
	/// </summary>
	IEnumerator DisableCanas(GameObject tempG)
	{
		// WaitForSeconds counts scaled time, so a Time.timeScale of 0 delays the hiding.
		yield return new WaitForSeconds(8f);
		
		foreach(string tag in new string[] { "mafia", "mafia_fight" })
		foreach(GameObject gg1 in GameObject.FindGameObjectsWithTag(tag))
		{
			
			// With no leading slash, Find matches a Male_Character object anywhere in the
			// hierarchy, not only at the root as in Start.
			string str="Male_Character/"+gg1.name+"/canvas";
			GameObject mgo=GameObject.Find(str);
			if(mgo){
				Canvas cvv=mgo.GetComponent<Canvas>();
				if(cvv){
					cvv.enabled=false;
				}
			}
		}
	}
}
