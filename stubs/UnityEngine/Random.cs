// Stand-in for the Unity engine (UnityEngine.Random): Unity's Range rules over one System.Random.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random();

		/// <summary>Restarts the sequence from seed, so picks repeat.</summary>
		public static void InitState(int seed) { rng = new System.Random(seed); }

		/// <summary>min inclusive, max exclusive (min when they are equal; when max &lt; min, in (max, min] as Unity).</summary>
		public static int Range(int min, int max)
		{
			if (min < max) return rng.Next(min, max);
			if (min > max) return (int)(min - rng.NextInt64((long)min - max));
			return min;
		}

		/// <summary>Both ends inclusive.</summary>
		public static float Range(float min, float max)
		{
			float t = (float)(rng.Next() / (double)(int.MaxValue - 1));
			return min + (max - min) * t;
		}
	}
}
