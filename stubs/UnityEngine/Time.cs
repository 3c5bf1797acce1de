// Stand-in for the Unity engine (UnityEngine.Time): scaled frame time driven by the host's frames.
namespace UnityEngine
{
	public static class Time
	{
		static double scaledTime;
		static double realTime;
		static float scale = 1f;
		static float frameDelta;

		public static float timeScale
		{
			get { return scale; }
			set { scale = value; }
		}

		/// <summary>The frame's time times timeScale, so 0 while the game is paused.</summary>
		public static float deltaTime
		{
			get { return frameDelta * scale; }
		}

		public static float smoothDeltaTime
		{
			get { return deltaTime; }
		}

		public static float fixedDeltaTime = 0.02f;

		public static float time
		{
			get { return (float)scaledTime; }
		}

		public static float realtimeSinceStartup
		{
			get { return (float)realTime; }
		}

		internal static void Advance(float seconds)
		{
			frameDelta = seconds;
			realTime += seconds;
			scaledTime += seconds * scale;
		}

		internal static void Reset()
		{
			scaledTime = 0;
			realTime = 0;
			scale = 1f;
			frameDelta = 0f;
		}
	}
}
