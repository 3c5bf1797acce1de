/*
 * Tracks the bag carrier's health, shows it on a scrollbar, and runs the level-finish sequence on
 * the first hit that takes health to zero or below. Start hides the document bag so that it
 * appears only on death. MaleTakeDamage handles damage, the death rewards and clean-up.
 */
using UnityEngine;
using System.Collections;

public class bag_man_death : MonoBehaviour {

    public float MaleHealth;
	public GameObject playerarrow2;

	public Canvas mafiaHealthcanvas;
	public UnityEngine.UI.Scrollbar  scr1;
	public GameObject DocumentBag;

	string male;
	public GameObject lvl_finish;

    public bool IsFight = true;

	string characterPath;

	bool CarInAir=false;


	void Start() {

		DocumentBag.SetActive(false);

	}

	void Update() {
	



	}



	public void OnCollisionEnter(Collision col) {



		
   }




   IEnumerator maleDeath() {
		yield return new WaitForSeconds(7f);
	}
	
	IEnumerator StopSlowMotion() {
	
	yield return new WaitForSeconds(1.2f);
	
	Time.timeScale=1f;
	
	}
    public void MaleTakeDamage(float amount) {
          // Reduce health

       MaleHealth -= amount;

	   // Health is on a 0 to 100 scale, so 40 health gives a bar size of 0.4.
	   scr1.size =MaleHealth/100;

       GetComponent<Animation>().Play("bag_reaction");

          // Check if out of health
          if(MaleHealth <= 0.0f && IsFight){

				MaleHealth = 0f;
				IsFight = false;

				
			GetComponent<Animation>().CrossFade("male2_3_death");

				Destroy(GetComponent<CharacterController>());

				// IsFight, cleared above, keeps a later hit from repeating the death rewards.
				MaleHealth=2f;

				// WaitForSeconds in StopSlowMotion runs on scaled time, so at 0.2 its 1.2 seconds
				// last about 6 real seconds before normal speed returns.
				Time.timeScale=0.2f;


				StartCoroutine(StopSlowMotion());


				DocumentBag.SetActive(true);

				Destroy(DocumentBag.gameObject,4f);

				lvl_finish.SetActive(true);

				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money") +1000);
				

				GameObject scoreupFinish = (GameObject)Instantiate(Resources.Load("lvl_finish"),new Vector3(-473.31f,-12.7f,173.38f), Quaternion.Euler(90f,0f,0f));
                // The rename drops the (Clone) suffix that Instantiate adds and gives the particle
                // the fixed name lvlfinishparticle.
                scoreupFinish.name = scoreupFinish.name.Replace("lvl_finish(Clone)","lvlfinishparticle");

				playerarrow2.SetActive(false);

			Destroy(gameObject,7f);


				GameObject.Find("/Male_Character/jules_male1").SetActive(false);


				GameObject.Find("/Male_Character/jules_male9").SetActive(false);

                }

		else if (MaleHealth > 100.0f) {

				MaleHealth =100.0f;
		}

	

    }

	IEnumerator waitcanvas(){

		yield return new WaitForSeconds(5f);

				GameObject lv1 = GameObject.Find("MapCamera");
		
			 	gamehandle gl = lv1.GetComponent<gamehandle>();
			
				gl.levelUpValueSet();



	}

}
