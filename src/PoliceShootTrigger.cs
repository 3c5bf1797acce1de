/*
 * Moves a police character, found by its parent's name under Male_Character, to chase and punch a
 * target inside this trigger. On foot (MapHandle.MeDrive false) it steers for one of four marker
 * cubes on the main player, chosen by Who. While driving it chases an ENEMY collider instead. The
 * check flag switches running on and off around the 0.6 unit punch range, and FireTime keeps
 * punches three seconds apart.
 */
using UnityEngine;
using System.Collections;

public class PoliceShootTrigger : MonoBehaviour {
	string policechar;
	public	string[] punchKicks;
	private	bool check=false;
	Vector3 targetPosition;
	private int FireTime=0;

	GameObject c1;
	GameObject c2;
	GameObject c3;
	GameObject c4;
	Transform targetCube;

	/// <summary>
	/// Selects the marker cube: 1, 2 and 3 pick Cube_1 to Cube_3, and any other value, including
	/// the default 0, picks Cube_4.
	/// </summary>
	public int Who;

	void Start () {

		c1 = GameObject.Find("/mainPlayer/Cube_1");
		c2 = GameObject.Find("/mainPlayer/Cube_2");
		c3 = GameObject.Find("/mainPlayer/Cube_3");
		c4 = GameObject.Find("/mainPlayer/Cube_4");

		int distCheck = Random.Range(1,5);

		if(Who==1)
		{

			targetCube=c1.transform;

		}

		else if(Who==2)
		{

			targetCube=c2.transform;

		}

		else if(Who==3)
		{
			targetCube=c3.transform;

		}

		else
			targetCube=c4.transform;
		

	}
	void Update () {
	
	}

	public void OnTriggerEnter(Collider col){

		if(col.gameObject.tag == "Player")
		{

			check=true;

		}

	}

	

	public void OnTriggerStay(Collider col){

		if(col.gameObject.tag == "Player" && MapHandle.MeDrive == false)
		{

			targetPosition = targetCube.position;


			policechar="Male_Character/"+transform.parent.gameObject.name;

			GameObject police1=GameObject.Find(policechar);
			
			if(check)
				{

					// The step uses the previous frame's facing because LookAt runs after
					// Translate; at 2.2 units per second and 60 fps that is about 0.037 units a
					// frame.
					police1.transform.Translate(Vector3.forward * 2.2f* Time.deltaTime);

					Vector3 tmp1=targetPosition;
					tmp1.y = police1.transform.position.y;
					police1.transform.LookAt(tmp1);

					police1.GetComponent<Animation>().CrossFade("kali_run");

				}
					
			
			// Distance is measured to the collider, not to the marker cube the police steers for.
			float dist=Vector3.Distance(col.transform.position,police1.transform.position);

			// A distance of exactly 0.6 matches neither branch and leaves check as it was.
			if(dist < 0.6f)
			{
				check=false;

				if(FireTime==0)
				{
					StartCoroutine("wait_punch");
										
					police1.GetComponent<Animation>().Stop("kali_run");
					BGSound bs=GameObject.Find("ForSound").GetComponent<BGSound>();
					bs.ManHitPlay();


				}
		

			}

			else if(dist > 0.6f)
			 {

				check=true;
				
			}

		}

		if(col.gameObject.tag == "ENEMY" && MapHandle.MeDrive == true)
		{

			targetPosition = col.transform.position;


			policechar="Male_Character/"+transform.parent.gameObject.name;

			GameObject police1=GameObject.Find(policechar);
			
			if(check)
				{

					police1.transform.Translate(Vector3.forward * 2.2f* Time.deltaTime);

					Vector3 tmp1=targetPosition;
					tmp1.y = police1.transform.position.y;
					police1.transform.LookAt(tmp1);
				

					police1.GetComponent<Animation>().CrossFade("kali_run");

				}
					
			
			float dist=Vector3.Distance(col.transform.position,police1.transform.position);

			if(dist < 0.6f)
			{
				check=false;

				if(FireTime==0)
				{
					StartCoroutine("wait_punch");
										
					police1.GetComponent<Animation>().Stop("kali_run");
					BGSound bs=GameObject.Find("ForSound").GetComponent<BGSound>();
					bs.ManHitPlay();


				}
		

			}

			else if(dist > 0.6f)
			 {

				check=true;
				
			}

		}

	}



	public void OnTriggerExit(Collider col){

		if(col.gameObject.tag == "Player") 
		{
			Debug.Log("exit");
			string policechar="Male_Character/"+transform.parent.gameObject.name;
		
			GameObject police1=GameObject.Find(policechar);
		
			police1.GetComponent<Animation>().Stop("kali_run");
				 
			police1.GetComponent<Animation>().Play("kali_idle");
				
		}

	}
	


	IEnumerator wait_punch()
{

		FireTime = 1;

		policechar="Male_Character/"+transform.parent.gameObject.name;

		GameObject police1=GameObject.Find(policechar);

		police1.GetComponent<Animation>().Play("kali_punch");

		// A speed of 0.8 plays the punch clip slower, and the clip is stopped after three seconds
		// whatever its length.
		police1.GetComponent<Animation>()["kali_punch"].speed =0.8f;
		
		yield return new WaitForSeconds (3.0f);
				
		police1.GetComponent<Animation>().Stop("kali_punch");
		FireTime = 0;
}

    
}
