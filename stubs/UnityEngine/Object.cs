// Stand-in for the Unity engine (UnityEngine.Object): names, Unity's null test for destroyed objects,
// Instantiate, Destroy and DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		/// <summary>
		/// Plain reference equality here, so a destroyed object does not Equals null; Unity's
		/// Equals follows the null rule of ==.
		/// </summary>
		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			if (go == null && original is Component)
				go = ((Component)original).gameObject;
			// A non-null Object that is neither a GameObject nor a Component also throws here;
			// Unity clones it.
			if (go == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			return World.Clone(go, go.transform.position, go.transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = original as GameObject;
			if (go == null && original is Component)
				go = ((Component)original).gameObject;
			if (go == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			return World.Clone(go, position, rotation);
		}

		/// <summary>Destroyed at the end of the frame, or t seconds of scaled time later.</summary>
		public static void Destroy(Object obj, float t)
		{
			if (obj == null)
				return;
			World.ScheduleDestroy(obj, Time.time + t);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
				go = ((Component)target).gameObject;
			if (go != null)
				go.transform.root.gameObject.keep = true;
		}
	}
}
