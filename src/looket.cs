using UnityEngine;

/// <summary>
/// Every frame, turns this object to face the target of the current GRAND_LEVEL, rotating only
/// about the vertical axis.
/// </summary>
public class looket : MonoBehaviour {

	public static   bool IsAproach = true;
	private GameObject go;
	private GameObject go1;
	private GameObject go2;
	private GameObject go4;
	private GameObject go5;
	private GameObject go6;
	private GameObject go7;
	private GameObject go11;
	private GameObject go13;
	private GameObject go51;
 
	// Use this for initialization
	void Start () {
		      
               // Targets are cached once at Start; the Update checks below only confirm each one
               // still exists.
               go1=GameObject.Find("/pistol");
               go2=GameObject.Find("/kali_bike");
               go4=GameObject.Find("/male_2_with_bag");
               go5=GameObject.Find("/police_walk");
               go=GameObject.Find("/male_brifcase");
               go6=GameObject.Find("/loot_car");
               go7=GameObject.Find("/girltakecar");
               go11=GameObject.Find("/Male_Character/jules_male1");
               go13=GameObject.Find("/Male_Character/jules_male3");
               go51=GameObject.Find("/GF");
               

	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Levels 1, 3, 12 and any level above 13 have no target, so the object keeps its rotation.
		int lvlnum =PlayerPrefs.GetInt("GRAND_LEVEL");

		if(lvlnum==2) {
                      GameObject pistol=GameObject.Find("/pistol");
                      if(pistol) {
              
                      // Keeps this object's own height so LookAt only yaws and never tilts up or
                      // down.
                      Vector3 temp=new Vector3(go1.transform.position.x,transform.position.y,go1.transform.position.z);
              
                      transform.LookAt(temp);     
                      }
               }
		else if(lvlnum==4) {
                      GameObject kalibike=GameObject.Find("/kali_bike");
                      if(kalibike) {
                      Vector3 temp=new Vector3(go2.transform.position.x,transform.position.y,go2.transform.position.z);
                      transform.LookAt(temp);   
                      }
              }
		else if(lvlnum==5) {
                      GameObject GF=GameObject.Find("/GF");
                      if(GF) {
                      Vector3 temp=new Vector3(go51.transform.position.x,transform.position.y,go51.transform.position.z);
                      transform.LookAt(temp);   
                        }
              }

		else if(lvlnum==6) {

                          GameObject gonna=GameObject.Find("/male_2_with_bag");
              if(gonna) {

                      Vector3 temp=new Vector3(go4.transform.position.x,transform.position.y,go4.transform.position.z);
                      transform.LookAt(temp);   
                   }
              }
		else if(lvlnum==7) {
                      GameObject standing=GameObject.Find("/police_walk");
                      if(standing) {
                      Vector3 temp=new Vector3(go5.transform.position.x,transform.position.y,go5.transform.position.z);
                      transform.LookAt(temp);   
                      }
              }
		else if(lvlnum==8) {                       
                      GameObject briefcase=GameObject.Find("/male_brifcase");
                      if(briefcase) {
                              
                      Vector3 temp=new Vector3(go.transform.position.x,transform.position.y,go.transform.position.z);
                      transform.LookAt(temp);
                      }
                      
              }

	      else if(lvlnum==9) {
			 
                      // Unlike the other levels, this search has no leading slash, so it can match
                      // a non-root object with this name while go6 came from a root-only search.
                      GameObject helmet=GameObject.Find("loot_car");
                      if(helmet) {
                              
                      Vector3 temp=new Vector3(go6.transform.position.x,transform.position.y,go6.transform.position.z);
                      transform.LookAt(temp);
                      }
                
              }

	      else if(lvlnum==10) {
			 
                      GameObject girlcar=GameObject.Find("girltakecar");
                      if(girlcar) {
                              
                      Vector3 temp=new Vector3(go7.transform.position.x,transform.position.y,go7.transform.position.z);
                      transform.LookAt(temp);
                      }
                
              }
	
	      else if(lvlnum==11) {

                      GameObject laser=GameObject.Find("/Male_Character/jules_male1");
                      if(laser) {
			      
                      Vector3 temp=new Vector3(go11.transform.position.x,transform.position.y,go11.transform.position.z);
                      transform.LookAt(temp);
                      }
              }

	      else if(lvlnum==13) {
			

                      GameObject laserpower=GameObject.Find("/Male_Character/jules_male3");
                      if(laserpower) {
			      
                      Vector3 temp=new Vector3(go13.transform.position.x,transform.position.y,go13.transform.position.z);
                      transform.LookAt(temp);
                      }
              }

	}
}
