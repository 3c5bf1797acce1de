/*
 * Makes an enemy shoot at the player while the player stands inside this trigger. OnTriggerStay
 * turns the linked mafia object toward the player, stops its wandering and starts GoBullet.
 * GoBullet spawns a bullet, muzzle flash, smoke and gunfire sound, and holds FireTime at 1 for
 * five seconds as a cooldown. OnTriggerExit restores wandering and hides the gun.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class police_shoot : MonoBehaviour {

	GameObject TempPlayer;
	public GameObject mafia;
	public GameObject gun;
	public Animation mafiashooting;
	public GameObject bullet;
	public Transform bulletPOS;
	public float dist;
	/// <summary>
	/// 0 means ready to fire. GoBullet sets it to 1 before its first yield, so later OnTriggerStay
	/// calls do not start a second shot.
	/// </summary>
	int FireTime = 0;
	bool tempPlayerCheck;

	public GameObject Pistol_somke_point;
	public GameObject Pistol_mozeel_point;
	public GameObject  somke_effect;
	public GameObject Terrorist_Mozzel;
	public Material[] materials;

	int  falg =0;

	string mafiahand;

	void Start () 
	{
		gun.SetActive(true);

	
		mafiahand ="Male_Character/"+mafia.gameObject.name+"/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm/Bind_RightHand";
		GameObject myhandCol= GameObject.Find(mafiahand);

	}
	
	void Update () {
	
	}
	
	public void OnTriggerStay(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{

			tempPlayerCheck= true;
			TempPlayer =col.gameObject;
			gun.SetActive(true);

			Vector3 temp1 = col.gameObject.transform.position;
			// Flattening the target to this object's height keeps LookAt from tilting the body.
			temp1.y = transform.position.y;

			mafia.transform.LookAt(temp1);
			if(FireTime==0)
			{
				StartCoroutine("GoBullet");
				mafia.GetComponent<WanderMale>().enabled=false;
				mafia.GetComponent<Animation>().Stop("police_walk");
				mafiashooting.GetComponent<Animation>().CrossFade("mafia_firing1");
			}
		}
	}

	public void OnTriggerExit(Collider col)
	{
		// This runs for any collider that leaves; it keeps only this trigger's yaw so the body
		// stands upright.
		mafia.transform.rotation = Quaternion.Euler(0f, transform.eulerAngles.y, 0f);	

		if(col.gameObject.tag == "Player" || col.gameObject.tag == "ENEMY")
		{
			tempPlayerCheck= false;
		gun.SetActive(false);
			mafia.GetComponent<WanderMale>().enabled=true;
			mafia.GetComponent<Animation>().CrossFade("police_walk");	
			mafiashooting.GetComponent<Animation>().Stop("mafia_firing1");

		}
	}
	
	IEnumerator GoBullet()
	{

		GameObject newBullet = Instantiate(bullet,bulletPOS.transform.position, bulletPOS.transform.rotation)as GameObject;
		newBullet.GetComponent<Rigidbody>().AddForce(newBullet.transform.forward * 500);
		FireTime=1;

		GameObject newMuzzleFlash = Instantiate(Terrorist_Mozzel,Pistol_mozeel_point.transform.position, Pistol_mozeel_point.transform.rotation) as GameObject;
		// The int overload of Random.Range excludes its upper bound; with three materials it
		// yields 0, 1 or 2.
		int materialId = Mathf.RoundToInt(UnityEngine.Random.Range(0,materials.Length));
		newMuzzleFlash.GetComponent<Renderer>().material =materials[materialId];
		GameObject newSmoke = Instantiate(somke_effect,Pistol_somke_point.transform.position, Pistol_somke_point.transform.rotation) as GameObject;

		
	BGSound bs =  (BGSound)GameObject.Find("ForSound").GetComponent("BGSound");
	bs.AK47Play();
	
		// Cooldown between shots; the gunfire sound plays with the shot.
		yield return new WaitForSeconds(5f);

		FireTime=0;
		
	}
}
