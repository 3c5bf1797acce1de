using UnityEngine;

/// <summary>
/// Melee hitbox: each entry by the player deals 3 damage to mainPlayer and spawns blood.
/// </summary>
public class policehandfight : MonoBehaviour {

	GameObject tempplayer;
	GameObject tempmale;

	void Start () {
	
	}
	
	public void OnTriggerEnter(Collider col)
	{
		
		if(col.gameObject.tag =="Player")
		{
			tempmale=col.gameObject;
			
			GameObject ss = GameObject.Find("mainPlayer");
			// Damage goes to the mainPlayer object, not to the collider that entered.
			PlayerDamage bss =  (PlayerDamage )ss.GetComponent("PlayerDamage");
		
			col.gameObject.GetComponent<Animation>().CrossFade("kali_receive");
			Instantiate (Resources.Load("BLOODY"), transform.position, transform.rotation);
			bss.TakeDamage(3f);
			
		}
	}	


}
