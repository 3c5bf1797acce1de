/*
 * Handles this character being hit by an ENEMY, or by the kaliBike the player is currently
 * driving. It picks the active camera and plays or stops the hit sound depending on whether R1 is
 * in view. It then plays the death animation and deals 100 damage. At zero health, wandering and
 * the controller are removed, money spawns at the hitter's position, and the object is destroyed
 * after three seconds.
 */
using UnityEngine;
using System.Collections;

public class womanFightControl1 : MonoBehaviour {
	public float MaleHealth;
	private string male;
	private string characterPath;
	private bool CarInAir;
	public bool IsFight = true;
	public GameObject money;
	public Renderer R1;
	
	void Start () 
	{

	
	}
	
	
	void Update () 
	{

	}

	public void OnCollisionEnter (Collision col){
		//collider enter.
		Debug.Log (col.gameObject.tag);
		
		if (col.gameObject.tag == "ENEMY" || (col.gameObject.tag == "kaliBike" && MapHandle.MeDrive&& col.gameObject.name == MapHandle.DriveName)) {
			GameObject lv1o = GameObject.Find ("/mainPlayer/player_camera");
			Camera plaCam = lv1o.GetComponent<Camera> ();
			GameObject lv1 = GameObject.Find ("Main Camera");
			Camera MapCam = lv1.GetComponent<Camera> ();
			Camera theCamera;
			// The player camera takes priority, and the map camera is used only when the player
			// camera is disabled.
			if (plaCam.enabled) {
				Debug.Log ("player camera");
				theCamera = plaCam;
			} else {
				theCamera = MapCam;
			}
			// Sound is stopped rather than played when the character is off-screen, so hits out of
			// view stay silent.
			if (IsVisibleFrom (R1, theCamera)) {
				GameObject lv2 = GameObject.Find ("ForSound");
				BGSound bg = lv2.GetComponent<BGSound> ();
				bg.GirlHitPlay ();
			} else {
				GameObject lv2 = GameObject.Find ("ForSound");
				BGSound bg = lv2.GetComponent<BGSound> ();
				bg.GirlHitStop ();
			}
			
			
			StartCoroutine ("maleDeath");
			
			
			MaleTakeDamage (100.0f);
			
			// MaleTakeDamage clamps negatives to 0, so this catches every kill. With 100 damage
			// per hit, a starting health of 100 dies on the first qualifying collision.
			if(MaleHealth <= 0.0f) {
				StopCoroutine("maleanim");
				GetComponent<Animation>().CrossFade("woman2_death");
				WanderMale wm = GetComponent<WanderMale>();
				wm.enabled = false;
				
				Destroy(GetComponent<CharacterController>());
				
				Vector3 carpos= new Vector3(col.gameObject.transform.position.x,
				                            col.gameObject.transform.position.y+0.1f,
				                            col.gameObject.transform.position.z);
				GameObject moneyObject = Instantiate(money,carpos,Quaternion.identity) 
					as GameObject;
				Destroy(gameObject, 3f);
				
			}
		} 
		
		
	}
	
	IEnumerator maleDeath()
	{
		GetComponent<Animation>().CrossFade("woman2_death");
		
		yield return new WaitForSeconds(4.0f);
	}
	
	public bool IsVisibleFrom(Renderer renderer, Camera camera) {
		// Tests the renderer's bounding box against the frustum planes, so this is true even when
		// the box only partly overlaps the view.
		Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
		return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
	}
	
	
	//As the name suggests, this method is just used when the Enemy takes damage from the Player.
	public void MaleTakeDamage(float amount) {
		
		//Take away from health variable
		MaleHealth -= amount;
		
		
		//If health drops below 0, clamp it and remove the controller
		if(MaleHealth<0.0f) { 

			MaleHealth = 0.0f;
			Destroy(GetComponent<CharacterController>());
		}
			
		//Current health cannot reach past 100
		else if(MaleHealth > 100.0f) { 
			MaleHealth = 100.0f;
		}
			
	}
	
	
}
