// Stand-in for the Unity engine (UnityEngine.Plane): a plane as unit normal and distance (dot(normal, p) + distance = 0).
namespace UnityEngine
{
	public struct Plane
	{
		public Vector3 normal;
		public float distance;

		/// <summary>Plane through inPoint; inNormal is normalized.</summary>
		public Plane(Vector3 inNormal, Vector3 inPoint)
		{
			normal = inNormal.normalized;
			distance = -Vector3.Dot(normal, inPoint);
		}

		/// <summary>Signed distance: positive on the side the normal points to.</summary>
		public float GetDistanceToPoint(Vector3 point) { return Vector3.Dot(normal, point) + distance; }
	}
}
