/*
 * Tracks a mafia enemy's health and runs its death. mafiaTakeDamage lowers health, updates the
 * scr1 bar and, at zero, moves finishPOINT beside police_walk. Update then sees health between -50
 * and 0, pays 200 into Total_Money, disables police_walk's firing trigger and destroys this object
 * after five seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class policefight : MonoBehaviour {
	
	public float mafiahealth;
	public Canvas mafiaHealthcanvas;
	public Scrollbar scr1;
	public	GameObject finishPOINT;
	
	string mafia1;
	string mafiaName;
	
	void Start () {

		foreach(GameObject police in GameObject.FindGameObjectsWithTag("police"))
		{
			GameObject policeAgent= GameObject.Find("police_walk");
			
			if(policeAgent)
			{
				Canvas healthCanvas= policeAgent.GetComponent<Canvas>();
				
				if(healthCanvas)
					healthCanvas.enabled=false;
			}	
		}					

	}
	
	void Update () {
		
		// Setting health to 1000 takes it out of this range, so the payout runs once.
		if(mafiahealth <= 0 && mafiahealth >-50)
		{
			GetComponent<Animation>().Play("kali_death");
		
			GameObject policeAgent= GameObject.Find("police_walk");
			mafiahealth =1000;
			GameObject trigger1 = GameObject.Find("police_walk/firing_trigger");
			Collider coll1= trigger1.GetComponent<SphereCollider>();
			coll1.enabled=false;
			Destroy(policeAgent.GetComponent<CharacterController>());
			
			PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+200);

			Destroy(gameObject,5f);
		
		}
 
	}
	
	
	public void mafiaTakeDamage(float amount)
	{
		// Update sets 1000 at the death; the dead take no more hits.
		if(mafiahealth > 100)
			return;
		mafiahealth  -= amount;
		scr1.size = (mafiahealth / 100f);
		GetComponent<Animation>().CrossFade("kali_receive");

		if(mafiahealth <= 0)
		{
			mafiahealth=0;
			GameObject policeAgent= GameObject.Find("police_walk");
			
			finishPOINT.SetActive(true);
			// Example: police_walk at (4, 0, 10) puts the point at (4, -12.808, 12).
			finishPOINT.transform.position=new Vector3(policeAgent.transform.position.x,-12.808f,policeAgent.transform.position.z+2f);
			
			Destroy(GetComponent<CharacterController>());
			

			GetComponent<Animation>().Play("kali_death");
		}
		else if(mafiahealth>100)
			mafiahealth=100;
	}
	
	
	IEnumerator waitcanvas()
	{
		// After five seconds, calls levelUpValueSet on the gamehandle component of MapCamera.
		yield return new WaitForSeconds(5f);


		
		GameObject gl= GameObject.Find("MapCamera");
		gamehandle hh =  (gamehandle )gl.GetComponent("gamehandle");
		hh.levelUpValueSet();
		
	}
}
