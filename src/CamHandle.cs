/*
 * Chase camera that follows one vehicle chosen by the saved "Gangster_ChoosedVehicle" index.
 * ChangeCarCam resolves the target and its distance and height. FixedUpdate turns the target's
 * velocity into a wanted yaw and a field of view. LateUpdate eases the camera's yaw and height
 * toward those values, places the camera behind the target and aims it at the target. Start always
 * resets the choice to 0 before the first lookup.
 */
using UnityEngine;

public class CamHandle : MonoBehaviour {

	private Transform car;
	
	public float distance = 6.4f;
	public float height = 1.4f;
	private float rotationDamping = 3.0f;
	private float heightDamping = 2.0f;
	private float zoomRacio = 0.5f;
	private float DefaultFOV = 60f;
	private Vector3 rotationVector;
	
	void Start () {
		PlayerPrefs.SetInt ("Gangster_ChoosedVehicle",0);
		ChangeCarCam ();

	}

	void Update () {
	
	}
	
	void LateUpdate () {
		if(!car)
			return;
	
		var wantedRotationAngle = rotationVector.y;
		var wantedHeight = car.position.y + height;
			
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;

		// The damping values act as per-second rates. At 60 fps, 3 * 0.0167 ≈ 0.05, so each frame
		// closes about 5% of the remaining angle.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		//move camera
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		// Starts at the target and backs off distance units along the smoothed yaw. The y
		// coordinate is then replaced by the separately smoothed height.
		transform.position = car.position;
		transform.position -= currentRotation * Vector3.forward * distance;

		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		//look at car
		transform.LookAt(car);
	}

	void FixedUpdate(){
		if(!car)
			return;

		Vector3 localVelocity = car.InverseTransformDirection(car.GetComponent<Rigidbody>().velocity);

		// When the target moves backward along its own forward axis faster than 0.3 units/s, the
		// wanted yaw is offset 140 degrees from the target's heading.
		if(localVelocity.z < -0.3){
			rotationVector.y = car.eulerAngles.y + 140;
		}
		else{
			rotationVector.y = car.eulerAngles.y;
		}
	    
		//change FOV depending of car velocity
		float speed = car.GetComponent<Rigidbody>().velocity.magnitude;
		// For example, a speed of 20 units/s gives 60 + 20 * 0.5 = 70 degrees.
		GetComponent<Camera>().fieldOfView = DefaultFOV + speed * zoomRacio;
		
	}

	public void ChangeCarCam()
	{
		// Index 0 keeps the current distance and height, and indices 1 to 11 set their own. Any
		// other value leaves car unchanged. If the named object is not found, Find returns null
		// and the .transform access throws.
		int chosen = PlayerPrefs .GetInt ("Gangster_ChoosedVehicle");
		
		if (chosen == 0) {
			car = transform.Find("/mainPlayer").transform;
		}
		
		if(chosen == 1){
			car = transform.Find("/AI_Car_1").transform;
			distance = 3.5f;
			height = 1.8f;
		}
		
		else if (chosen ==2){
			car = transform.Find("/AI_Car_2").transform;
			distance = 3.0f;
			height = 1.52f;		
		}
		
		else if (chosen == 3){
			car = transform.Find("/AI_Car_3").transform;
			distance = 3.0f;
			height = 1.8f;
			
			
		}
		
		else if (chosen == 4){
			car = transform.Find("/AI_Car_4").transform;
			distance = 3.5f;
			height = 1.4f;
			
		}

		else if (chosen == 5){
			car = transform.Find("/AI_Car_5").transform;
			distance = 3.11f;
			height = 1.05f;
			
		}

		else if (chosen == 6){
			car = transform.Find("/AI_Car_6").transform;
			distance = 3.5f;
			height = 1.4f;
			
		}

		else if (chosen == 7){
			car = transform.Find("/AI_Car_7").transform;
			distance = 3.0f;
			height = 1.8f;
			
			
		}

		else if (chosen == 8){
			car = transform.Find("/AI_Car_8").transform;
			distance = 3.5f;
			height = 1.4f;
			
		}
		else if (chosen == 9){
			car = transform.Find("/kali_bike").transform;
			distance = 3.3f;
			height = 1.38f;
			
		}
		else if (chosen == 10){
			car = transform.Find("/loot_car").transform;
			distance = 3.3f;
			height = 1.76f;
			
		}
		else if (chosen == 11){
			car = transform.Find("/flycar_1").transform;
			distance = 3.3f;
			height = 1.76f;
			
		}
	}
}
