/*
 * Aims a mafia character at a player inside this trigger and returns it to idle when something
 * leaves. OnTriggerStay records the player and turns the mafia each physics step, and
 * OnTriggerExit resets its heading. The wait_punch coroutine holds FireTime at 1 for two seconds.
 */
using UnityEngine;
using System.Collections;

public class MafiaShootTrigger : MonoBehaviour {
	
	
	public	string[] punchKicks;

	public GameObject mafia;
	public Animation mafiashooting;
	public float dist;
	private GameObject TempPlayer;
	private int FireTime=0;

	private bool tempPlayerCheck=false;

	private int falg=0;

	string mafiahand;

	void Start () {
               
                mafiahand="Male_Character/"+mafia.gameObject.name+"/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm/Bind_RightHand";

                GameObject myhandCol=GameObject.Find(mafiahand);

        }
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void OnTriggerStay(Collider col){

		if(col.gameObject.tag == "Player")
		{

			tempPlayerCheck = true;

			TempPlayer = col.gameObject;

			Vector3 tmpTarget = col.gameObject.transform.position;
			// Flattening the target to the trigger's height keeps LookAt a pure yaw turn.
			tmpTarget.y = this.transform.position.y;
			mafia.transform.LookAt(tmpTarget);

		}

	}

	public void OnTriggerExit(Collider col){

		// Runs for any exiting collider, even an untagged one, and restores the trigger's own yaw.
		mafia.transform.rotation = Quaternion.Euler(0, this.transform.eulerAngles.y, 0);
				
		if(col.gameObject.tag == "Player" || col.gameObject.tag == "ENEMY") 
			{
				
					tempPlayerCheck = false;

				 mafiashooting.GetComponent<Animation>().CrossFade("kali_idle");

		}

	}

IEnumerator wait_punch()
{


			FireTime = 1;
			
			yield return new WaitForSeconds (2.0f);
			FireTime = 0;
}

	

}
