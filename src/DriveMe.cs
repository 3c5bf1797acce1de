using UnityEngine;

/// <summary>
/// flycar_1's flight. While the throttle is held it climbs, up to MaxHeight above where it
/// started, and speeds forward up to MaxSpeed; while the brake is held it slows down.
/// </summary>
public class DriveMe : MonoBehaviour {

	public float MaxSpeed = 20f;
	public float ClimbSpeed = 2f;
	public float MaxHeight = 15f;
	public float Acceleration = 5f;
	public float speed;

	bool throttle;
	bool brake;
	float groundHeight;

	void Start () {
		groundHeight = transform.position.y;
	}

	void Update () {
		if (throttle) {
			speed = Mathf.Min (speed + Acceleration * Time.deltaTime, MaxSpeed);
			if (transform.position.y < groundHeight + MaxHeight) {
				transform.position = transform.position + Vector3.up * ClimbSpeed * Time.deltaTime;
			}
		}
		if (brake) {
			speed = Mathf.Max (speed - 2 * Acceleration * Time.deltaTime, 0);
		}
		transform.position = transform.position + transform.forward * speed * Time.deltaTime;
	}

	public void LiverDown () {
		throttle = true;
	}

	public void LiverUp () {
		throttle = false;
	}

	public void BreakDown () {
		brake = true;
	}

	public void BreakUp () {
		brake = false;
	}
}
