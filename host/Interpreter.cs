// The host's commands: it creates the game's objects the way a scene would hold them, delivers taps
// and engine messages, runs the frame loop and shows what the game holds. It builds no scene itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public class Interpreter
{
	/// <summary>
	/// Receives the show and prefs listings and every error line.
	/// </summary>
	readonly TextWriter output;

	static Interpreter()
	{
		// The game's scripts and the stand-ins sit beside the host; load them once so types are found by name.
		foreach (string dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
			try { Assembly.Load(AssemblyName.GetAssemblyName(dll)); } catch (Exception) { }
	}

	public Interpreter(TextWriter output)
	{
		this.output = output;
	}

	/// <summary>The nearest folder named Resources at or above dir.</summary>
	public static string FindResources(string dir)
	{
		for (var d = new DirectoryInfo(dir); d != null; d = d.Parent)
		{
			string r = Path.Combine(d.FullName, "Resources");
			// A Resources folder counts only when Game.csproj sits beside it, so other Resources
			// folders up the tree are passed over; the walk ends at the file system root, and null
			// means no match was found.
			if (Directory.Exists(r) && File.Exists(Path.Combine(d.FullName, "Game.csproj"))) return r;
		}
		return null;
	}

	public void Run(TextReader input)
	{
		// Each line runs on its own, so an error in one leaves the rest of the script running,
		// until the input ends.
		string line;
		while ((line = input.ReadLine()) != null) Execute(line);
	}

	public void Execute(string line)
	{
		// Tokens drops anything after a # outside quotes, so a blank or comment-only line gives no
		// tokens and does nothing.
		List<string> t = Tokens(line);
		if (t.Count == 0) return;
		try
		{
			switch (t[0])
			{
				// object PATH [TAG] creates the object and any missing ancestors named in the
				// path.
				case "object": Need(t, 2); CreateObject(t[1], t.Count > 2 ? t[2] : null); break;
				case "active": Need(t, 3); Object(t[1]).SetActive(Bool(t[2])); break;
				case "add":
					Need(t, 3);
					// The component type is looked up by name among the loaded assemblies; an
					// unknown name becomes an error line.
					Type type = EngineLoop.FindType(t[2]) ?? throw new ArgumentException("unknown type " + t[2]);
					Object(t[1]).AddComponent(type);
					break;
				case "set": Need(t, 5); Set(t); break;
				case "send":
					Need(t, 3);
					GameObject target = Object(t[1]);
					// With a value, its type is guessed (Value with type null), so "5" goes as int
					// 5 and "\"hi\"" as the string hi.
					if (t.Count > 3) target.SendMessage(t[2], Value(t[3], null), SendMessageOptions.RequireReceiver);
					else target.SendMessage(t[2], SendMessageOptions.RequireReceiver);
					break;
				// frames N runs N frames one after another; zero or a negative count runs none.
				case "frames": Need(t, 2); for (int i = int.Parse(t[1]); i > 0; i--) EngineLoop.Frame(); break;
				case "wait": Need(t, 2); EngineLoop.Run(float.Parse(t[1], CultureInfo.InvariantCulture)); break;
				case "load": Need(t, 2); Application.LoadLevel(t[1]); EngineLoop.EndOfFrame(); break;
				case "mouse":
					Need(t, 4);
					// The position is set before the press or release, so that button change comes
					// with the new position; "held" only moves the pointer.
					Input.mousePosition = new Vector3(float.Parse(t[1], CultureInfo.InvariantCulture), float.Parse(t[2], CultureInfo.InvariantCulture), 0);
					if (t[3] == "down") Input.Press(KeyCode.Mouse0);
					else if (t[3] == "up") Input.Release(KeyCode.Mouse0);
					else if (t[3] != "held") throw new ArgumentException("mouse X Y down/held/up");
					break;
				case "touch":
					Need(t, 2);
					// "touch none" clears every touch; any other form needs a finger, X, Y and a
					// phase.
					if (t[1] == "none") { Input.touches = new Touch[0]; break; }
					Need(t, 5);
					int finger = int.Parse(t[1]);
					var touch = new Touch { fingerId = finger, position = new Vector2(Float(t[2]), Float(t[3])), phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), t[4], true) };
					// A finger's new touch replaces its earlier one and the array stays sorted by
					// fingerId; with fingers 0 and 2 down, "touch 1 5 5 began" gives 0, 1, 2.
					Input.touches = Input.touches.Where(x => x.fingerId != finger).Concat(new[] { touch }).OrderBy(x => x.fingerId).ToArray();
					break;
				case "key":
					Need(t, 3);
					// Key names are matched ignoring case, so "space" and "Space" name the same
					// key.
					KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), t[1], true);
					if (t[2] == "down") Input.Press(key); else if (t[2] == "up") Input.Release(key); else throw new ArgumentException("key KEY down/up");
					break;
				case "show": Need(t, 2); Show(Object(t[1])); break;
				case "seed": Need(t, 2); UnityEngine.Random.seed = int.Parse(t[1]); break;
				case "online":
					Need(t, 2);
					// true means reachable over a local network; false means not reachable.
					Application.internetReachability = Bool(t[1]) ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
					break;
				case "games":
					Need(t, 4);
					if (t[1] != "achievement") throw new ArgumentException("games achievement ID STEPS");
					GooglePlayGames.PlayGamesPlatform.Instance.TotalSteps[t[2]] = int.Parse(t[3]);
					break;
				case "room": Need(t, 2); Room(t); break;
				case "network": Need(t, 2); NetworkEvent(t); break;
				case "rpc":
					Need(t, 3);
					// Only methods marked [RPC] on the object's MonoBehaviours are candidates.
					Call(Object(t[1]).GetComponents<MonoBehaviour>(), t[2], t.Skip(3).ToList(), true);
					break;
				case "prefs": foreach (var p in PlayerPrefs.All()) output.WriteLine("  " + p.Key + " = " + p.Value); break;
				default: throw new ArgumentException("unknown command " + t[0]);
			}
		}
		catch (Exception e) when (!(e is OutOfMemoryException))
		{
			// For a failure inside a reflected call, the inner exception's message is shown rather
			// than the wrapper's.
			output.WriteLine("error: " + line.Trim() + ": " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException.Message : e.Message));
		}
	}

	/// <summary>
	/// Checks the token count, then removes quotes from the tokens that name things, leaving value
	/// tokens quoted so Value can tell text from other values.
	/// </summary>
	static void Need(List<string> t, int n)
	{
		if (t.Count < n) throw new ArgumentException("missing arguments");
		// Names may be quoted when they hold spaces; only values keep their quotes.
		int names = t[0] == "set" ? 4 : t[0] == "send" || t[0] == "rpc" ? 3 : t[0] == "room" || t[0] == "network" ? 2 : t.Count;
		for (int i = 1; i < names && i < t.Count; i++) t[i] = t[i].Replace("\"", "");
	}
	static bool Bool(string s) { return bool.Parse(s); }

	/// <summary>
	/// Whitespace splits tokens only outside quotes, and the quotes stay in the token: `send A Say
	/// "hi there" # x` gives send, A, Say and "hi there" with its quotes.
	/// </summary>
	static List<string> Tokens(string line)
	{
		var list = new List<string>();
		var sb = new StringBuilder();
		bool quoted = false, any = false;
		foreach (char c in line)
		{
			// Setting any here makes an empty pair of quotes still yield a token.
			if (c == '"') { quoted = !quoted; any = true; sb.Append(c); continue; }
			if (!quoted && c == '#') break;
			if (!quoted && char.IsWhiteSpace(c)) { if (any) list.Add(sb.ToString()); sb.Clear(); any = false; continue; }
			sb.Append(c); any = true;
		}
		if (any) list.Add(sb.ToString());
		return list;
	}

	// ---------- objects ----------
	static IEnumerable<GameObject> All() { return EngineLoop.Objects; }

	/// <summary>
	/// Builds the path from the root down, as in UI/Panel/Button.
	/// </summary>
	static string PathOf(GameObject g)
	{
		string p = g.name;
		for (Transform t = g.transform.parent; t != null; t = t.parent) p = t.name + "/" + p;
		return p;
	}

	/// <summary>An object by name or path, active or not (the host sees the whole scene).</summary>
	public static GameObject Find(string path)
	{
		// Tries the full path first, then any path ending in "/" plus the argument (so
		// Panel/Button finds UI/Panel/Button), then the bare name; the first match in
		// EngineLoop.Objects order wins.
		return All().FirstOrDefault(g => PathOf(g) == path)
			?? All().FirstOrDefault(g => PathOf(g).EndsWith("/" + path))
			?? All().FirstOrDefault(g => g.name == path);
	}

	static GameObject Object(string path)
	{
		return Find(path) ?? throw new ArgumentException("no object " + path);
	}

	void CreateObject(string path, string tag)
	{
		string[] parts = path.Split('/');
		Transform parent = null;
		for (int i = 0; i < parts.Length - 1; i++)
		{
			string sub = string.Join("/", parts, 0, i + 1);
			// An ancestor already at that full path is reused; otherwise one is made with just its
			// own name.
			GameObject p = All().FirstOrDefault(g => PathOf(g) == sub) ?? new GameObject(parts[i]);
			// A found ancestor below the root already hangs under its chain, so only new ones get
			// a parent here.
			if (parent != null && p.transform.parent == null) p.transform.SetParent(parent, false);
			parent = p.transform;
		}
		// The last part is always a new object, so repeating a path makes a second sibling with
		// the same name.
		var go = new GameObject(parts[parts.Length - 1]);
		if (parent != null) go.transform.SetParent(parent, false);
		if (tag != null) go.tag = tag;
	}

	// ---------- the services' and the peer's side ----------
	/// <summary>The Google Play room: `room peer ID NAME` adds a participant; `room METHOD ARGS` calls the game's listener.</summary>
	void Room(List<string> t)
	{
		var rt = GooglePlayGames.PlayGamesPlatform.Instance.RealTime;
		// room peer ID NAME needs four tokens; Need stripped only t[1], so the name's quotes are
		// trimmed here.
		if (t[1] == "peer") { Need(t, 4); rt.Participants.Add(new GooglePlayGames.BasicApi.Multiplayer.Participant(t[2], t[3].Trim('"'))); return; }
		// The connected flag is set before the listener runs, so `room OnRoomConnected true` lets
		// its handler see the room as connected.
		if (t[1] == "OnRoomConnected") rt.RoomConnected = Bool(t[2]);
		if (rt.Listener == null) throw new ArgumentException("no room listener");
		Call(new object[] { rt.Listener }, t[1], t.Skip(2).ToList());
	}

	/// <summary>The engine's networking events: connected, failed ERROR, joined, lost.</summary>
	static void NetworkEvent(List<string> t)
	{
		switch (t[1])
		{
			// The peer type is updated before the message goes out, so handlers read the new
			// state.
			case "connected": Network.peerType = NetworkPeerType.Client; EngineLoop.Notify("OnConnectedToServer", null); break;
			case "failed":
				Network.peerType = NetworkPeerType.Disconnected;
				EngineLoop.Notify("OnFailedToConnect", Enum.Parse(typeof(NetworkConnectionError), t[2]));
				break;
			case "joined":
				// joined appends one new NetworkPlayer to connections; lost on a server clears
				// them all.
				Network.connections = Network.connections.Concat(new[] { new NetworkPlayer() }).ToArray();
				EngineLoop.Notify("OnPlayerConnected", new NetworkPlayer());
				break;
			case "lost":
				if (Network.isServer) { Network.connections = new NetworkPlayer[0]; EngineLoop.Notify("OnPlayerDisconnected", new NetworkPlayer()); }
				else { Network.peerType = NetworkPeerType.Disconnected; EngineLoop.Notify("OnDisconnectedFromServer", NetworkDisconnection.LostConnection); }
				break;
			default: throw new ArgumentException("network connected/failed/joined/lost");
		}
	}

	/// <summary>Calls the first method of that name whose parameters take the values (a peer's RPC, marked [RPC] as the engine
	/// requires, or a service's callback).</summary>
	static void Call(IEnumerable<object> targets, string name, List<string> args, bool rpc = false)
	{
		// Targets are tried in order and methods in reflection order; the first whose parameters
		// fit the values is invoked and the search stops.
		foreach (object target in targets)
			foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.Name == name && (!rpc || m.IsDefined(typeof(RPC), true))))
			{
				ParameterInfo[] ps = m.GetParameters();
				object[] values;
				// A single string[] parameter takes all values with their quotes trimmed;
				// otherwise the counts must match exactly.
				if (ps.Length == 1 && ps[0].ParameterType == typeof(string[])) values = new object[] { args.Select(a => a.Trim('"')).ToArray() };
				else if (ps.Length == args.Count) values = ps.Select((p, i) => Argument(args[i], p.ParameterType)).ToArray();
				else continue;
				// An exception thrown inside the method is recorded in EngineLoop.Exceptions and
				// logged, not rethrown, so the command prints no error line.
				try { m.Invoke(target, values); }
				catch (TargetInvocationException e)
				{
					EngineLoop.Exceptions.Add(e.InnerException);
					Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + name + ")\n" + e.InnerException.StackTrace);
				}
				return;
			}
		throw new ArgumentException("no method " + name + " taking " + args.Count + " values");
	}

	static object Argument(string s, Type type)
	{
		// byte[] parameters receive the UTF-8 bytes of the text.
		if (type == typeof(byte[])) return Encoding.UTF8.GetBytes(s.Trim('"'));
		// A Participant is looked up by id among those added with `room peer`.
		if (type.FullName == "GooglePlayGames.BasicApi.Multiplayer.Participant")
			return GooglePlayGames.PlayGamesPlatform.Instance.RealTime.Participants.FirstOrDefault(p => p.ParticipantId == s) ?? throw new ArgumentException("no participant " + s);
		return Value(s, type);
	}

	// ---------- set ----------
	void Set(List<string> t)
	{
		// set OBJ COMPONENT MEMBER VALUES: the values after the member are converted to the
		// member's type.
		Component c = Component(Object(t[1]), t[2]);
		string name = t[3];
		FieldInfo f = null;
		PropertyInfo p = null;
		// DeclaredOnly finds only what each type itself declares, so the loop climbs base types
		// until something is found; on one type a field is preferred to a property.
		for (Type ty = c.GetType(); ty != null && f == null && p == null; ty = ty.BaseType)
		{
			f = ty.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (f == null) p = ty.GetProperty(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
		}
		Type mt = f?.FieldType ?? p?.PropertyType ?? throw new ArgumentException("no member " + name + " on " + t[2]);
		object v = Convert(t.Skip(4).ToList(), mt);
		if (f != null) f.SetValue(c, v); else p.SetValue(c, v);
	}

	/// <summary>A component by type name; TYPE[N] is the Nth (from 0) of several.</summary>
	static Component Component(GameObject go, string spec)
	{
		int index = 0, open = spec.IndexOf('[');
		// "Foo[1]" gives index 1 and spec Foo; a bracket at position 0 is not read as an index.
		if (open > 0) { index = int.Parse(spec.Substring(open + 1).TrimEnd(']')); spec = spec.Substring(0, open); }
		// A component matches by its own type name or its direct base type's name.
		Component[] all = go.GetComponents<Component>().Where(x => x.GetType().Name == spec || x.GetType().BaseType?.Name == spec).ToArray();
		return index < all.Length ? all[index] : throw new ArgumentException("no " + spec + " on " + go.name);
	}

	static object Convert(List<string> values, Type type)
	{
		// Each value is a KEY=VALUE pair; keys stay strings and values get a guessed type, as in
		// "lives=3" giving int 3.
		if (typeof(IDictionary).IsAssignableFrom(type))
		{
			var dict = (IDictionary)Activator.CreateInstance(type);
			foreach (string pair in values)
			{
				int eq = pair.IndexOf('=');
				dict[pair.Substring(0, eq)] = Value(pair.Substring(eq + 1), null);
			}
			return dict;
		}
		// Element type for arrays and List<T>; null for single values.
		Type element = type.IsArray ? type.GetElementType()
			: type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
		if (element == null)
		{
			// Three tokens build a Vector3, as in "1 2 3"; any other single value uses only the
			// first token.
			if (type == typeof(Vector3) && values.Count == 3)
				return new Vector3(Float(values[0]), Float(values[1]), Float(values[2]));
			return Value(values[0], type);
		}
		var items = values.Select(s => Value(s, element)).ToList();
		if (type.IsArray)
		{
			Array a = Array.CreateInstance(element, items.Count);
			for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
			return a;
		}
		var list = (IList)Activator.CreateInstance(type);
		foreach (object o in items) list.Add(o);
		return list;
	}

	static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>A typed value: number, true/false, enum member, "text", @PATH or @PATH:TYPE; type null guesses.</summary>
	static object Value(string s, Type type)
	{
		// Quoted text loses its quotes, and each backslash-n pair becomes a newline.
		if (s.StartsWith("\"")) return s.Trim('"').Replace("\\n", "\n");
		// asset:NAME makes a new object of the requested type and names it, so a type is needed.
		if (s.StartsWith("asset:")) { var asset = (UnityEngine.Object)Activator.CreateInstance(type, true); asset.name = s.Substring(6); return asset; }
		if (s == "null") return null;
		if (s.StartsWith("@"))
		{
			// @PATH:TYPE picks a component; without one the requested type decides between a
			// component, the Transform or the object.
			string[] parts = s.Substring(1).Replace("\"", "").Split(':');
			GameObject go = Object(parts[0]);
			if (parts.Length > 1) return Component(go, parts[1]);
			if (type != null && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
			if (type == typeof(Transform)) return go.transform;
			return go;
		}
		if (s.StartsWith("(") && s.EndsWith(")"))
		{
			// "(1,2)" gives a Vector2 and "(1,2,3)" a Vector3.
			float[] n = s.Trim('(', ')').Split(',').Select(Float).ToArray();
			if (n.Length == 2) return new Vector2(n[0], n[1]);
			return new Vector3(n[0], n[1], n[2]);
		}
		// With no type: true or false, then an int ("3" gives 3), then a float ("2.5"), else the
		// raw text.
		if (type == null)
		{
			if (s == "true" || s == "false") return bool.Parse(s);
			if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
			if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float fl)) return fl;
			return s;
		}
		if (type.IsEnum) return Enum.Parse(type, s, true);
		if (type == typeof(string)) return s;
		// Other types go through ChangeType with invariant culture, so "0.5" reads the same on
		// every machine.
		return System.Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
	}

	// ---------- show ----------
	void Show(GameObject go)
	{
		Transform tr = go.transform;
		// The tag is left out when it is Untagged.
		output.WriteLine(PathOf(go) + (go.activeInHierarchy ? " active" : " inactive") + (go.tag != "Untagged" ? " tag=" + go.tag : "")
			+ " position=" + tr.position + " scale=" + tr.localScale);
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is Transform) continue;
			var fields = new List<string>();
			// Walks up the component's own types, stopping at the engine's assembly, so only
			// fields declared in the game's types are listed.
			for (Type ty = c.GetType(); ty != null && ty.Assembly != typeof(Component).Assembly; ty = ty.BaseType)
				foreach (FieldInfo f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.Name.Contains("<")) fields.Add(f.Name + "=" + Format(f.GetValue(c)));
				// A disabled behaviour is marked before its fields.
				if (c is Behaviour b && !b.enabled) fields.Insert(0, "(disabled)");
			output.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields));
		}
	}

	static string Format(object v)
	{
		switch (v)
		{
			case null: return "null";
			case string s: return "\"" + s + "\"";
			// An engine object that compares equal to null prints as null; others print their
			// name.
			case UnityEngine.Object o: return o == null ? "null" : o.name;
			// At most three decimals: 1.23456 gives 1.235 and 2 gives 2.
			case float f: return f.ToString("0.###", CultureInfo.InvariantCulture);
			case double d: return d.ToString("0.###", CultureInfo.InvariantCulture);
			case IEnumerable e when !(v is string):
				// Only the first 12 items are shown, separated by spaces and set in brackets.
				var items = e.Cast<object>().Take(12).Select(Format).ToList();
				return "[" + string.Join(" ", items) + "]";
			default: return System.Convert.ToString(v, CultureInfo.InvariantCulture);
		}
	}
}
