using UnityEngine;

/// <summary>
/// Removes the blood effect 1.5 s after it spawns.
/// </summary>
public class DestroyBlood : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy (gameObject, 1.5f);
	}
}
