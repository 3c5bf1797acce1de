/*
 * Gives one mafia character health, a death sequence and a reaction to being run over.
 * policeTakeDamage lowers and clamps health and updates the bar. Update then sees health at or
 * below zero and, guarded once by IsFight, plays the death, disables mafia_trigger, pays 200 into
 * Total_Money, counts the kill and destroys the object after eight seconds. A hit from the driven
 * car instead plays a reaction and switches mafia_trigger off for twenty seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class mafia_bag_gang_fight : MonoBehaviour
{

	public Scrollbar maleHealthBar;
	public Canvas maleHealthcanvas;

	string canvasPath;
	public float policeHealth = 100f;

	string characterPath;
	public	bool IsFight = true;
	bool CarInAir;

	/// <summary>
	/// A leading slash makes GameObject.Find search from the scene root, so each canvas must sit at
	/// Male_Character/&lt;mafia name&gt;/canvas; a mafia without one is skipped.
	/// </summary>
	void Start()
	{
	
		foreach(GameObject mafia in GameObject.FindGameObjectsWithTag("mafia"))
		{
			
			canvasPath ="/Male_Character/"+mafia.name+"/canvas";
			GameObject canvasObject= GameObject.Find(canvasPath);
			
			if(canvasObject)
			{
				Canvas healthCanvas= canvasObject.GetComponent<Canvas>();
				
				if(healthCanvas)
					healthCanvas.enabled=false;
			}	
		}			

	}
	void Update () 
	{

	
		// Death is handled here once per kill: IsFight, cleared here, keeps this block from running
		// again when a later hit takes health to zero, which would pay out twice.
		if(policeHealth <= 0f && IsFight)
		{
			IsFight = false;
			GetComponent<Animation>().Play("kali_death");
		
			GameObject mafiaTrigger= GameObject.Find("Male_Character/"+this.gameObject.name+"/mafia_trigger");
			Collider coll2= mafiaTrigger.GetComponent<SphereCollider>();
			coll2.enabled=false;

			GameObject hand= GameObject.Find("Male_Character/"+this.gameObject.name+"/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm/Bind_RightHand");
		
			Destroy(hand.GetComponent<CharacterController>());
			// Health goes back above zero after the payout; IsFight, not this value, is what keeps
			// the death block from running again.
			policeHealth=3f;
			gamehandle.KILL_TARGET++;
			PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+200);
			Destroy(GetComponent<CharacterController>());
			Destroy(gameObject,8f);
		}


	}
	

	public void OnCollisionEnter(Collision col)
	{
	
		if(col.gameObject.tag =="Player" && col.gameObject.tag=="ENEMY")
		{
			GetComponent<Animation>().CrossFade("kali_death");

			GameObject mafiaTrigger= GameObject.Find("Male_Character/"+this.gameObject.name+"/mafia_trigger");
			Canvas cc1= mafiaTrigger.GetComponent<Canvas>();
			cc1.enabled=true;

			policeTakeDamage(30f);
			Destroy(GetComponent<CharacterController>());
			Destroy(col.gameObject,2f);
			StartCoroutine(DisableCanas(col.gameObject));
		}
		
		else  if((col.gameObject.tag =="ENEMY" && MapHandle.MeDrive==true) &&(col.gameObject.name==MapHandle.DriveName))
		{
		
			// Only the car the player is driving counts: its tag must be ENEMY, MapHandle.MeDrive
			// must be true and its name must equal MapHandle.DriveName.
			Debug.Log("collision enter");

			GameObject mafiaTrigger= GameObject.Find("Male_Character/"+this.gameObject.name+"/mafia_trigger");
			Collider cc1= mafiaTrigger.GetComponent<SphereCollider>();
			cc1.enabled=false;

			GameObject character= GameObject.Find("Male_Character/"+this.gameObject.name);

			character.GetComponent<Animation>().Stop("kali_run");
			character.GetComponent<Animation>().Play("kali_idle");
			GetComponent<Animation>().CrossFade("kali_receive");
		
			Instantiate (Resources.Load("BLOODY"), transform.position, transform.rotation);
		
			BGSound bss =  (BGSound )GameObject.Find("ForSound").GetComponent("BGSound");
			bss.ManHitPlay();
		
			// It is started by name, and after twenty seconds it re-enables the trigger switched
			// off above; each such collision starts another timer.
			StartCoroutine("mafiarun");
		
		}
	}
	

	IEnumerator mafiarun()
	{
		yield return new WaitForSeconds(20f);
		GameObject mafiaTrigger= GameObject.Find("Male_Character/"+this.gameObject.name+"/mafia_trigger");
		Collider cc2= mafiaTrigger.GetComponent<SphereCollider>();
		cc2.enabled=true;
	}

	IEnumerator DisableCanas(GameObject tempG)
	{
	
		yield return new WaitForSeconds(5f);
		foreach(GameObject mafia in GameObject.FindGameObjectsWithTag("mafia"))
		{
		
			canvasPath ="/Male_Character/"+mafia.name+"/canvas";
			GameObject canvasObject= GameObject.Find(canvasPath);
		
			if(canvasObject)
			{
				Canvas healthCanvas= canvasObject.GetComponent<Canvas>();
			
				if(healthCanvas)
					healthCanvas.enabled=false;
			}	
		}
	}
	/// <summary>
	/// Example: at 100 health a 30 hit leaves 70 and sets the bar size to 0.7. A hit that goes
	/// below zero clamps health to 0 after the bar is set, and Update then runs the death.
	/// </summary>
	public void policeTakeDamage(float amount)
	{
		policeHealth  -= amount;
		maleHealthBar.size = (policeHealth / 100f);
		GetComponent<Animation>().CrossFade("kali_receive");

		if(policeHealth < 0)
		{
			policeHealth=0;
			Destroy(GetComponent<CharacterController>());
			GetComponent<Animation>().Play("kali_death");
		}
		else if(policeHealth>100)
			policeHealth=100;
	}
}
