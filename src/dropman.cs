/*
 * A lootcar entering this trigger ends driving, drops the player beside loot_car, then five
 * seconds later calls levelUpValueSet on the MapCamera's gamehandle.
 */
using UnityEngine;
using System.Collections;

public class dropman : MonoBehaviour {
	
	public GameObject MainPlayer;
	
	void Start () {
	
	}
	
	
	void Update () {
	
	}

	void    OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "lootcar"){
			GameObject lootCar = GameObject.Find ("loot_car");
			lootCar.GetComponent<loot_Car> ().IsDriveUser = false;
			// Height is fixed rather than taken from the car; z is offset by 2.
			MainPlayer.transform.position = new Vector3 (lootCar.transform.position.x, -12.808f, lootCar.transform.position.z + 2);
			Debug.Log ("enetercaraaaaaaaa");
			StartCoroutine ("levelup");
		}
	
		
	}
	
	
	IEnumerator levelup()
	{
		yield return new WaitForSeconds(5);
		gamehandle gl = GameObject.Find ("MapCamera").GetComponent<gamehandle> ();	
		gl.levelUpValueSet ();
	}
}
