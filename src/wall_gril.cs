/*
 * Runs a scripted scene through a trigger box. Start hides bike_girl and disables girl_walk on the
 * object named GF. When a collider whose parent is one of the named AI cars or dummy bikes enters,
 * the BoxCollider is switched off, and for AI_Car_4 to 6 and the dummy bikes wall1 is shown as
 * well; leaving switches the box back on. Only kali_bike hides wall1, shows wall2 and starts the
 * girl walking.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class wall_gril : MonoBehaviour {

	public GameObject bike_girl;
	public GameObject wall1;
	public GameObject wall2;
	public GameObject GF;
	// Use this for initialization

	
	void Start () 
	{
		// The girl stays still until kali_bike enters the trigger.
		bike_girl.SetActive (false);
		GameObject girl = GameObject.Find ("GF");
		
		girl_walk walk1 = girl.GetComponent<girl_walk>();
		walk1.enabled = false;
	}
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		// Each branch reads the collider's parent; a collider on a root object is none of them.
		if(other.transform.parent == null)
			return;
		// Names are compared exactly, so an object with a different name, such as an instance
		// ending in "(Clone)", matches none of the branches.
		if(other.transform.parent.name == "AI_Car_1")
		{
			GetComponent<BoxCollider> ().enabled = false;
		}
		else if(other.transform.parent.name == "AI_Car_2")
		{
			GetComponent<BoxCollider> ().enabled = false;
		}
		else if(other.transform.parent.name == "AI_Car_3")
		{
			GetComponent<BoxCollider> ().enabled = false;
		}
		else if(other.transform.parent.name == "AI_Car_4")
		{
			// AI_Car_4 to 6 and both dummy bikes also show wall1; AI_Car_1 to 3 only disable the
			// box.
			GetComponent<BoxCollider> ().enabled = false;
			wall1.SetActive(true);
		}
		else if(other.transform.parent.name == "AI_Car_5")
		{
			GetComponent<BoxCollider> ().enabled = false;
			wall1.SetActive(true);
		}
		
		else if(other.transform.parent.name == "AI_Car_6")
		{
			GetComponent<BoxCollider> ().enabled = false;
			wall1.SetActive(true);
		}
		else if(other.transform.parent.name == "kali_bike")
		{
			// This is the only branch that hides wall1 and shows wall2, and it leaves the box
			// collider enabled.
			GameObject bike = GameObject.Find ("kali_bike");
			
			RealBikeDrive player_bikedrive = bike.GetComponent<RealBikeDrive>();
			wall1.SetActive(false);
			wall2.SetActive(true);
			
			GameObject girl = GameObject.Find ("GF");
			
			girl_walk walk1 = girl.GetComponent<girl_walk>();
			walk1.enabled = true;
		}
		else if(other.transform.parent.name == "kali_bike_dummy1")
		{
			GetComponent<BoxCollider> ().enabled = false;
			wall1.SetActive(true);
		}
		else if(other.transform.parent.name == "kali_bike_dummy2")
		{
			GetComponent<BoxCollider> ().enabled = false;
			wall1.SetActive(true);
		}
	}
	/// <summary>
	/// Exit switches the box back on for each name that switched it off on entry; a kali_bike exit
	/// leaves it as it was.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if(other.transform.parent == null)
			return;
		if(other.transform.parent.name == "AI_Car_1")
		{
			GetComponent<BoxCollider> ().enabled = true;
		}
		else if(other.transform.parent.name == "AI_Car_2")
		{
			GetComponent<BoxCollider> ().enabled = true;
		}
		else if(other.transform.parent.name == "AI_Car_3")
		{
			GetComponent<BoxCollider> ().enabled = true;
		}
		else if(other.transform.parent.name == "AI_Car_4")
		{
			GetComponent<BoxCollider> ().enabled = true;
		}
		else if(other.transform.parent.name == "AI_Car_5")
		{
			GetComponent<BoxCollider> ().enabled = true;
		}
		else if(other.transform.parent.name == "AI_Car_6")
		{
			GetComponent<BoxCollider> ().enabled = true;
		}
		else if(other.transform.parent.name == "kali_bike")
		{
			
		}
		else if(other.transform.parent.name == "kali_bike_dummy1")
		{
			GetComponent<BoxCollider> ().enabled = true;
		}
		else if(other.transform.parent.name == "kali_bike_dummy2")
		{
			GetComponent<BoxCollider> ().enabled = true;
		}
		else if(other.transform.parent.name == "LemoCar")
		{
			GameObject final_city1 = GameObject.Find ("final_city");
			Hero hero = final_city1.GetComponent<Hero>();
			
			
		}
	}
	
	/// <summary>
	/// Hides wall1 four seconds after it is started with StartCoroutine.
	/// </summary>
	IEnumerator girl_wait()
	{	
		yield return new WaitForSeconds(4f);
		
		wall1.SetActive(false);
	}
	

}
