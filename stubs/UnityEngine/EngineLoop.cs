// Stand-in for the engine player's frame loop: the scene's objects, the lifecycle messages (Awake,
// OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy), coroutines, Invoke,
// destruction at the end of the frame, level loads and messages by reflection. The host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		/// <summary>
		/// Every frame advances game time by exactly this step, however long it really took, so
		/// timing is fixed and repeatable; in the engine each frame's delta time follows real time.
		/// </summary>
		public const float FrameTime = 1f / 30f;

		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly HashSet<Component> awoken = new HashSet<Component>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly List<Action> answers = new List<Action>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo[]> methodCache = new Dictionary<Tuple<Type, string>, MethodInfo[]>();
		static float fixedAccumulator;
		static string pendingLevel;
		static bool pendingAdditive;

		/// <summary>Exceptions thrown by game code that the loop caught and logged, as the engine does.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		sealed class Routine
		{
			public MonoBehaviour owner;
			public string methodName;
			public IEnumerator root;
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public Coroutine handle = new Coroutine();
			public object waitingOn;
			public float resumeAt;
		}
		sealed class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at, repeat;
		}

		/// <summary>Forgets every object and pending work: a fresh player.</summary>
		public static void Reset()
		{
			scene.Clear(); awoken.Clear(); started.Clear(); routines.Clear(); invokes.Clear(); doomed.Clear(); answers.Clear();
			Exceptions.Clear();
			pendingLevel = null; fixedAccumulator = 0f;
			Time.Reset();
			Input.Reset();
			Network.Disconnect();
			NetworkView.sent.Clear();
			Application.ResetLevels();
		}

		/// <summary>An outside service's answer, given at the next frame, as a device's comes later.</summary>
		public static void Answer(Action answer) { answers.Add(answer); }

		internal static void Register(GameObject go) { scene.Add(go); }
		/// <summary>The live objects, read as they are; a caller that changes the scene while going through them copies first.</summary>
		internal static IEnumerable<GameObject> SceneObjects() { return scene.Where(g => !g.destroyed); }
		public static IEnumerable<GameObject> Objects { get { return SceneObjects(); } }

		static readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>();

		public static Type FindType(string name)
		{
			if (typesByName.TryGetValue(name, out Type known)) return known;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t;
				try { t = a.GetTypes().FirstOrDefault(x => (x.FullName == name || x.Name == name) && typeof(Component).IsAssignableFrom(x)); }
				catch (ReflectionTypeLoadException) { continue; }
				if (t != null) return typesByName[name] = t;
			}
			return null;
		}
		internal static bool TypeHasName(Type t, string name)
		{
			for (; t != null; t = t.BaseType) if (t.Name == name || t.FullName == name) return true;
			return false;
		}

		// ---------- lifecycle ----------
		internal static void ComponentAdded(Component c)
		{
			if (c.gameObject.activeInHierarchy) Wake(c);
		}
		static void Wake(Component c)
		{
			if (c.destroyed) return;
			if (awoken.Add(c)) Call(c, "Awake");
			if (c is Behaviour b && b.enabled && !c.destroyed && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
		}
		internal static void Activated(GameObject root)
		{
			foreach (GameObject g in GameObject.Descendants(root).ToList())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToList()) Wake(c);
		}
		internal static void ActivationChanged(GameObject go, bool wasActive)
		{
			foreach (GameObject g in GameObject.Descendants(go).ToList())
				ActivationChangedSingle(g, g == go ? wasActive : wasActive && g.selfActive);
		}
		internal static void ActivationChangedSingle(GameObject g, bool wasActive)
		{
			bool now = g.activeInHierarchy;
			if (now == wasActive) return;
			foreach (Component c in g.components.ToList())
			{
				if (now) Wake(c);
				else if (c is Behaviour b && b.enabled && awoken.Contains(c))
				{
					Call(c, "OnDisable");
					if (c is MonoBehaviour m) StopCoroutines(m, null, null);
				}
			}
		}
		internal static void EnabledChanged(Behaviour b)
		{
			if (!b.gameObject.activeInHierarchy) return;
			if (!awoken.Contains(b)) { Wake(b); return; }
			Call(b, b.enabled ? "OnEnable" : "OnDisable");
		}

		// ---------- destruction ----------
		internal static void ScheduleDestroy(Object obj, float delay)
		{
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}
		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go)
			{
				// As in the engine, every component gets OnDisable while its siblings still exist.
				go.SetActive(false);
				foreach (GameObject g in GameObject.Descendants(go).Reverse().ToList())
				{
					foreach (Component c in g.components.ToList()) DestroyComponent(c);
					g.destroyed = true;
					scene.Remove(g);
				}
				go.transform.SetParentRaw(null);
			}
			else if (obj is Transform t) Debug.LogError("Destroying the transform component is not permitted (" + t.name + ")");
			else if (obj is Component c)
			{
				DestroyComponent(c);
				c.gameObject.RemoveComponent(c);
			}
			else obj.destroyed = true;
		}
		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			bool wasAwake = awoken.Contains(c);
			if (c is Behaviour b && b.enabled && wasAwake && c.gameObject.activeInHierarchy) Call(c, "OnDisable");
			if (wasAwake) Call(c, "OnDestroy");
			if (c is MonoBehaviour m) { StopCoroutines(m, null, null); CancelInvoke(m, null); }
			c.destroyed = true;
			awoken.Remove(c); started.Remove(c);
		}

		// ---------- the frame ----------
		/// <summary>Runs frames for the given time in steps of FrameTime.</summary>
		public static void Run(float seconds)
		{
			int n = Mathf.Max(1, Mathf.RoundToInt(seconds / FrameTime));
			for (int i = 0; i < n; i++) Frame();
		}
		public static void Frame()
		{
			Time.BeginFrame(FrameTime);
			Input.BeginFrame();
			var due = answers.ToList();
			answers.Clear();
			foreach (Action answer in due)
				try { answer(); }
				catch (Exception e) { Exceptions.Add(e); Debug.LogError(e.GetType().Name + ": " + e.Message + " (a service's answer)\n" + e.StackTrace); }
			var behaviours = LiveBehaviours();
			foreach (MonoBehaviour b in behaviours)
				if (IsRunning(b) && started.Add(b)) Call(b, "Start");
			if (Time.timeScale > 0f)
			{
				fixedAccumulator += Time.deltaTime;
				while (fixedAccumulator >= Time.fixedDeltaTime)
				{
					fixedAccumulator -= Time.fixedDeltaTime;
					Time.inFixed = true;
					foreach (MonoBehaviour b in LiveBehaviours()) if (IsRunning(b) && started.Contains(b)) Call(b, "FixedUpdate");
					Time.inFixed = false;
				}
			}
			foreach (MonoBehaviour b in LiveBehaviours()) if (IsRunning(b) && started.Contains(b)) Call(b, "Update");
			RunInvokes();
			StepRoutines(false);
			foreach (MonoBehaviour b in LiveBehaviours()) if (IsRunning(b) && started.Contains(b)) Call(b, "LateUpdate");
			// With nothing rendered, routines waiting on WaitForEndOfFrame resume straight after
			// LateUpdate; the engine resumes them only after cameras and GUI have drawn the frame.
			StepRoutines(true);
			EndOfFrame();
			Input.EndFrame();
		}
		/// <summary>Work that the engine does at the end of a frame: destruction and a pending level load.</summary>
		public static void EndOfFrame()
		{
			var due = doomed.Where(d => d.Value <= Time.time).ToList();
			foreach (var d in due) { doomed.Remove(d); DestroyNow(d.Key); }
			if (pendingLevel != null)
			{
				string level = pendingLevel; bool additive = pendingAdditive;
				pendingLevel = null;
				LoadLevelNow(level, additive);
			}
		}
		static List<MonoBehaviour> LiveBehaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject g in scene.ToList())
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.components) if (c is MonoBehaviour m) list.Add(m);
			return list;
		}
		static bool IsRunning(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && awoken.Contains(b); }

		// ---------- levels ----------
		internal static void RequestLevel(string level, bool additive) { pendingLevel = level; pendingAdditive = additive; }
		static void LoadLevelNow(string level, bool additive)
		{
			if (!additive)
			{
				foreach (GameObject g in SceneObjects().Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(g);
				Time.LevelLoaded();
			}
			Application.SetLoaded(level, additive);
			Debug.Log("Loaded level " + level);
			int index = Application.loadedLevel;
			foreach (GameObject g in SceneObjects().ToList())
				if (g.activeInHierarchy) Deliver(g, "OnLevelWasLoaded", index);
		}
		/// <summary>Sends an engine notification (OnApplicationPause, OnApplicationQuit, ...) to every active object.</summary>
		public static void Notify(string message, object value)
		{
			foreach (GameObject g in SceneObjects().ToList()) if (g.activeInHierarchy) Deliver(g, message, value);
		}

		// ---------- messages ----------
		static MethodInfo[] Methods(Type t, string name)
		{
			var key = Tuple.Create(t, name);
			if (!methodCache.TryGetValue(key, out MethodInfo[] found))
			{
				var list = new List<MethodInfo>();
				for (Type x = t; x != null && x != typeof(MonoBehaviour); x = x.BaseType)
					list.AddRange(x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(l => l.GetBaseDefinition() == m.GetBaseDefinition())));
				found = list.ToArray();
				methodCache[key] = found;
			}
			return found;
		}
		static bool TryArgs(MethodInfo m, object value, bool hasValue, out object[] args)
		{
			var ps = m.GetParameters();
			args = null;
			if (ps.Length == 0) return true;
			Type pt = ps[0].ParameterType;
			if (!hasValue) { if (ps[0].HasDefaultValue) { args = new[] { ps[0].DefaultValue }; return true; } return false; }
			if (value == null) { args = new object[] { pt.IsValueType ? Activator.CreateInstance(pt) : null }; return !pt.IsValueType; }
			if (pt.IsInstanceOfType(value)) { args = new[] { value }; return true; }
			if (value is IConvertible && (pt.IsPrimitive || pt.IsEnum) && (value.GetType().IsPrimitive))
			{
				try { args = new[] { pt.IsEnum ? Enum.ToObject(pt, value) : Convert.ChangeType(value, pt) }; return true; }
				catch (Exception) { return false; }
			}
			return false;
		}
		static MethodInfo Pick(Component c, string name, object value, bool hasValue, out object[] args)
		{
			args = null;
			MethodInfo[] ms = Methods(c.GetType(), name);
			foreach (MethodInfo m in ms.OrderByDescending(m => m.GetParameters().Length == (hasValue ? 1 : 0)))
				if (TryArgs(m, value, hasValue, out args)) return m;
			if (ms.Length > 0) Debug.LogError("Failed to call function " + name + " of class " + c.GetType().Name + ": wrong parameters");
			return null;
		}
		/// <summary>Calls the method on every script of the object; true when one had it.</summary>
		internal static bool Deliver(GameObject go, string name, object value)
		{
			if (go == null || !go.activeInHierarchy) return false;
			bool got = false;
			foreach (Component c in go.components.ToList())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				if (Methods(c.GetType(), name).Length > 0) got = true;
				Invoke(c, name, value, value != null);
			}
			return got;
		}
		static void Call(Component c, string name) { Invoke(c, name, null, false); }
		static void Invoke(Component c, string name, object value, bool hasValue)
		{
			MethodInfo m = Pick(c, name, value, hasValue, out object[] args);
			if (m == null) return;
			try
			{
				object result = m.Invoke(c, args);
				if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine, name);
			}
			catch (TargetInvocationException e) { Report(e.InnerException, c, name); }
		}
		internal static void Report(Exception e, Component c, string where)
		{
			Exceptions.Add(e);
			Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + c.GetType().Name + "." + where + " on " + c.name + ")\n" + e.StackTrace);
		}
		internal static IEnumerator CallForRoutine(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = Pick(b, name, value, value != null, out object[] args);
			if (m == null) return null;
			try { return m.Invoke(b, args) as IEnumerator; }
			catch (TargetInvocationException e) { Report(e.InnerException, b, name); return null; }
		}
		/// <summary>Copies a component's fields onto its clone, pointing references inside the copied hierarchy at the copies.</summary>
		internal static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			// Every instance field is copied, private and non-serialized ones included, while
			// Unity's Instantiate carries over only the serialized fields.
			for (Type t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(from);
					if (v != null && map.TryGetValue(v, out object mapped)) v = mapped;
					f.SetValue(to, v);
				}
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
		}

		// ---------- coroutines ----------
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			var r = new Routine { owner = owner, methodName = methodName, root = routine };
			r.stack.Push(routine);
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return r.handle;
			}
			Advance(r);
			if (!r.handle.done) routines.Add(r);
			return r.handle;
		}
		internal static void StopCoroutines(MonoBehaviour owner, string methodName, IEnumerator routine)
		{
			foreach (Routine r in routines)
				if (r.owner == (object)owner && (methodName == null || r.methodName == methodName) && (routine == null || r.root == routine))
					r.handle.stopped = true;
		}
		static void StepRoutines(bool endOfFrame)
		{
			foreach (Routine r in routines.ToList())
			{
				if (r.handle.stopped || r.owner.destroyed) { r.handle.done = true; continue; }
				if ((r.waitingOn is WaitForEndOfFrame) != endOfFrame) continue;
				if (!Ready(r)) continue;
				Advance(r);
			}
			routines.RemoveAll(r => r.handle.done || r.handle.stopped);
		}
		static bool Ready(Routine r)
		{
			switch (r.waitingOn)
			{
				case null: return true;
				case WaitForSeconds _: return Time.time >= r.resumeAt;
				case Coroutine c: return c.done || c.stopped;
				case WWW w: return w.isDone;
				default: return true;
			}
		}
		static void Advance(Routine r)
		{
			while (r.stack.Count > 0)
			{
				if (r.handle.stopped) { r.handle.done = true; return; }
				IEnumerator top = r.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Report(e, r.owner, r.methodName ?? "coroutine"); r.handle.done = true; return; }
				if (!more) { r.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
				r.waitingOn = y;
				if (y is WaitForSeconds ws) r.resumeAt = Time.time + ws.seconds;
				return;
			}
			r.handle.done = true;
		}

		// ---------- Invoke ----------
		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
		{
			invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + delay, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
		}
		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return invokes.Any(i => i.owner == (object)owner && (method == null || i.method == method));
		}
		static void RunInvokes()
		{
			foreach (Invocation i in invokes.OrderBy(x => x.at).ToList())
			{
				if (i.at > Time.time || !invokes.Contains(i)) continue;
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (i.repeat > 0f) i.at += i.repeat; else invokes.Remove(i);
				if (i.owner.gameObject.activeInHierarchy) Call(i.owner, i.method);
			}
		}
	}
}
