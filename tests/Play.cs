// Test helpers: start the host's scenes on the engine stand-in, as the start program does, and
// press, touch and wait through the same commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	/// <summary>A fresh world with the stored values given as key, value pairs, in the scene.</summary>
	public static void Open(string scene, params object[] prefs)
	{
		EngineHost.Reset();
		UnityEngine.Random.InitState(7);
		// Statics survive scene loads, as in Unity; a fresh run starts with them cleared.
		CNAbstractController.touch1 = false;
		CNAbstractController.Axis = new Vector2(0, 0);
		PlayerAnimationControl.jump1 = false;
		PlayerAnimationControl.rolling1 = false;
		PlayerAnimationControl.punching3 = false;
		FireBullet.CameraPosChange = false;
		Scenes.Register();
		for (int i = 0; i + 1 < prefs.Length; i += 2)
			PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
		Application.LoadLevel(scene);
		EngineHost.Step();
	}

	/// <summary>The main scene on the level, a first-run player with sound and music on.</summary>
	public static void Level(int level, params object[] prefs)
	{
		object[] all = new object[prefs.Length + 8];
		new object[] { "GRAND_LEVEL", level, "gang_Sound", 1, "gang_Music", 1, "unlockLevel", level }.CopyTo(all, 0);
		prefs.CopyTo(all, 8);
		Open("main", all);
	}

	public static string Do(string line)
	{
		return Commands.Execute(line);
	}

	public static void Click(string path, string handler, int? arg = null)
	{
		string answer = Do("click " + path + " " + handler + (arg.HasValue ? " " + arg.Value : ""));
		Assert.Equal("ok", answer);
	}

	public static void Wait(float seconds)
	{
		EngineHost.Run(seconds);
	}

	public static bool Touch(string kind, string a, string b)
	{
		return EngineHost.Contact(kind, Obj(a), Obj(b));
	}

	/// <summary>An object by path, active or not.</summary>
	public static GameObject Obj(string path)
	{
		return EngineHost.FindAny(path);
	}

	public static T Get<T>(string path) where T : class
	{
		return Obj(path).GetComponent<T>();
	}

	public static int Pref(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	public static BGSound Sound
	{
		get { return Get<BGSound>("ForSound"); }
	}

	public static GoogleMobileAdsDemoScript Ads
	{
		get { return Get<GoogleMobileAdsDemoScript>("Ads"); }
	}

	/// <summary>The live objects of that name (clones are named "X(Clone)").</summary>
	public static GameObject[] Clones(string name)
	{
		List<GameObject> found = new List<GameObject>();
		foreach (GameObject o in EngineHost.Objects)
			if (o && o.name == name)
				found.Add(o);
		return found.ToArray();
	}

	public static void AssertNear(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", got " + actual);
	}

	/// <summary>A value of the game's language file src/Resources/Languages/code.txt.</summary>
	public static string Lang(string code, string key)
	{
		DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
		while (!Directory.Exists(System.IO.Path.Combine(dir.FullName, "src", "Resources", "Languages")))
			dir = dir.Parent;
		foreach (string line in File.ReadAllLines(System.IO.Path.Combine(dir.FullName, "src", "Resources", "Languages", code + ".txt")))
			if (line.StartsWith(key + "="))
				return line.Substring(key.Length + 1);
		return null;
	}

	static TcpListener proxy;
	static readonly Queue<string> statuses = new Queue<string>();
	static int served, answered;

	/// <summary>
	/// WWW's next request gets that status line ("200 OK") from a proxy on this machine, set in the
	/// environment once, before the first request, as HttpClient reads it only then.
	/// </summary>
	public static void Serve(string status)
	{
		if (proxy == null)
		{
			proxy = new TcpListener(IPAddress.Loopback, 0);
			proxy.Start();
			string address = "http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port;
			Environment.SetEnvironmentVariable("http_proxy", address);
			Environment.SetEnvironmentVariable("HTTP_PROXY", address);
			Task.Run(() =>
			{
				while (true)
					using (TcpClient client = proxy.AcceptTcpClient())
					{
						NetworkStream stream = client.GetStream();
						StreamReader request = new StreamReader(stream);
						while (!string.IsNullOrEmpty(request.ReadLine())) { }
						string reply;
						lock (statuses)
							reply = statuses.Dequeue();
						byte[] bytes = Encoding.ASCII.GetBytes("HTTP/1.1 " + reply + "\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
						stream.Write(bytes, 0, bytes.Length);
						stream.Flush();
						Interlocked.Increment(ref answered);
					}
			});
		}
		lock (statuses)
			statuses.Enqueue(status);
		served++;
	}

	/// <summary>Waits for the proxy's answer (it comes in real time), then runs up to 30 frames until read().</summary>
	public static void Answered(Func<bool> read)
	{
		Assert.True(SpinWait.SpinUntil(() => answered == served, 10000));
		for (int i = 0; i < 30 && !read(); i++)
		{
			Thread.Sleep(20);
			Wait(1 / 30f);
		}
	}

	public static void NoErrors()
	{
		Assert.Empty(EngineHost.Errors);
	}
}
