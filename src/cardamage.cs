/*
 * Gives an enemy vehicle a health pool that each collision with an ENEMY-tagged object drains by
 * 10, and removes the vehicle once health reaches zero. At zero, carTakeDamage plays the blast
 * sound and spawns a blast prefab. For objects named airandom3 or airandom2 it also spawns their
 * "(1)" prefab and raises the shared gamehandle.vehicle_target counter, and then it deactivates
 * the object. InAirAnim sets a flag that makes Update spin and lift the object each frame until a
 * coroutine clears it half a second later.
 */
using UnityEngine;
using System.Collections;

public class cardamage : MonoBehaviour {

	public float MaleHealth;
	private string male;
	private string characterPath;
	private bool CarInAir;

	public bool IsFight = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (CarInAir) {
			this.transform.Rotate (2, 2, 2);
			this.transform.position = new Vector3 (transform.position.x, transform.position.y + 0.1f, transform.position.z);
		}
	
	}
	public void InAirAnim()
	{
		CarInAir = true;
		StartCoroutine (CarInAirAnimStop ());
	}
	IEnumerator CarInAirAnimStop()
	{
		
		yield return new WaitForSeconds (0.5f);
		
		CarInAir = false;
		// Puts the rotation back to identity after the spin applied in Update.
		transform.rotation = Quaternion.Euler(0,0,0);
	}
	
	public void OnCollisionEnter(Collision col)
	{
		Debug.Log (col.gameObject.tag);
		if(col.gameObject.tag == "ENEMY")
		{
			carTakeDamage(10);
			// Health is checked after the damage, so the hit that brings it to zero also removes
			// the CharacterController and schedules destruction 6 seconds later.
			if(MaleHealth <= 0)
			{
				Destroy(GetComponent("CharacterController"));
				Vector3 hitlocation = new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y + 0.1f,col.gameObject.transform.position.z);
				Destroy(gameObject,6f);
			}
		}
	}
	/// <summary>
	/// Health is kept within 0 to 100, and a negative amount heals. The blast runs once health
	/// reaches zero.
	/// </summary>
	public void carTakeDamage(float amount)
	{
		// Example: with MaleHealth 5 and amount 10, health becomes -5, is clamped to 0 and the
		// blast path runs.
		MaleHealth -= amount;
		if (MaleHealth<=0) {
			MaleHealth = 0;

			GameObject forSound = GameObject.Find ("ForSound");
			BGSound bgSound = forSound.GetComponent<BGSound> ();
			bgSound.tankblastPlay ();

			if(gameObject.name == "airandom3")
			{

				Instantiate(Resources.Load ("airandom3 (1)"), transform.position, transform.rotation);
				// vehicle_target is a static counter shared by all instances; only the airandom3
				// branch also calls levelUpValueSet on the gamehandle found on MapCamera.
				gamehandle.vehicle_target += 1;
				GameObject mapCamera = GameObject.Find ("MapCamera");
				gamehandle gameHandle = mapCamera.GetComponent<gamehandle> ();
				gameHandle.levelUpValueSet();
			} else if (gameObject.name == "airandom2")
			{
				Instantiate(Resources.Load ("airandom2 (1)"), transform.position, transform.rotation);
				gamehandle.vehicle_target += 1;
			}

			Instantiate (Resources.Load ("Bomb_Blast"), transform.position, transform.rotation);
			InAirAnim ();

			gameObject.SetActive(false);
		}
		else if(MaleHealth>100)
		{
			MaleHealth = 100;
		}
	}
}
