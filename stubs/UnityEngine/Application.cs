// Stand-in for the Unity engine (UnityEngine.Application, AsyncOperation): scene loads by name or
// build index, done at the end of the frame with the builders the host registered.
namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel
		{
			get { return World.SceneOrder.IndexOf(World.LoadedScene); }
		}

		public static void LoadLevel(string name)
		{
			if (World.InFrame)
				World.PendingScene = name;
			else
				World.Load(name);
		}

		public static void LoadLevel(int index)
		{
			LoadLevel(World.SceneOrder[index]);
		}

		/// <summary>The scene switches at the end of the first frame in which allowSceneActivation is true.</summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation(name);
			World.Loads.Add(op);
			return op;
		}

	}

	public class AsyncOperation : YieldInstruction
	{
		internal readonly string scene;
		bool done;
		public bool allowSceneActivation = true;

		internal AsyncOperation(string scene)
		{
			this.scene = scene;
		}

		public bool isDone
		{
			get { return done; }
		}

		internal void Finish()
		{
			done = true;
		}
	}
}
