/*
 * Makes a mafia gunman stop wandering and fire at a player inside this trigger, then wander again
 * when the player or an ENEMY leaves. OnTriggerStay aims the mafia on the level plane. When
 * FireTime is 0 it starts GoBullet, which spawns a bullet, a muzzle flash, smoke and a sound, then
 * holds FireTime at 1 for five seconds to space the shots.
 */
using UnityEngine;
using System.Collections;

public class firingShootTrigger : MonoBehaviour {

	public GameObject mafia;
	public GameObject gun;
	public Animation mafiashooting;
	public float dist;
	private GameObject TempPlayer;
	private int FireTime=0;

	private bool tempPlayerCheck=false;

	public	GameObject bullet;
	public	Transform bulletPOS;


	public GameObject Pistol_somke_point;

	public GameObject Pistol_mozeel_point;


	public GameObject somke_effect;


	public	GameObject Terrorist_Mozzel;
	public	Material[] materials;

	private int falg=0;

	string mafiahand;

	void Start () {


           gun.SetActive(true);
                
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

			gun.SetActive(true);

			Vector3 tmpTarget = col.gameObject.transform.position;
			tmpTarget.y = this.transform.position.y;
			mafia.transform.LookAt(tmpTarget);

			// GoBullet sets FireTime before its first yield, so later physics steps within the
			// same five seconds skip this block.
			if(FireTime==0)
			{
					
					StartCoroutine("GoBullet");
					mafia.GetComponent<WanderMale>().enabled = false;
					
					mafia.GetComponent<Animation>().Stop("police_walk");
					mafiashooting.GetComponent<Animation>().CrossFade("mafia_firing1");

			}

		}

	}

	public void OnTriggerExit(Collider col){

		// Resets the heading for any exiting collider, before the tag check.
		mafia.transform.rotation = Quaternion.Euler(0, this.transform.eulerAngles.y, 0);
				
		if(col.gameObject.tag == "Player" || col.gameObject.tag == "ENEMY") 
			{
				
					tempPlayerCheck = false;

					 gun.SetActive(false);
					
     				mafia.GetComponent<WanderMale>().enabled = true;
				
					 mafia.GetComponent<Animation>().CrossFade("police_walk");

				
				 mafiashooting.GetComponent<Animation>().Stop("mafia_firing1");

				
		}

	}
	
	


	IEnumerator GoBullet()
{
			GameObject newBullet=Instantiate(bullet,bulletPOS.transform.position,bulletPOS.transform.rotation) as GameObject;
		
		 // AddForce uses the default force mode, so the 500 is applied over one physics step
		 // rather than as an instant velocity change.
		 newBullet.GetComponent<Rigidbody>().AddForce(newBullet.transform.forward * 500);
			
			FireTime = 1;

			GameObject newMuzzleFlash = Instantiate(Terrorist_Mozzel,Pistol_mozeel_point.transform.position, Pistol_mozeel_point.transform.rotation) as GameObject;

			// The integer Random.Range excludes its upper bound, so with three materials the index
			// is 0, 1 or 2; the array needs at least one entry.
			int materialId = Mathf.RoundToInt(Random.Range(0,materials.Length));

			newMuzzleFlash.GetComponent<Renderer>().material = materials[materialId];

			GameObject newSmoke = Instantiate(somke_effect,Pistol_somke_point.transform.position, Pistol_somke_point.transform.rotation) as GameObject;

			BGSound bs=GameObject.Find("ForSound").GetComponent<BGSound>();
			bs.AK47Play();

	yield return new WaitForSeconds (5.0f);

			FireTime = 0;

}
}
