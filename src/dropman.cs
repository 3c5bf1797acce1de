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
			GameObject lv1 = GameObject.Find ("loot_car");
			loot_Car gp = lv1.GetComponent<loot_Car> ();
			gp.IsDriveUser = false;
			// The player lands at the loot car's x, a fixed height, and 2 units further along z.
			MainPlayer.transform.position = new Vector3 (lv1.transform.position.x, -12.808f, lv1.transform.position.z + 2);
			Debug.Log ("enetercaraaaaaaaa");
			StartCoroutine ("levelup");
		}
	
		
	}
	
	
	IEnumerator levelup()
	{
		// The level rises five seconds after entry.
		yield return new WaitForSeconds(5);
		GameObject lv1 = GameObject.Find ("MapCamera");
		gamehandle gl = lv1.GetComponent<gamehandle> ();	
		gl.levelUpValueSet ();
	}
}
