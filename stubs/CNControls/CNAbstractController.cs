// Replacement for the on-screen joystick package (CNControls): touch1 is true while a finger holds
// the joystick, and Axis is its direction (x right, y forward), both fed by the host.
using UnityEngine;

public class CNAbstractController : MonoBehaviour {

	public static bool touch1;

	public static Vector2 Axis;
}
