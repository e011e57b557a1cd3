/*
 * Gives each test a reset engine loop, an Android platform with LAN reachability, a new
 * persistent-data folder and reloaded player prefs. It then runs a host command script through the
 * Interpreter and returns all it printed. Run starts fresh, and More goes on in what the last call
 * left. Tests run one at a time because all this state is static.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs host command scripts against a fresh engine and a fresh data folder.</summary>
public static class Harness
{
	public static string Run(string script)
	{
		EngineLoop.Reset();
		Application.platform = RuntimePlatform.Android;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// A new GUID-named folder for each Run keeps one test's saved files out of the next.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		PlayerPrefs.Reload();
		// Resources are looked up from this source file's folder. When FindResources gives null,
		// the relative path "Resources" is used.
		Resources.root = Interpreter.FindResources(SourceFolder()) ?? "Resources";
		return More(script);
	}

	/// <summary>The coin-gift window prefab (Resources/Other/CoinNotification), kept under the inactive "Resources" root.</summary>
	public const string CoinNotificationPrefab = @"
object Resources
active Resources false
object Resources/Other/CoinNotification/Window/Label
object Resources/Other/CoinNotification/Window/Label_Coins_Number
object Resources/Other/CoinNotification/CoinHD
add Resources/Other/CoinNotification/Window iTweenEvent
add Resources/Other/CoinNotification/Window iTweenEvent
set Resources/Other/CoinNotification/Window iTweenEvent[0] tweenName ""Entra""
set Resources/Other/CoinNotification/Window iTweenEvent[1] tweenName ""Sale""
add Resources/Other/CoinNotification/Window/Label UILabel
add Resources/Other/CoinNotification/Window/Label UILocalize
add Resources/Other/CoinNotification/Window/Label ScaleLabel
add Resources/Other/CoinNotification/Window/Label_Coins_Number UILabel
add Resources/Other/CoinNotification/CoinHD Animation
";

	/// <summary>
	/// CallerFilePath fills in this file's path at compile time, so this gives the test source
	/// folder.
	/// </summary>
	static string SourceFolder([CallerFilePath] string file = "") { return Path.GetDirectoryName(file); }

	/// <summary>Goes on in the same engine and data folder.</summary>
	public static string More(string script)
	{
		var output = new StringWriter();
		TextWriter old = Console.Out;
		// Console writes are captured into the same writer, and the old writer comes back even
		// when the script throws.
		Console.SetOut(output);
		try { new Interpreter(output).Run(new StringReader(script)); }
		finally { Console.SetOut(old); }
		return output.ToString();
	}
}
