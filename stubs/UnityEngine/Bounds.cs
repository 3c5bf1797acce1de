// Stand-in for the Unity engine (UnityEngine.Bounds): an axis-aligned box stored as center and extents.
namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center;
		/// <summary>Half the size.</summary>
		public Vector3 extents;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			extents = size * 0.5f;
		}

		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}
}
