using UnityEngine;

/// <summary>
/// Minimap camera tracking mainPlayer's horizontal position at its own fixed height.
/// </summary>
public class MapHandle : MonoBehaviour {

	private GameObject PLAYER;
	public static bool MeDrive;
	public static string DriveName;
	// Use this for initialization
	void Start () {
		MeDrive = false;
		PLAYER = GameObject.Find ("mainPlayer");
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3 (PLAYER.transform.position.x, transform.position.y, PLAYER.transform.position.z);
		// Pitch 90 looks straight down; yaw follows the player so the map turns with heading.
		transform.rotation = Quaternion.Euler (90, PLAYER.transform.eulerAngles.y, 0);
	}
}
