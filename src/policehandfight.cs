/*
 * Each time a Player-tagged collider enters this trigger, deals 3 damage through mainPlayer's
 * PlayerDamage, plays the struck object's hit animation and spawns a blood effect here.
 */
using UnityEngine;

public class policehandfight : MonoBehaviour {

	GameObject tempplayer;
	GameObject hitPlayer;

	void Start () {
	
	}
	
	public void OnTriggerEnter(Collider col)
	{
		
		if(col.gameObject.tag =="Player")
		{
			hitPlayer=col.gameObject;
			
			PlayerDamage playerDamage =  (PlayerDamage )GameObject.Find("mainPlayer").GetComponent("PlayerDamage");
		
			col.gameObject.GetComponent<Animation>().CrossFade("kali_receive");
			Instantiate (Resources.Load("BLOODY"), transform.position, transform.rotation);
			playerDamage.TakeDamage(3f);
			
		}
	}	


}
