using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The example: builds and starts the scene, then plays it with commands read from standard input
/// (tap PATH, wait SECONDS, show PATH, pause, quit), printing the log as it happens and a status
/// line after each command.
/// Usage: dotnet run --project example -- [--prefs FILE] [--screen WxH] [--pending]
/// </summary>
public static class Program
{
	const string Help = "commands: tap PATH, wait SECONDS, show PATH, pause, quit";

	public static int Main(string[] args)
	{
		string prefs = null;
		int width = 640, height = 1136;
		bool pending = false;
		for(int i = 0; i < args.Length; i++) {
			if(args[i] == "--prefs" && i + 1 < args.Length) {
				prefs = args[++i];
			} else if(args[i] == "--screen" && i + 1 < args.Length) {
				string[] wh = args[++i].ToLowerInvariant().Split('x');
				if(wh.Length != 2 || !int.TryParse(wh[0], out width) || !int.TryParse(wh[1], out height)) {
					Console.Error.WriteLine("--screen wants WxH, e.g. 1136x640");
					return 2;
				}
			} else if(args[i] == "--pending") {
				pending = true;
			} else {
				Console.Error.WriteLine("usage: dotnet run --project example -- [--prefs FILE] [--screen WxH] [--pending]");
				return 2;
			}
		}

		ExampleHost.Start(prefs, width, height, Console.WriteLine, pending);
		Console.WriteLine(ExampleHost.Status());

		string line;
		while((line = Console.ReadLine()) != null) {
			line = line.Trim();
			if(line.Length == 0 || line.StartsWith("#")) {
				continue;
			}
			int sp = line.IndexOf(' ');
			string cmd = sp < 0 ? line : line.Substring(0, sp);
			string arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
			bool quit = false;
			switch(cmd) {
			case "tap":
				Console.WriteLine(arg.Length == 0 ? "tap wants a PATH" : ExampleHost.Tap(arg));
				break;
			case "wait":
				float seconds;
				if(float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0) {
					EngineHost.Run(seconds);
				} else {
					Console.WriteLine("wait wants SECONDS, e.g. wait 1.5");
				}
				break;
			case "show":
				Console.WriteLine(arg.Length == 0 ? "show wants a PATH" : ExampleHost.Show(arg));
				break;
			case "pause":
				EngineHost.Pause();
				break;
			case "quit":
				EngineHost.Quit();
				quit = true;
				break;
			default:
				Console.WriteLine("unknown command: " + cmd + " (" + Help + ")");
				break;
			}
			Console.WriteLine(ExampleHost.Status());
			if(quit) {
				return 0;
			}
		}
		// End of input: as quit
		EngineHost.Quit();
		Console.WriteLine(ExampleHost.Status());
		return 0;
	}
}
