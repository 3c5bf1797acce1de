// Stand-in for the Unity engine (UnityEngine.Resources, Debug): prefabs the host registered by name,
// and log lines on standard output.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object found;
			return assets.TryGetValue(path, out found) ? found : null;
		}

		internal static void Register(string path, Object asset)
		{
			assets[path] = asset;
		}

		internal static void Clear()
		{
			assets.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}

	}
}
