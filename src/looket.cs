/*
 * Turns this object toward the goal of the current level, on the horizontal plane only. Start
 * caches one target per level by root path. Each frame, Update reads GRAND_LEVEL from PlayerPrefs,
 * checks by name that the level's target is still active, and if so faces the cached target.
 * Levels 2, 4 to 11 and 13 have targets, and any other level leaves the heading unchanged.
 */
using UnityEngine;

public class looket : MonoBehaviour {

	/// <summary>
	/// Static, so a single value is shared by all looket instances.
	/// </summary>
	public static   bool IsAproach = true;
	private GameObject briefcaseManTarget;
	private GameObject pistolTarget;
	private GameObject bikeTarget;
	private GameObject bagManTarget;
	private GameObject policeTarget;
	private GameObject lootCarTarget;
	private GameObject girlCarTarget;
	private GameObject jules1Target;
	private GameObject jules3Target;
	private GameObject girlTarget;
 
	// Use this for initialization
	void Start () {
		      
               // GameObject.Find returns only active objects, so a target that is inactive when
               // Start runs stays null here.
               pistolTarget=GameObject.Find("/pistol");
               bikeTarget=GameObject.Find("/kali_bike");
               bagManTarget=GameObject.Find("/male_2_with_bag");
               policeTarget=GameObject.Find("/police_walk");
               briefcaseManTarget=GameObject.Find("/male_brifcase");
               lootCarTarget=GameObject.Find("/loot_car");
               girlCarTarget=GameObject.Find("/girltakecar");
               // The jules targets are matched only under a root object named Male_Character.
               jules1Target=GameObject.Find("/Male_Character/jules_male1");
               jules3Target=GameObject.Find("/Male_Character/jules_male3");
               girlTarget=GameObject.Find("/GF");
               

	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Read every frame, so a level change stored in PlayerPrefs takes effect on the next
		// frame; an unset key reads as 0 and matches no branch.
		int lvlnum =PlayerPrefs.GetInt("GRAND_LEVEL");

		if(lvlnum==2) {
                      GameObject pistol=GameObject.Find("/pistol");
                      // The fresh Find returns null once the pistol is destroyed or deactivated,
                      // which stops the turning, while the position still comes from the reference
                      // cached in Start.
                      if(pistol) {
              
                      // Using this object's own height makes LookAt a pure yaw turn: at y 2, with
                      // the target at (10, 5, 4), it looks at (10, 2, 4).
                      Vector3 temp=new Vector3(pistolTarget.transform.position.x,transform.position.y,pistolTarget.transform.position.z);
              
                      transform.LookAt(temp);     
                      }
               }
		else if(lvlnum==4) {
                      GameObject kalibike=GameObject.Find("/kali_bike");
                      if(kalibike) {
                      Vector3 temp=new Vector3(bikeTarget.transform.position.x,transform.position.y,bikeTarget.transform.position.z);
                      transform.LookAt(temp);   
                      }
              }
		else if(lvlnum==5) {
                      GameObject GF=GameObject.Find("/GF");
                      if(GF) {
                      Vector3 temp=new Vector3(girlTarget.transform.position.x,transform.position.y,girlTarget.transform.position.z);
                      transform.LookAt(temp);   
                        }
              }

		else if(lvlnum==6) {

                          GameObject bagman=GameObject.Find("/male_2_with_bag");
              if(bagman) {

                      Vector3 temp=new Vector3(bagManTarget.transform.position.x,transform.position.y,bagManTarget.transform.position.z);
                      transform.LookAt(temp);   
                   }
              }
		else if(lvlnum==7) {
                      GameObject police=GameObject.Find("/police_walk");
                      if(police) {
                      Vector3 temp=new Vector3(policeTarget.transform.position.x,transform.position.y,policeTarget.transform.position.z);
                      transform.LookAt(temp);   
                      }
              }
		else if(lvlnum==8) {                       
                      GameObject briefcase=GameObject.Find("/male_brifcase");
                      if(briefcase) {
                              
                      Vector3 temp=new Vector3(briefcaseManTarget.transform.position.x,transform.position.y,briefcaseManTarget.transform.position.z);
                      transform.LookAt(temp);
                      }
                      
              }

	      else if(lvlnum==9) {
			 
                      // Unlike the other levels, this search has no leading slash, so it can match
                      // a non-root object with this name while lootCarTarget came from a root-only search.
                      GameObject lootcar=GameObject.Find("loot_car");
                      if(lootcar) {
                              
                      Vector3 temp=new Vector3(lootCarTarget.transform.position.x,transform.position.y,lootCarTarget.transform.position.z);
                      transform.LookAt(temp);
                      }
                
              }

	      else if(lvlnum==10) {
			 
                      // As in level 9, this search has no leading slash, while girlCarTarget came
                      // from a root-only search.
                      GameObject girlcar=GameObject.Find("girltakecar");
                      if(girlcar) {
                              
                      Vector3 temp=new Vector3(girlCarTarget.transform.position.x,transform.position.y,girlCarTarget.transform.position.z);
                      transform.LookAt(temp);
                      }
                
              }
	
	      else if(lvlnum==11) {

                      GameObject jules1=GameObject.Find("/Male_Character/jules_male1");
                      if(jules1) {
			      
                      Vector3 temp=new Vector3(jules1Target.transform.position.x,transform.position.y,jules1Target.transform.position.z);
                      transform.LookAt(temp);
                      }
              }

	      else if(lvlnum==13) {
			

                      GameObject jules3=GameObject.Find("/Male_Character/jules_male3");
                      if(jules3) {
			      
                      Vector3 temp=new Vector3(jules3Target.transform.position.x,transform.position.y,jules3Target.transform.position.z);
                      transform.LookAt(temp);
                      }
              }

	}
}
