using UnityEngine;

/// <summary>
/// Walks GF forward while enabled. wall_gril turns it off at the start and on when the bike
/// arrives.
/// </summary>
public class girl_walk : MonoBehaviour {

	public float speed = 1f;

	void Update () {
		transform.Translate (Vector3.forward * speed * Time.deltaTime);
	}
}
