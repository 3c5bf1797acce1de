/*
 * Spins a money pickup and, when the Player touches it, adds 100 to the saved Total_Money once,
 * then removes it two seconds later.
 */
using UnityEngine;

public class moneyRotate : MonoBehaviour {


	private bool IsPayable;

	void Start () {
		IsPayable=true;
	}
	
	void Update () {
		transform.Rotate (0,0.8f,0);	
	}
	
	public void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag =="Player")
		{
			// The flag makes repeat contacts during the two-second delay add nothing.
			if(IsPayable){
				IsPayable=false;
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+100);	
			}
			Destroy(this.gameObject,2f);
		}
	}
}
