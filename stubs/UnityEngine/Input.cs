// Stand-in for the Unity engine (UnityEngine.Input, Touch, TouchPhase, Screen): keys and
// touches that the host feeds, read by the scripts as Unity's input.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>();
		static readonly HashSet<string> pressed = new HashSet<string>();
		static readonly HashSet<string> released = new HashSet<string>();
		static readonly List<string> queuedDown = new List<string>();
		static readonly List<string> queuedUp = new List<string>();
		static Touch[] current = new Touch[0];
		static Touch[] queuedTouches;

		/// <summary>
		/// An unknown key name just reads false here, where Unity throws an ArgumentException.
		/// </summary>
		public static bool GetKey(string name)
		{
			return held.Contains(name);
		}

		public static bool GetKeyDown(string name)
		{
			return pressed.Contains(name);
		}

		public static bool GetKeyUp(string name)
		{
			return released.Contains(name);
		}

		public static int touchCount
		{
			get { return current.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return current[index];
		}

		public static Touch[] touches
		{
			get { return (Touch[])current.Clone(); }
		}

		internal static void Queue(string key, bool down)
		{
			(down ? queuedDown : queuedUp).Add(key);
		}

		internal static void QueueTouches(Touch[] touches)
		{
			queuedTouches = touches;
		}

		internal static void BeginFrame()
		{
			foreach (string k in queuedDown)
				if (held.Add(k))
					pressed.Add(k);
			foreach (string k in queuedUp)
				if (held.Remove(k))
					released.Add(k);
			queuedDown.Clear();
			queuedUp.Clear();
			if (queuedTouches != null)
			{
				current = queuedTouches;
				queuedTouches = null;
			}
		}

		internal static void EndFrame()
		{
			pressed.Clear();
			released.Clear();
			current = new Touch[0];
		}

		internal static void Reset()
		{
			held.Clear();
			EndFrame();
			queuedDown.Clear();
			queuedUp.Clear();
			queuedTouches = null;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed, settable numbers here; in Unity these are read-only and report the real screen.
		/// </summary>
		public static int width = 1032;
		public static int height = 600;
	}
}
