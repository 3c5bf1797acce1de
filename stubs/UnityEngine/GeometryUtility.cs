// Stand-in for the Unity engine (UnityEngine.GeometryUtility): camera frustum planes and the box-in-frustum test.
using System;

namespace UnityEngine
{
	public static class GeometryUtility
	{
		/// <summary>The 6 planes (left, right, bottom, top, near, far) of the camera's view, normals pointing inside.
		/// Uses transform.position/rotation, fieldOfView (vertical, degrees), near/farClipPlane and the aspect Screen.width / Screen.height.</summary>
		public static Plane[] CalculateFrustumPlanes(Camera camera)
		{
			Vector3 pos = camera.transform.position;
			Quaternion rot = camera.transform.rotation;
			Vector3 forward = rot * Vector3.forward, up = rot * Vector3.up, right = rot * Vector3.right;
			float aspect = Screen.height > 0 ? Screen.width / (float)Screen.height : 1f;
			float tanV = (float)Math.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad);
			float tanH = tanV * aspect;
			return new Plane[]
			{
				new Plane(right + forward * tanH, pos),
				new Plane(-right + forward * tanH, pos),
				new Plane(up + forward * tanV, pos),
				new Plane(-up + forward * tanV, pos),
				new Plane(forward, pos + forward * camera.nearClipPlane),
				new Plane(-forward, pos + forward * camera.farClipPlane),
			};
		}

		/// <summary>True when the box is inside or crosses every plane (its most positive corner is on the inner side of each).</summary>
		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
		{
			Vector3 c = bounds.center, e = bounds.extents;
			foreach (Plane p in planes)
			{
				Vector3 n = p.normal;
				Vector3 corner = new Vector3(
					c.x + (n.x >= 0f ? e.x : -e.x),
					c.y + (n.y >= 0f ? e.y : -e.y),
					c.z + (n.z >= 0f ? e.z : -e.z));
				if (p.GetDistanceToPoint(corner) < 0f) return false;
			}
			return true;
		}
	}
}
