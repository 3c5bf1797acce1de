using UnityEngine;

/// <summary>
/// Walks its character forward at speed and turns it to a new heading every
/// directionChangeInterval seconds, playing its walk clip. Disabling it stops the walk, and so
/// does the loss of its CharacterController, which every death destroys.
/// </summary>
public class WanderMale : MonoBehaviour {

	public float speed = 1f;
	public float directionChangeInterval = 4f;
	public float maxHeadingChange = 60f;
	public string walkAnimation;

	private float timer;

	void Update () {
		CharacterController controller = GetComponent<CharacterController> ();
		if (controller == null)
			return;

		timer += Time.deltaTime;
		if (timer >= directionChangeInterval) {
			timer = 0;
			transform.Rotate (0, Random.Range (-maxHeadingChange, maxHeadingChange), 0);
		}

		controller.SimpleMove (transform.forward * speed);

		Animation anim = GetComponent<Animation> ();
		if (anim != null && !anim.IsPlaying (walkAnimation)) {
			anim.CrossFade (walkAnimation);
		}
	}
}
