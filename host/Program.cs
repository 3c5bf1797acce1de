// The start: registers the scenes, loads "Splash", then answers the commands typed on standard input.
using System;
using UnityEngine;

public static class Program {

	public static int Main (string[] args) {
		Scenes.Register ();
		Application.LoadLevel ("Splash");
		EngineHost.Step ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// With piped input the command is echoed, so the transcript reads as a session.
			if (Console.IsInputRedirected)
				Console.WriteLine ("> " + line);
			string answer = Commands.Execute (line);
			if (answer.Length > 0)
				Console.WriteLine (answer);
			if (line.Trim () == "quit")
				break;
		}
		return 0;
	}
}
