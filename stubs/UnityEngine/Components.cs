// Stand-in for the Unity engine (Animation, AudioSource, Camera, Renderer, Material, Mesh, MeshFilter,
// MeshRenderer): components holding the state the scripts set and read; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		public float speed = 1f;
	}

	/// <summary>Plays one clip at a time; clips loop until stopped or replaced.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string clip;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s))
					states[name] = s = new AnimationState();
				return s;
			}
		}

		/// <summary>True when the clip could start (the component is enabled on an active object).</summary>
		public bool Play(string animation)
		{
			if (!enabled || !gameObject.activeInHierarchy)
				return false;
			clip = animation;
			return true;
		}

		public bool Play()
		{
			return clip != null && Play(clip);
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}

		public void Stop()
		{
			clip = null;
		}

		public void Stop(string name)
		{
			if (clip == name)
				clip = null;
		}

		public bool IsPlaying(string name)
		{
			return clip == name;
		}

		public bool isPlaying
		{
			get { return clip != null; }
		}
	}

	/// <summary>A sound that plays until stopped when it loops, else for clipLength seconds of real
	/// time (the stand-in has no clips).</summary>
	public class AudioSource : Behaviour
	{
		bool playing;
		float startedAt;
		float level = 1f;
		public bool loop;
		public float clipLength = 1f;
		public float pitch = 1f;
		public float minDistance = 1f;
		public float dopplerLevel = 1f;

		public float volume
		{
			get { return level; }
			set { level = Mathf.Clamp01(value); }
		}

		public void Play()
		{
			playing = true;
			startedAt = Time.realtimeSinceStartup;
		}

		public void Stop()
		{
			playing = false;
		}

		public bool isPlaying
		{
			get { return playing && (loop || Time.realtimeSinceStartup - startedAt < clipLength); }
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;

		/// <summary>The first enabled camera tagged "MainCamera" on an active object.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in World.Objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy)
					{
						Camera c = go.GetComponent<Camera>();
						if (c != null && c.enabled)
							return c;
					}
				return null;
			}
		}

	}

	public class Material : Object
	{
		public Material(string name)
		{
			this.name = name;
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public int[] triangles;
		public Vector2[] uv;
		public Vector3[] normals;

		public void RecalculateNormals()
		{
			normals = new Vector3[vertices == null ? 0 : vertices.Length];
			for (int i = 0; triangles != null && i + 2 < triangles.Length; i += 3)
			{
				Vector3 a = vertices[triangles[i]], b = vertices[triangles[i + 1]], c = vertices[triangles[i + 2]];
				Vector3 n = Vector3.Cross(b - a, c - a).normalized;
				normals[triangles[i]] = n;
				normals[triangles[i + 1]] = n;
				normals[triangles[i + 2]] = n;
			}
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	/// <summary>Bounds are a box of boundsSize centred on the object.</summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
		public Vector3 boundsSize = Vector3.one;

		public Bounds bounds
		{
			get { return new Bounds(transform.position, boundsSize); }
		}
	}

	public class MeshRenderer : Renderer
	{
	}
}
