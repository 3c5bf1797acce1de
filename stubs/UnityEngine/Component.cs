// Stand-in for the Unity engine (UnityEngine.Component, Behaviour, MonoBehaviour): the script base
// classes, with coroutines started by IEnumerator or by name and stopped by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		GameObject owner;
		internal bool awoken;
		internal bool started;

		internal void Attach(GameObject go)
		{
			owner = go;
		}

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public string tag
		{
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public T GetComponent<T>() where T : class
		{
			return owner.GetComponent<T>();
		}

		public Component GetComponent(string type)
		{
			return owner.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// In this stub, enabled is a plain field, so setting it runs neither OnEnable nor
		/// OnDisable. In Unity, enabled is a property whose change calls those messages.
		/// </summary>
		public bool enabled = true;

	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly string methodName;
		internal readonly IEnumerator routine;
		internal object waitingFor;
		internal double resumeAt;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, string methodName, IEnumerator routine)
		{
			this.owner = owner;
			this.methodName = methodName;
			this.routine = routine;
		}

		/// <summary>Runs the routine to its next yield and notes what it waits for.</summary>
		internal void Advance()
		{
			bool more;
			try
			{
				more = routine.MoveNext();
			}
			catch (Exception e)
			{
				World.Report(e);
				more = false;
			}
			if (!more || done)
			{
				done = true;
				return;
			}
			waitingFor = routine.Current;
			WaitForSeconds wait = waitingFor as WaitForSeconds;
			if (wait != null)
				resumeAt = Time.time + wait.seconds;
		}

		internal bool Ready()
		{
			if (waitingFor is WaitForSeconds)
				return Time.time + 1e-6 >= resumeAt;
			if (waitingFor is WWW)
				return ((WWW)waitingFor).isDone;
			if (waitingFor is Coroutine)
				return ((Coroutine)waitingFor).done;
			if (waitingFor is AsyncOperation)
				return ((AsyncOperation)waitingFor).isDone;
			return true;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return World.StartCoroutine(this, null, routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = World.FindMethod(GetType(), methodName, 0);
			if (m == null)
			{
				Debug.Log("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return World.StartCoroutine(this, methodName, (IEnumerator)m.Invoke(this, null));
		}

		public void StopCoroutine(string methodName)
		{
			World.StopCoroutines(this, methodName);
		}

		public void StopAllCoroutines()
		{
			World.StopCoroutines(this, null);
		}

	}
}
