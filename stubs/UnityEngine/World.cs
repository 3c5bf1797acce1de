// Stand-in for the Unity engine: the running world behind the API (objects, the frame loop with
// Unity's message order, coroutines, delayed destruction and scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class World
	{
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static readonly List<string> SceneOrder = new List<string>();
		internal static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
		internal static readonly List<AsyncOperation> Loads = new List<AsyncOperation>();
		internal static readonly List<string> Errors = new List<string>();
		internal static string LoadedScene = "";
		internal static string PendingScene;
		internal static bool InFrame;
		static bool building;

		internal static void Add(GameObject go)
		{
			Objects.Add(go);
		}

		internal static void Added(Component c)
		{
			if (!building && !c.gameObject.isAsset && c.gameObject.activeInHierarchy)
				Awake(c);
		}

		internal static void Report(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			string line = e.GetType().Name + ": " + e.Message;
			string[] trace = (e.StackTrace ?? "").Split('\n');
			if (trace.Length > 0)
				line += " " + trace[0].Trim();
			Errors.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>A method of the type or of a base class, whatever its access.</summary>
		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			string key = type.FullName + ":" + name + ":" + parameters;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameters)
					{
						found = m;
						break;
					}
			methods[key] = found;
			return found;
		}

		internal static void Send(Component c, string message, params object[] args)
		{
			MethodInfo m = FindMethod(c.GetType(), message, args.Length);
			if (m == null)
				return;
			try
			{
				m.Invoke(c, args);
			}
			catch (Exception e)
			{
				Report(e);
			}
		}

		static void Awake(Component c)
		{
			if (c.awoken)
				return;
			c.awoken = true;
			if (c is MonoBehaviour)
				Send(c, "Awake");
		}

		internal static void Activated(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				Awake(c);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeInHierarchy)
					Activated(child.gameObject);
		}

		/// <summary>Deactivating an object ends the coroutines of its scripts and its children's.</summary>
		internal static void Deactivated(GameObject go)
		{
			foreach (Coroutine co in coroutines)
				if (!co.done && (co.owner.gameObject == go || IsChildOf(co.owner.transform, go.transform)))
					co.done = true;
		}

		static bool IsChildOf(Transform t, Transform ancestor)
		{
			for (Transform p = t.parentTransform; p != null; p = p.parentTransform)
				if (p == ancestor)
					return true;
			return false;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, string name, IEnumerator routine)
		{
			Coroutine co = new Coroutine(owner, name, routine);
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return co;
			}
			coroutines.Add(co);
			co.Advance();
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == owner && (name == null || co.methodName == name))
					co.done = true;
		}

		/// <summary>Every object whose name matches the last part of the path and whose parents
		/// match the parts before it; a leading "/" puts the first part at the scene root.</summary>
		internal static GameObject Find(string path, bool activeOnly)
		{
			bool anchored = path.StartsWith("/");
			string[] parts = path.TrimStart('/').Split('/');
			foreach (GameObject go in Objects)
			{
				if (go.destroyed || (activeOnly && !go.activeInHierarchy))
					continue;
				Transform t = go.transform;
				bool match = true;
				for (int i = parts.Length - 1; i >= 0; i--)
				{
					if (t == null || t.gameObject.name != parts[i])
					{
						match = false;
						break;
					}
					t = t.parentTransform;
				}
				if (match && (!anchored || t == null))
					return go;
			}
			return null;
		}

		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Value is Component)
					Remap((Component)pair.Value, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy)
				Activated(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.active = original.active;
			map[original] = copy;
			Transform t = copy.transform;
			if (original.transform.GetType() != typeof(Transform))
				t = (Transform)copy.AddComponent(original.transform.GetType());
			t.localPosition = original.transform.localPosition;
			t.localRotation = original.transform.localRotation;
			map[original.transform] = t;
			if (parent != null)
			{
				t.parentTransform = parent;
				parent.children.Add(t);
			}
			foreach (Component c in original.components)
			{
				if (c is Transform || c.destroyed)
					continue;
				// MemberwiseClone copies every field, private unserialized ones included, and
				// leaves reference fields such as lists shared with the original; Unity's
				// Instantiate copies serialized fields only and gives the clone its own lists.
				// Remap afterwards re-points only Object references and arrays.
				Component cc = (Component)CloneFields(c);
				cc.Attach(copy);
				cc.awoken = false;
				cc.started = false;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in original.transform.children)
				CloneTree(child.gameObject, t, map);
			return copy;
		}

		static object CloneFields(Component c)
		{
			MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
			return clone.Invoke(c, null);
		}

		/// <summary>References to the original's own objects and components point at the copy's.</summary>
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					Object o = value as Object;
					if (!ReferenceEquals(o, null) && map.ContainsKey(o))
						f.SetValue(c, map[o]);
					else if (value is Array && !(value is string))
					{
						Array copy = (Array)((Array)value).Clone();
						for (int i = 0; i < copy.Length; i++)
						{
							Object item = copy.GetValue(i) as Object;
							if (!ReferenceEquals(item, null) && map.ContainsKey(item))
								copy.SetValue(map[item], i);
						}
						f.SetValue(c, copy);
					}
				}
		}

		/// <summary>Takes an object and its children out of the scene: a prefab.</summary>
		internal static void MakeAsset(GameObject go)
		{
			go.isAsset = true;
			Objects.Remove(go);
			foreach (Transform child in go.transform.children)
				MakeAsset(child.gameObject);
		}

		internal static void ScheduleDestroy(Object obj, double when)
		{
			destroys.Add(new KeyValuePair<Object, double>(obj, when));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray())
					DestroyNow(child.gameObject);
				Deactivated(go);
				foreach (Component c in go.components)
					c.destroyed = true;
				go.destroyed = true;
				Objects.Remove(go);
				Transform p = go.transform.parentTransform;
				if (p != null)
					p.children.Remove(go.transform);
				return;
			}
			Component comp = obj as Component;
			if (comp is Transform)
				return;
			if (comp != null)
			{
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
				if (comp is MonoBehaviour)
					StopCoroutines((MonoBehaviour)comp, null);
			}
			else
				obj.destroyed = true;
		}

		static List<T> Live<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject go in Objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
					{
						T b = c as T;
						if (b != null && !b.destroyed && (!(c is Behaviour) || ((Behaviour)c).enabled))
							list.Add(b);
					}
			return list;
		}

		static void Call(List<MonoBehaviour> scripts, string message)
		{
			foreach (MonoBehaviour m in scripts)
				if (!m.destroyed && m.enabled && m.gameObject.activeInHierarchy && m.started)
					Send(m, message);
		}

		/// <summary>One frame: Start, FixedUpdate, Update, coroutines, LateUpdate, OnGUI, then the
		/// end of the frame (destruction and scene loads).</summary>
		internal static void Frame(float seconds)
		{
			InFrame = true;
			Time.Advance(seconds);
			Input.BeginFrame();
			List<MonoBehaviour> scripts = Live<MonoBehaviour>();
			foreach (MonoBehaviour m in scripts)
				if (!m.started && !m.destroyed && m.enabled && m.gameObject.activeInHierarchy)
				{
					m.started = true;
					Send(m, "Start");
				}
			// FixedUpdate is sent exactly once per frame here, however long the frame is; Unity
			// runs it on its fixed timestep, so one long frame can call it several times and a
			// short frame not at all.
			Call(scripts, "FixedUpdate");
			Call(scripts, "Update");
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && co.Ready())
				{
					co.Advance();
				}
			coroutines.RemoveAll(co => co.done);
			Call(scripts, "LateUpdate");
			// OnGUI is sent once per frame here; Unity sends it once for each GUI event, so at
			// least twice a frame (layout and repaint).
			Call(scripts, "OnGUI");
			EndOfFrame();
			Input.EndFrame();
			InFrame = false;
		}

		internal static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, double> d in destroys.ToArray())
				if (Time.time + 1e-6 >= d.Value)
				{
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			foreach (AsyncOperation op in Loads.ToArray())
				if (op.allowSceneActivation)
				{
					Loads.Remove(op);
					PendingScene = op.scene;
					op.Finish();
				}
			if (PendingScene != null)
			{
				string scene = PendingScene;
				PendingScene = null;
				Load(scene);
			}
		}

		/// <summary>Removes every object not kept by DontDestroyOnLoad and builds the scene.</summary>
		internal static void Load(string scene)
		{
			Action build;
			if (!Builders.TryGetValue(scene, out build))
			{
				Debug.Log("Level '" + scene + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in Objects.ToArray())
				if (go.transform.parentTransform == null && !go.keep)
					DestroyNow(go);
			coroutines.RemoveAll(co => co.done);
			LoadedScene = scene;
			int first = Objects.Count;
			building = true;
			try
			{
				build();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in Objects.GetRange(first, Objects.Count - first))
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						Awake(c);
		}

		internal static void Reset()
		{
			foreach (GameObject go in Objects.ToArray())
				DestroyNow(go);
			Objects.Clear();
			coroutines.Clear();
			destroys.Clear();
			Builders.Clear();
			SceneOrder.Clear();
			Loads.Clear();
			Errors.Clear();
			LoadedScene = "";
			PendingScene = null;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.DeleteAll();
			Resources.Clear();
		}
	}
}
