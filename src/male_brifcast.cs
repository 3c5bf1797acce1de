/*
 * Tracks the briefcase man's health from hits passed to MaleTakeDamage and mirrors it on a
 * scrollbar. The first hit that drops it to zero plays the death, slows time briefly, shows the
 * level finish, spawns a finish effect and adds 1000 to the saved Total_Money.
 */
using UnityEngine;
using System.Collections;

public class male_brifcast : MonoBehaviour
{
	
	public float MaleHealth;

	
	public GameObject playerarrow2;
	public Canvas mafiaHealthcanvas;
	
	
	public UnityEngine.UI.Scrollbar scr1;

	
	public GameObject lvl_finish_bifcase;
	
	
	string male;
	
	string characterPath;

	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
	
	
	
	bool CarInAir;
	public bool IsFight = true;
	
	public void OnCollisionEnter(Collision col)
	{
		
		
		
		
	}

	
	
	
	
	IEnumerator maleDeath() 
	{
		yield return new WaitForSeconds(7);
		
		
	}
	
	
	IEnumerator StopSlowMotion() 
	{
		yield return new WaitForSeconds(1.2f);
		Time.timeScale = 1.0f;
		
		
	}
	
	
	
	public void MaleTakeDamage(float amount)
	{


		
		MaleHealth -= amount;
		// Scrollbar size runs from 0 to 1, so 100 health fills the bar and 60 health shows 0.6.
		// The size is set before the clamp to 100 below.
		scr1.size = MaleHealth / 100; 
		

		GetComponent<Animation>().Play("bag_reaction");



		// Death comes once health reaches zero, and only once.
		if (MaleHealth <= 0f && IsFight) 
		{
			MaleHealth = 0f;
			IsFight = false;

			
			GetComponent<Animation>().CrossFade ("male2_3_death");
			
			Destroy(GetComponent<CharacterController>());
			
			// IsFight, cleared above, keeps a later hit from running the finish block again.
			MaleHealth = 2f;
			

			Time.timeScale = 0.2f;


			// WaitForSeconds counts scaled time, so at a time scale of 0.2 the 1.2-second wait
			// lasts about 6 real seconds before the scale returns to 1.
			StartCoroutine(StopSlowMotion());
			
			
			
			
			
			
			lvl_finish_bifcase.SetActive(true);

			
			
			playerarrow2.SetActive(false);

			GameObject scoreupFinish = (GameObject)Instantiate(Resources.Load("lvl_finish"),new Vector3(-510.6f,(float)(-12.7), 293.9f), Quaternion.Euler(90,0,0));
			scoreupFinish.name = scoreupFinish.name.Replace("lvl_finish(Clone)", "lvlfinishparticle");
			
			
			
			// GetInt gives 0 when the key is missing, so the first win stores 1000.
			PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money") + 1000);

			
		} 
		
		else if (MaleHealth > 100f) 
		{
			MaleHealth = 100f;
			
		}
		
	}
	
	
	
	IEnumerator waitcanvas() 
	{
		
		
		yield return new WaitForSeconds(5);
		gamehandle script = GameObject.Find ("MapCamera").GetComponent<gamehandle> ();
		script.levelUpValueSet ();
		
		
		
		
		
	}
	
}
