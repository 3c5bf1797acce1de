/*
 * Rotates this object from touch drags: a one-finger drag outside two bottom-corner control areas,
 * or a second finger moving while the first is held.
 */
using UnityEngine;

public class rotateobject1 : MonoBehaviour {

	/// <summary>
	/// Static, so any script can stop rotation; while it is false, Update ignores all input.
	/// </summary>
	public static bool IsHeroRotate=true;
	float x, y;
	public Camera maincamera;
	float speed=5f;
	float pitchSpeed=5f;
	Rect leftControlArea;
	Rect rightControlArea;
	// Use this for initialization
	void Start () {
		IsHeroRotate=true;
	}
	
	 
	 
	void OnGUI(){
		
		
	}
	// Update is called once per frame
	void Update () {
		
		if(IsHeroRotate){
			
			
			// On a 1920x1080 screen the left area is about 446x450 in the bottom-left corner. The
			// right one is about 446x600 at x 1473.5, y 480, in GUI coordinates.
			float newWidth = Screen.width / 4.3f;
			float newHeight = Screen.height / 2.4f;
			
			leftControlArea = new Rect(0,Screen.height-newHeight,newWidth, newHeight );
			
			float rightWidth = Screen.width / 4.3f;
			float rightHeight = Screen.height / 1.8f;
			
			rightControlArea = new Rect(Screen.width-rightWidth,Screen.height-rightHeight,rightWidth, rightHeight );
			
			if(Input.touchCount > 0)
			 {
				 if(Input.GetTouch(0).phase == TouchPhase.Moved)
				 {
				 	// Event.current holds no event outside OnGUI, so the touch is turned into GUI
				 	// coordinates (y down from the top), where the control areas are.
				 	Vector2 guiPosition = new Vector2(Input.GetTouch(0).position.x, Screen.height - Input.GetTouch(0).position.y);
				 	if(leftControlArea.Contains (guiPosition)==false && rightControlArea.Contains (guiPosition)==false)
					{
					
					  Touch touch = Input.GetTouch(0); 
					  Vector2 deltaPos = Input.GetTouch(0).deltaPosition;
					  
					 
					  if(maincamera.fieldOfView==30f || maincamera.fieldOfView==15f)
					  {
					  	speed=10f;pitchSpeed=10f;
					  }
					  else
					  {
					  	speed=10f;pitchSpeed=10f;
					  }
					  // Scaling by frame time makes the turn depend on finger travel rather than
					  // frame rate. A 20-pixel move over 0.016 s gives 0.32, times 10, for about
					  // 3.2 degrees.
					  deltaPos.y=deltaPos.y * Time.deltaTime;
					  deltaPos.x=deltaPos.x * Time.deltaTime;
					  // Vertical drag pitches about X with its sign flipped, and horizontal drag
					  // yaws about Y.
					  transform.Rotate(-deltaPos.y*pitchSpeed,deltaPos.x*speed,0);
					
						float gg=transform.rotation.z;
						if(gg>=0)
						{
							gg=0;
						}
					}
				   
				  }
				  
		      }
			  // This block can run in the same frame as the one above, so when both fingers move,
			  // both deltas turn the object.
			  if (Input.touchCount > 1) { 
				if(Input.GetTouch(0).phase == TouchPhase.Stationary || Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					// The second finger is not checked against the control areas, so it rotates
					// even inside them.
					if(Input.GetTouch(1).phase == TouchPhase.Moved)
				 	{
					  Touch touch = Input.GetTouch(1); 
					  Vector2 deltaPos = Input.GetTouch(1).deltaPosition;
					  
					 
					  if(maincamera.fieldOfView==30f || maincamera.fieldOfView==15f)
					  {
					  	speed=10f;pitchSpeed=10f;
					  }
					  else
					  {
					  	speed=10f;pitchSpeed=10f;
					  }
					  deltaPos.y=deltaPos.y * Time.deltaTime;
					  deltaPos.x=deltaPos.x * Time.deltaTime;
					  transform.Rotate(-deltaPos.y*pitchSpeed,deltaPos.x*speed,0);
					
						float gg=transform.rotation.z;
						if(gg>=0)
						{
							gg=0;
						}
				  }
			  }
		  }
		    
        }
        }
        
	}
