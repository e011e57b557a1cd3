// The start: reads the options, then runs the command script (or typed commands) through the
// interpreter, which does the engine player's part.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Returns 2 for an unknown option, otherwise 0 once the input ends.
	/// </summary>
	public static int Main(string[] args)
	{
		string script = null;
		EngineLoop.Reset();
		// The default data folder in the temp folder; --data replaces it.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-data");
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				// Options take the next argument as their value, and the increment skips it.
				case "--platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[++i]); break;
				case "--data": Application.persistentDataPath = Path.GetFullPath(args[++i]); break;
				case "--map":
					string[] map = args[++i].Split('=');
					WWW.hostMap[map[0]] = map[1];
					break;
				default:
					if (args[i].StartsWith("--")) { Console.Error.WriteLine("unknown option " + args[i]); return 2; }
					// Any other argument is the script path; the last one given wins.
					script = args[i];
					break;
			}
		}
		// Resources are looked for from the working folder, then the host's folder, and otherwise
		// a relative Resources folder is used.
		Resources.root = Interpreter.FindResources(Directory.GetCurrentDirectory()) ?? Interpreter.FindResources(AppContext.BaseDirectory) ?? "Resources";
		var interpreter = new Interpreter(Console.Out);
		// Without a script, commands are read from the console.
		using (TextReader input = script != null ? new StreamReader(script) : Console.In)
			interpreter.Run(input);
		Application.Quit();
		return 0;
	}
}
