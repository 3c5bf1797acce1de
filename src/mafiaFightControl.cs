/*
 * Handles a mafia fighter's health. mafiaTakeDamage lowers it, updates the scrollbar and clamps
 * it, and Update runs the death sequence once health reaches zero. Start hides the health canvas
 * of every object tagged mafia, so each instance repeats that for all of them.
 */
using UnityEngine;

public class mafiaFightControl : MonoBehaviour {

	public float mafiahealth;

	public Canvas mafiaHealthcanvas;

	public UnityEngine.UI.Scrollbar  scr1;

	private string canvasPath;

	private string mafiaName;

	// Use this for initialization
	void Start () {


            foreach (GameObject go in GameObject.FindGameObjectsWithTag("mafia"))

            {



     		 canvasPath="/Male_Character/"+go.name+"/canvas";

     		GameObject MalePlaneHealth=GameObject.Find(canvasPath);

     		if(MalePlaneHealth)
     		{

			 Canvas healthCanvas=MalePlaneHealth.GetComponent<Canvas>();

			 if(healthCanvas)

				healthCanvas.enabled=false;

     		}

	  }

	}
	
	// Update is called once per frame
	void Update () {
		
		

		// Damage clamps negative health to 0, so this range catches it: for example, 30 health hit
		// for 50 becomes 0. Setting 1000 below keeps this block from running again.
		if(mafiahealth <= 0.0f && mafiahealth > -50 )
		{

			GetComponent<Animation>().Play("kali_death");

			mafiahealth=1000f;

                // Disabling the sphere collider on the firing_trigger child stops its trigger
                // events.
                GameObject firingTrigger=GameObject.Find("Male_Character/"+gameObject.name+"/firing_trigger");

                firingTrigger.GetComponent<SphereCollider>().enabled = false;
			
				
                GameObject hand=GameObject.Find("Male_Character/"+gameObject.name+"/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm/Bind_RightHand");

                Destroy(hand.GetComponent<CharacterController>());


               PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money") +200);

			
		
			gamehandle.KILL_TARGET=gamehandle.KILL_TARGET+1;
     	
			Destroy(gameObject,5f);

		}

	}

	public void mafiaTakeDamage(float amount) {
          // Reduce health

        mafiahealth -= amount;

		scr1.size =mafiahealth/100;

          // Check if out of health

		GetComponent<Animation>().CrossFade("kali_receive");
          if(mafiahealth < 0.0f){

				mafiahealth = 0f;


			 Destroy(GetComponent<CharacterController>());

			GetComponent<Animation>().Play("kali_death");

                }

		else if (mafiahealth > 100.0f) {

				mafiahealth =100.0f;
		}

        }

	
}
