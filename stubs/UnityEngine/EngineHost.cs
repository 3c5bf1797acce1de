// Stand-in for the Unity engine: the host's side of it (what the Unity player does for a game):
// scene and prefab registration, running frames, feeding input and reporting contacts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FrameTime = 1f / 30f;

		public static void RegisterScene(string name, Action build)
		{
			World.SceneOrder.Add(name);
			World.Builders[name] = build;
		}

		public static void RegisterPrefab(string name, GameObject prefab)
		{
			Asset(prefab);
			Resources.Register(name, prefab);
		}

		/// <summary>Takes the object (with its children) out of the scene, as a prefab.</summary>
		public static GameObject Asset(GameObject go)
		{
			World.MakeAsset(go);
			return go;
		}

		public static void Step()
		{
			World.Frame(FrameTime);
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames; i++)
				Step();
		}

		public static void Reset()
		{
			World.Reset();
		}

		public static void Key(string name, bool down)
		{
			Input.Queue(name, down);
		}

		/// <summary>One finger moving by delta during the next frame, at the centre of the screen
		/// or at the given screen position (pixels from the bottom left).</summary>
		public static void Touch(Vector2 delta)
		{
			Touch(delta, new Vector2(Screen.width / 2f, Screen.height / 2f));
		}

		public static void Touch(Vector2 delta, Vector2 position)
		{
			Touch t = new Touch();
			t.phase = TouchPhase.Moved;
			t.deltaPosition = delta;
			t.position = position;
			Input.QueueTouches(new Touch[] { t });
		}

		/// <summary>Reports a contact: the scripts of each object get the message with the other's
		/// collider (or a Collision for "collide"). No contact without two active objects with
		/// enabled colliders.</summary>
		public static bool Contact(string kind, GameObject a, GameObject b)
		{
			if (!a || !b || !a.activeInHierarchy || !b.activeInHierarchy)
				return false;
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (ca == null || cb == null || !ca.enabled || !cb.enabled)
				return false;
			string message = kind == "enter" ? "OnTriggerEnter" : kind == "stay" ? "OnTriggerStay" : kind == "exit" ? "OnTriggerExit" : "OnCollisionEnter";
			bool collision = kind == "collide";
			World.InFrame = true;
			Deliver(a, message, collision ? (object)new Collision(b) : cb);
			Deliver(b, message, collision ? (object)new Collision(a) : ca);
			World.InFrame = false;
			World.EndOfFrame();
			return true;
		}

		static void Deliver(GameObject target, string message, object other)
		{
			foreach (Component c in target.components.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && m.enabled && !m.destroyed && target.activeInHierarchy)
					World.Send(m, message, other);
			}
		}

		/// <summary>A button press: calls the public method as the UI would during a frame, so a
		/// scene load it asks for happens at the end of that frame. Null, or what went wrong.</summary>
		public static string Invoke(Component target, string method, params object[] args)
		{
			System.Reflection.MethodInfo m = target.GetType().GetMethod(method, Type.EmptyTypes.Length == args.Length ? Type.EmptyTypes : Array.ConvertAll(args, a => a.GetType()));
			if (m == null)
				return "no method " + target.GetType().Name + "." + method + " taking " + args.Length + " argument(s)";
			int errors = World.Errors.Count;
			World.InFrame = true;
			try
			{
				m.Invoke(target, args);
			}
			catch (Exception e)
			{
				World.Report(e);
			}
			World.InFrame = false;
			World.EndOfFrame();
			return World.Errors.Count > errors ? World.Errors[World.Errors.Count - 1] : null;
		}

		public static string LoadedScene
		{
			get { return World.LoadedScene; }
		}

		public static IEnumerable<GameObject> Roots
		{
			get
			{
				List<GameObject> roots = new List<GameObject>();
				foreach (GameObject go in World.Objects)
					if (go.transform.parent == null)
						roots.Add(go);
				return roots;
			}
		}

		/// <summary>An object by path as GameObject.Find has it, or else a hidden one, as a button
		/// on a hidden panel is still there to press.</summary>
		public static GameObject FindAny(string path)
		{
			return World.Find(path, true) ?? World.Find(path, false);
		}

		/// <summary>Every live object, active or not.</summary>
		public static IEnumerable<GameObject> Objects
		{
			get { return World.Objects.ToArray(); }
		}

		/// <summary>The exceptions the scripts threw, one line each, since the last Reset.</summary>
		public static List<string> Errors
		{
			get { return World.Errors; }
		}
	}
}
