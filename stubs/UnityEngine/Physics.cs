// Stand-in for the Unity engine (Collider, BoxCollider, SphereCollider, CharacterController, Rigidbody,
// WheelCollider, WheelHit, Collision): no physics runs; contacts come from the host, forces and
// torques are state the scripts set, and a CharacterController makes plain kinematic moves.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	/// <summary>Moves as asked, standing on the ground (isGrounded stays true).</summary>
	public class CharacterController : Collider
	{
		public bool isGrounded
		{
			get { return true; }
		}

		public void Move(Vector3 motion)
		{
			if (enabled)
				transform.position = transform.position + motion;
		}

		/// <summary>Speed in units per second; y is ignored, as gravity holds the controller down.</summary>
		public bool SimpleMove(Vector3 speed)
		{
			if (enabled)
				transform.position = transform.position + new Vector3(speed.x, 0f, speed.z) * Time.deltaTime;
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public float mass = 1f;
		public bool isKinematic;

		/// <summary>A force over one physics step changes the velocity by force / mass * step.</summary>
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * (Time.fixedDeltaTime / mass);
		}
	}

	public struct WheelHit
	{
		public Vector3 point;
		public float sidewaysSlip;
	}

	/// <summary>Holds the torques and steering the scripts set; sidewaysSlip is the ground's answer.</summary>
	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float rpm;
		public float radius = 0.35f;
		public float sidewaysSlip;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			hit.point = transform.position - transform.up * radius;
			hit.sidewaysSlip = sidewaysSlip;
			return true;
		}
	}

	public class Collision
	{
		readonly GameObject other;

		internal Collision(GameObject other)
		{
			this.other = other;
		}

		public GameObject gameObject
		{
			get { return other; }
		}

	}
}
