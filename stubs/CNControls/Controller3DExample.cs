// Replacement for the joystick package's example mover (Controller3DExample): each frame it moves
// the player by the joystick's direction times movementSpeed times deltaTime through its
// CharacterController, turned to face where it goes.
using UnityEngine;

public class Controller3DExample : MonoBehaviour {

	public float movementSpeed = 2f;

	CharacterController controller;

	void Start () {
		controller = GetComponent<CharacterController> ();
	}

	void Update () {
		if (!CNAbstractController.touch1)
			return;
		Vector3 direction = new Vector3 (CNAbstractController.Axis.x, 0f, CNAbstractController.Axis.y);
		if (direction.sqrMagnitude < 0.0001f)
			return;
		transform.rotation = Quaternion.LookRotation (direction);
		controller.Move (direction * movementSpeed * Time.deltaTime);
	}
}
