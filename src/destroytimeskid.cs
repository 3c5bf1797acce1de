using UnityEngine;
using UnityEngine.UI;

public class destroytimeskid : MonoBehaviour {

	public float destryAfter;
	private float timer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
						
			// Destroy is requested again every frame after the threshold, so the object lasts
			// about destryAfter plus 9 seconds.
			if (destryAfter <= timer) 
			{
				Destroy (gameObject, 9f);
				// The mark's mesh was made at runtime, so it goes with the mark.
				Destroy (GetComponent<MeshFilter>().mesh, 9f);
			}
		}
	}
