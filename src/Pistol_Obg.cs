/*
 * Acts as a pickup that ends the level when the Player touches it, buying the pistol from saved
 * money if it is not yet owned. It also keeps the shop's weapon lock icon in step with the stored
 * pistol purchase.
 */
using UnityEngine;

public class Pistol_Obg : MonoBehaviour {


	private int CurentWeapon;
	/// <summary>
	/// Nothing in this class assigns it, so it holds the int default 0.
	/// </summary>
	private int PistolPrice;
	public GameObject lvl_finish;
	public GameObject playerarrow;   //**** for disapearing arrow


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {}

	public void  OnTriggerEnter(Collider col)
	{
		// Only objects tagged Player count; anything else passes through with no effect.
		if (col.gameObject.tag == "Player") {
			playerarrow.SetActive(false);
			
			lvl_finish.SetActive(true);
			
			PlayerPrefs.SetInt("lvl_finish", 1);
			
		shopmanager shop = GameObject.Find("final_city").GetComponent<shopmanager>();
		 // Buys only when the pistol is not yet owned and Total_Money covers the price; a missing
		 // key reads as 0.
		 if(PlayerPrefs.GetInt("PISTOL_PURCHASE") <=0 && PlayerPrefs.GetInt("Total_Money") >= PistolPrice)
		{
		PlayerPrefs.SetInt("PISTOL_PURCHASE",1);
		PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money") - PistolPrice);
		shop.weaponlock.enabled = false;
		}
			
			// Removing the pickup means the trigger fires only once.
			Destroy (gameObject);
		}

	}
	/// <summary>
	/// Acts only when the first gun button is enabled: an unbought pistol shows the lock, a bought
	/// one selects gun 0.
	/// </summary>
	void changgun()
	{
	GameObject controler =GameObject.Find("final_city");
		PlayAreaUIControl PUIC = controler.GetComponent<PlayAreaUIControl>();
		PUIC.gunlock.enabled = false;
		if(PUIC.gun[0].enabled == true)
		{
			if(PlayerPrefs.GetInt("PISTOL_PURCHASE") ==0)
		{
		PUIC.gunlock.enabled = true;
		}
		else
		{
		PUIC.gunlock.enabled = false;
		PlayerPrefs.SetInt("gun",(0));
		}
		}
	}
	
	//==============================Cheak Weapons===============================
	
	public void CheckLOck(){
		shopmanager shop = GameObject.Find("final_city").GetComponent<shopmanager>();
		// An unbought pistol, including a missing key read as 0, shows the lock.
		if(PlayerPrefs.GetInt("PISTOL_PURCHASE") <=0)
		{
			shop.weaponlock.enabled= true;
		}
		else
		{
			shop.weaponlock.enabled= false;
		}
	}

}
