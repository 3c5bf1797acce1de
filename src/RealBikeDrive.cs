using UnityEngine;

/// <summary>
/// kali_bike's drive. While the player rides it, the accelerate button drives the rear wheel
/// forward and the brake button drives it in reverse; with neither held the rear wheel brakes.
/// </summary>
public class RealBikeDrive : MonoBehaviour {

	public WheelCollider RearWheel;

	public bool IsDriveUser;
	public bool IsRunnable;

	public float MaxTorque = 40f;
	public float BrakeTorque = 60f;

	bool accelerate;
	bool reverse;

	void Update () {
		if (!IsDriveUser) {
			return;
		}
		if (accelerate) {
			RearWheel.motorTorque = MaxTorque;
			RearWheel.brakeTorque = 0;
		}
		else if (reverse) {
			RearWheel.motorTorque = -MaxTorque;
			RearWheel.brakeTorque = 0;
		}
		else {
			RearWheel.motorTorque = 0;
			RearWheel.brakeTorque = BrakeTorque;
		}
	}

	public void AccelerationDown () {
		accelerate = true;
	}

	public void AccelerationUp () {
		accelerate = false;
	}

	public void ReverseDown () {
		reverse = true;
	}

	public void ReverseUp () {
		reverse = false;
	}
}
