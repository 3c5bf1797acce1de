/*
 * Alternative hit handler in which every contact deals 30 damage and death comes only when health
 * runs out. For each tag it finds the character's control script by scene path, spawns the BLOODY
 * effect, plays a reaction and usually stops WanderMale. It then applies damage and reads the
 * health field back. At zero or below it plays the death clip, removes the CharacterController,
 * adds 100 to Total_Money and removes the collider's object 50 seconds later. Mafia hits also show
 * the health canvas and start the eight-second hiding coroutine.
 */
using UnityEngine;
using System.Collections;

public class punchfight : MonoBehaviour {
	string characterPath;
	string girlname;
	string policename;
	string zombie;
	string canvasPath;
	string policecanvas;
	string girlcanvas;
	string zombiecanvas;
	GameObject tempgirl;
	GameObject lastHitCharacter;
	// Use this for initialization
	void Start () {
		
		// Same canvas hiding as PlayerHandsControl.Start, for mafia_fight and bag man only; police
		// and briefcase canvases are left as they are.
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
			GameObject mgo=GameObject.Find("/male_2_with_bag/canvas");
			Canvas cvv=mgo.GetComponent<Canvas>();
			cvv.enabled=false;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The branches are tested in order on the entering object's tag. Each character is found by a
	/// path built from its name, so a missing object makes the following GetComponent throw.
	/// </summary>
	public void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="mafia")
		{
			lastHitCharacter=col.gameObject;
			
			characterPath="Male_Character/"+col.gameObject.name;
			GameObject mafian=GameObject.Find(characterPath);
			mafiaFightControl mafiac=mafian.GetComponent<mafiaFightControl>();
			canvasPath="/Male_Character/"+col.gameObject.name+"/canvas";
			
			GameObject mgo=GameObject.Find(canvasPath);
			Canvas cvv=mgo.GetComponent<Canvas>();
			cvv.enabled=true;
			StartCoroutine(DisableCanas(col.gameObject ));
			
			Instantiate(Resources.Load("BLOODY"), this.transform.position, this.transform.rotation);
			
			col.GetComponent<Animation>().CrossFade("kali_receive");
			// WanderMale is taken from the object found by path rather than from col, so both must
			// be the same character for the hit one to stop.
			WanderMale wm=mafian.GetComponent<WanderMale>();
			wm.enabled=false;
			
			mafiac.mafiaTakeDamage(30);
			
			// Health is read right after the damage call, so the hit that brings mafiahealth to
			// zero or below plays kali_death, removes movement and pays 100.
			if (mafiac.mafiahealth <= 0)
			{
				mafian.GetComponent<Animation>().CrossFade("kali_death");
				Destroy(mafian.GetComponent<CharacterController>());
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+100);
				Destroy(col.gameObject, 50);
			}
			
			
			GameObject gobj=GameObject.Find("ForSound");
			BGSound bsobj=gobj.GetComponent<BGSound>();
			bsobj.ManHitPlay();
			bsobj.PunchPlay();
		}
		else if(col.gameObject.tag=="mafia_fight")
		{
			lastHitCharacter=col.gameObject;
			
			characterPath="Male_Character/"+col.gameObject.name;
			GameObject mafian=GameObject.Find(characterPath);
			mafia_bag_gang_fight mafiac=mafian.GetComponent<mafia_bag_gang_fight>();
			canvasPath="/Male_Character/"+col.gameObject.name+"/canvas";
			
			GameObject mgo=GameObject.Find(canvasPath);
			Canvas cvv=mgo.GetComponent<Canvas>();
			cvv.enabled=true;
			StartCoroutine(DisableCanas(col.gameObject ));
			
			Instantiate(Resources.Load("BLOODY"), this.transform.position, this.transform.rotation);
			
			col.GetComponent<Animation>().CrossFade("kali_receive");
			WanderMale wm=mafian.GetComponent<WanderMale>();
			wm.enabled=false;
			
			
			
			mafiac.policeTakeDamage(30);
			
			// Here the health field is policeHealth, the one that policeTakeDamage lowers.
			if (mafiac.policeHealth <= 0)
			{
				mafian.GetComponent<Animation>().CrossFade("kali_death");
				Destroy(mafian.GetComponent<CharacterController>());
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+ 100);
				Destroy(col.gameObject, 50);
			}
			
			GameObject gobj=GameObject.Find("ForSound");
			BGSound bsobj=gobj.GetComponent<BGSound>();
			bsobj.ManHitPlay();
			bsobj.PunchPlay();
		}
		else if(col.gameObject.tag=="girl_citizen")
		{ 
			// Play with its default mode stops other clips in the same layer before the CrossFade
			// blends into the reaction.
			col.GetComponent<Animation>().Play("girl_idle");
			lastHitCharacter=col.gameObject;
			characterPath="Citizen_character/"+col.gameObject.name;
			
			GameObject citizen=GameObject.Find(characterPath);
			GirlFightControl citizenControl=citizen.GetComponent<GirlFightControl>();
			
			Instantiate(Resources.Load("BLOODY"), this.transform.position, this.transform.rotation);
			
			col.GetComponent<Animation>().CrossFade("girl_reations");
			
			WanderMale wm=citizen.GetComponent<WanderMale>();
			wm.enabled=false;
			
			citizenControl.MaleTakeDamage(30);
			
			// With 30 per hit, a citizen at 90 health reaches 0 on the third contact and dies on
			// that one.
			if (citizenControl.MaleHealth <= 0)
			{
				citizen.GetComponent<Animation>().CrossFade("girl_death");
				Destroy(citizen.GetComponent<CharacterController>());
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+100);
				Destroy(col.gameObject, 50);
			}
			
			GameObject gobj=GameObject.Find("ForSound");
			BGSound bsobj=gobj.GetComponent<BGSound>();
			bsobj.GirlHitPlay();
			bsobj.PunchPlay();
		}
		//***bag man*
		else if(col.gameObject.tag=="bagman")
		{
			// The damage and death always go to the one male_2_with_bag object, and this branch
			// leaves WanderMale running.
			col.GetComponent<Animation>().Play("male3_idle");
			GameObject mafian=GameObject.Find("male_2_with_bag");
			bag_man_death mafiac=mafian.GetComponent<bag_man_death>();
			Instantiate(Resources.Load("BLOODY"), this.transform.position, this.transform.rotation);
			col.GetComponent<Animation>().CrossFade("bag_reaction");
			
			mafiac.MaleTakeDamage(30);
			
			if (mafiac.MaleHealth <= 0)
			{
				mafian.GetComponent<Animation>().CrossFade("male2_3_death");
				Destroy(mafian.GetComponent<CharacterController>());
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+100);
				Destroy(col.gameObject, 50);
			}
			
			GameObject gobj=GameObject.Find("ForSound");
			BGSound bsobj=gobj.GetComponent<BGSound>();
			bsobj.ManHitPlay();
			bsobj.PunchPlay();
		}
		//***male citizen hit fight*
		else if(col.gameObject.tag=="male_citizen")
		{
			// Same reaction, damage and death check as the girl branch, using MaleFightControl and
			// the male2_3_death clip.
			col.GetComponent<Animation>().Play("male3_idle");
			lastHitCharacter=col.gameObject;
			characterPath="Citizen_character/"+col.gameObject.name;
			
			GameObject citizen=GameObject.Find(characterPath);
			MaleFightControl citizenControl=citizen.GetComponent<MaleFightControl>();
			
			Instantiate(Resources.Load("BLOODY"), this.transform.position, this.transform.rotation);
			
			col.GetComponent<Animation>().CrossFade("girl_reations");
			
			WanderMale wm=citizen.GetComponent<WanderMale>();
			wm.enabled=false;
			
			citizenControl.MaleTakeDamage(30);
			
			if (citizenControl.MaleHealth <= 0)
			{
				citizen.GetComponent<Animation>().CrossFade("male2_3_death");
				Destroy(citizen.GetComponent<CharacterController>());
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+100);
				Destroy(col.gameObject, 50);
			}
			
			GameObject gobj=GameObject.Find("ForSound");
			BGSound bsobj=gobj.GetComponent<BGSound>();
			bsobj.ManHitPlay();
			bsobj.PunchPlay();
		}
		
		else if(col.gameObject.tag=="woman_citizen")
		{
			// Same flow for the woman citizen, ending in woman2_death and the girl hit sound.
			col.GetComponent<Animation>().Play("woman2_idle");
			lastHitCharacter=col.gameObject;
			characterPath="Citizen_character/"+col.gameObject.name;
			
			GameObject citizen=GameObject.Find(characterPath);
			womanFightControl1 citizenControl=citizen.GetComponent<womanFightControl1>();
			
			Instantiate(Resources.Load("BLOODY"), this.transform.position, this.transform.rotation);
			
			col.GetComponent<Animation>().CrossFade("girl_reations");
			WanderMale wm=citizen.GetComponent<WanderMale>();
			wm.enabled=false;
			
			citizenControl.MaleTakeDamage(30);
			
			if (citizenControl.MaleHealth <= 0)
			{
				citizen.GetComponent<Animation>().CrossFade("woman2_death");
				Destroy(citizen.GetComponent<CharacterController>());
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+100);
				Destroy(col.gameObject, 50);
			}
			
			GameObject gobj=GameObject.Find("ForSound");
			BGSound bsobj=gobj.GetComponent<BGSound>();
			bsobj.GirlHitPlay();
			bsobj.PunchPlay();
		}
	
	}
	
	/// <summary>
	/// This matches PlayerHandsControl.DisableCanas and hides the bars of "mafia" and "mafia_fight"
	/// tagged objects.
	/// </summary>
	IEnumerator DisableCanas(GameObject tempG)
	{
		// Each call waits on its own, so several hits give several timers, each hiding all bars
		// when it ends.
		yield return new WaitForSeconds(8f);
		
		foreach(string tag in new string[] { "mafia", "mafia_fight" })
		foreach(GameObject gg1 in GameObject.FindGameObjectsWithTag(tag))
		{
			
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
