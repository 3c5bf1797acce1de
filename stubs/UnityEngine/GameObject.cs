// Stand-in for the Unity engine (UnityEngine.GameObject): tag, active state, components and the
// Find rules (active objects only; "a/b" parent paths; a leading "/" anchors at the scene root).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool keep;
		internal bool isAsset;
		Transform ownTransform;

		/// <summary>
		/// Any string can be assigned here; Unity throws when the tag set is not defined.
		/// </summary>
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.Attach(this);
			components.Add(ownTransform);
			World.Add(this);
		}

		public GameObject() : this("New Game Object")
		{
		}

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			ownTransform = new Transform();
			ownTransform.Attach(this);
			components.Add(ownTransform);
			if (!asset)
				World.Add(this);
		}

		public Transform transform
		{
			get { return ownTransform; }
			internal set { ownTransform = value; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !active)
					return false;
				Transform p = transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (was && !activeInHierarchy)
				World.Deactivated(this);
			else if (!was && activeInHierarchy)
				World.Activated(this);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					return c as T;
			return null;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		/// <summary>Finds a component by its class name or the name of a class it derives from.</summary>
		public Component GetComponent(string type)
		{
			foreach (Component c in components)
			{
				if (c.destroyed)
					continue;
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					if (t.Name == type)
						return c;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type))
			{
				Transform replaced = (Transform)Activator.CreateInstance(type);
				replaced.Replace(transform);
				return replaced;
			}
			Component c = (Component)Activator.CreateInstance(type);
			c.Attach(this);
			components.Add(c);
			World.Added(c);
			return c;
		}

		public static GameObject Find(string name)
		{
			return World.Find(name, true);
		}

		/// <summary>
		/// A tag that is not defined gives an empty array here (and null from
		/// FindGameObjectWithTag), where Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in World.Objects)
				if (go.tag == tag && go.activeInHierarchy)
					found.Add(go);
			return found.ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
	}
}
