// Replacement for the iTween tweening library, written from its callers: each tween is a component on
// the target GameObject that moves, scales or rotates the transform over `time` (or `speed`) after
// `delay`, then sends its callbacks by SendMessage and removes itself (unless it loops).
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only some of iTween's ease names are here. A name iTween has but this enum lacks, such as
	/// "easeInCubic", makes Enum.Parse in TweenSetup throw, where iTween would run the tween.
	/// </summary>
	public enum EaseType
	{
		linear, spring,
		easeInQuad, easeOutQuad, easeInOutQuad,
		easeInQuart, easeOutQuart,
		easeOutQuint, easeInOutQuint,
		easeOutSine, easeOutExpo,
		easeInBounce, easeOutBounce,
		easeOutElastic
	}
	public enum LoopType { none, loop, pingPong }

	// What the tween is, as shown to the host; type + method is what Stop/Pause/Resume by type match.
	public string type, method, _name;
	public float time, delay;
	public EaseType easeType;
	public LoopType loopType;
	public bool isRunning, isPaused;

	Hashtable args;
	bool islocal, unscaled, stopped, begun, reverse;
	float waited, runningTime;
	Vector3 from, to;
	Quaternion startRotation;
	Vector3[] points;

	// ---------- arguments ----------
	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(args.Length / 2);
		// With an odd number of arguments this stub drops the last one, while iTween logs an error
		// and returns null.
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	static float ToFloat(object o) { return Convert.ToSingle(o, CultureInfo.InvariantCulture); }

	float Float(string key, float def) { return args.Contains(key) ? ToFloat(args[key]) : def; }
	bool Bool(string key) { return args.Contains(key) && Convert.ToBoolean(args[key]); }

	/// <summary>The vector under `key` (a Vector3, or a Transform's position/scale), with x/y/z overriding its parts.</summary>
	Vector3 VectorArg(string key, Vector3 start)
	{
		Vector3 v = start;
		object o = args[key];
		if (o is Vector3 vec) v = vec;
		else if (o is Transform t)
		{
			if (key == "scale") v = t.localScale;
			else if (key == "rotation") v = islocal ? t.localEulerAngles : t.eulerAngles;
			else v = islocal ? t.localPosition : t.position;
		}
		if (args.Contains("x")) v.x = ToFloat(args["x"]);
		if (args.Contains("y")) v.y = ToFloat(args["y"]);
		if (args.Contains("z")) v.z = ToFloat(args["z"]);
		return v;
	}

	internal static void Launch(GameObject target, string type, string method, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.TweenSetup(type, method, new Hashtable(args));
	}

	void TweenSetup(string type, string method, Hashtable args)
	{
		this.type = type;
		this.method = method;
		this.args = args;
		_name = args.Contains("name") ? (string)args["name"] : null;
		delay = Float("delay", 0f);
		time = Float("time", 1f);
		islocal = Bool("islocal");
		unscaled = Bool("ignoretimescale");
		object ease = args["easetype"];
		easeType = ease is EaseType e ? e : ease != null ? (EaseType)Enum.Parse(typeof(EaseType), ease.ToString(), true) : EaseType.easeOutExpo;
		object loop = args["looptype"];
		loopType = loop is LoopType l ? l : loop != null ? (LoopType)Enum.Parse(typeof(LoopType), loop.ToString(), true) : LoopType.none;
	}

	// ---------- the frame ----------
	void Update()
	{
		if (stopped) return;
		float dt = unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!isRunning)
		{
			waited += dt;
			if (waited < delay) return;
			TweenBegin();
			if (stopped) return;
			dt = waited - delay;
		}
		runningTime += dt;
		if (runningTime < time)
		{
			TweenApply(runningTime / time);
			TweenCallback("onupdate");
			return;
		}
		TweenApply(1f);
		TweenCallback("onupdate");
		isRunning = false;
		TweenCallback("oncomplete");
		if (stopped) return;
		if (loopType == LoopType.none) { TweenDispose(); return; }
		if (loopType == LoopType.pingPong) reverse = !reverse;
		waited = 0f;
		runningTime = 0f;
	}

	void TweenBegin()
	{
		isRunning = true;
		runningTime = 0f;
		TweenCallback("onstart");
		if (begun || stopped) return;
		begun = true;
		if (TweenConflict()) return;
		TweenTargets();
	}

	/// <summary>A newer tween of the same type replaces a running one, unless their arguments are the same.</summary>
	bool TweenConflict()
	{
		foreach (iTween other in GetComponents<iTween>())
		{
			if (other == this || other.stopped || !other.isRunning || other.type != type) continue;
			if (SameArgs(other.args, args)) { TweenDispose(); return true; }
			other.TweenDispose();
		}
		return false;
	}

	static bool SameArgs(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry entry in a)
		{
			if (!b.Contains(entry.Key)) return false;
			object x = entry.Value, y = b[entry.Key];
			if (x is IList lx && y is IList ly)
			{
				if (lx.Count != ly.Count) return false;
				for (int i = 0; i < lx.Count; i++) if (!Equals(lx[i], ly[i])) return false;
			}
			else if (!Equals(x, y)) return false;
		}
		return true;
	}

	Vector3 Position { get { return islocal ? transform.localPosition : transform.position; } set { if (islocal) transform.localPosition = value; else transform.position = value; } }
	Vector3 Euler { get { return islocal ? transform.localEulerAngles : transform.eulerAngles; } set { if (islocal) transform.localEulerAngles = value; else transform.eulerAngles = value; } }

	/// <summary>Start and end values, taken when the tween begins.</summary>
	void TweenTargets()
	{
		float distance = 0f;
		switch (type + method)
		{
			case "moveto":
				from = Position;
				// A path here is straight stretches between its points, and MoveTo arguments such
				// as orienttopath or looktarget are read nowhere. iTween moves along a curve
				// through the points.
				if (args["path"] is IList path) { points = PathPoints(path, from, islocal); to = points[points.Length - 1]; distance = PathLength(points); }
				else { to = VectorArg("position", from); distance = Vector3.Distance(from, to); }
				break;
			case "moveby":
				islocal = false;
				from = transform.position;
				// The amount is always turned by the object's rotation here. iTween's MoveBy also
				// takes a "space" argument, where World moves along the world axes, and this stub
				// ignores it.
				to = from + transform.rotation * VectorArg("amount", Vector3.zero);
				distance = Vector3.Distance(from, to);
				break;
			case "scaleto":
			case "scalefrom":
				from = transform.localScale;
				to = VectorArg("scale", from);
				distance = Vector3.Distance(from, to);
				break;
			case "scaleby":
				from = transform.localScale;
				to = Vector3.Scale(from, VectorArg("amount", Vector3.one));
				distance = Vector3.Distance(from, to);
				break;
			case "rotateto":
				from = Euler;
				Vector3 target = VectorArg("rotation", from);
				to = new Vector3(from.x + Turn(from.x, target.x), from.y + Turn(from.y, target.y), from.z + Turn(from.z, target.z));
				distance = Vector3.Distance(from, to);
				break;
			case "rotateby":
				startRotation = transform.localRotation;
				from = Vector3.zero;
				to = VectorArg("amount", Vector3.zero) * 360f;
				distance = to.magnitude;
				break;
			case "punchposition":
			case "shakeposition":
				from = Position;
				to = VectorArg("amount", Vector3.zero);
				break;
			case "punchscale":
			case "shakescale":
				from = transform.localScale;
				to = VectorArg("amount", Vector3.zero);
				break;
		}
		// Speed counts only when no time is given here. iTween works the time out from speed
		// whenever speed is present.
		if (args.Contains("speed") && !args.Contains("time")) time = distance / ToFloat(args["speed"]);
	}

	/// <summary>The shortest turn, in degrees, from angle a to angle b.</summary>
	static float Turn(float a, float b)
	{
		float d = Mathf.Repeat(b - a, 360f);
		return d > 180f ? d - 360f : d;
	}

	/// <summary>Puts the transform at fraction t (0..1) of the tween.</summary>
	void TweenApply(float t)
	{
		if (reverse) t = 1f - t;
		float e = t >= 1f ? 1f : t <= 0f ? 0f : Ease(easeType, t);
		switch (type + method)
		{
			case "moveto":
			case "moveby":
				Vector3 was = transform.position;
				Position = points != null ? PathPoint(points, e) : from + (to - from) * e;
				// iTween moves a body that has a Rigidbody through the physics engine, which then
				// reports the body's velocity (the ball's smash check reads it).
				Rigidbody body = GetComponent<Rigidbody>();
				if (body != null && Time.deltaTime > 0f) body.velocity = (transform.position - was) / Time.deltaTime;
				break;
			case "scaleto":
			case "scalefrom":
			case "scaleby":
				transform.localScale = from + (to - from) * e;
				break;
			case "rotateto":
				Euler = from + (to - from) * e;
				break;
			case "rotateby":
				transform.localRotation = startRotation * Quaternion.Euler(to * e);
				break;
			case "punchposition":
				Position = from + to * Punch(t);
				break;
			case "punchscale":
				transform.localScale = from + to * Punch(t);
				break;
			case "shakeposition":
				Position = from + Shake(to, t);
				break;
			case "shakescale":
				transform.localScale = from + Shake(to, t);
				break;
		}
	}

	/// <summary>A swing out and back that dies away, ending at zero.</summary>
	static float Punch(float t)
	{
		if (t <= 0f || t >= 1f) return 0f;
		return Mathf.Pow(2f, -10f * t) * Mathf.Sin(t * 2f * Mathf.PI / 0.3f);
	}

	/// <summary>A random offset within amount, shrinking to zero at the end.</summary>
	static Vector3 Shake(Vector3 amount, float t)
	{
		if (t >= 1f) return Vector3.zero;
		float k = 1f - t;
		return new Vector3(UnityEngine.Random.Range(-amount.x, amount.x) * k, UnityEngine.Random.Range(-amount.y, amount.y) * k, UnityEngine.Random.Range(-amount.z, amount.z) * k);
	}

	static float Ease(EaseType ease, float t)
	{
		switch (ease)
		{
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return t * (2f - t);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
			case EaseType.easeInQuart: return t * t * t * t;
			case EaseType.easeOutQuart: return 1f - Mathf.Pow(1f - t, 4f);
			case EaseType.easeOutQuint: return 1f - Mathf.Pow(1f - t, 5f);
			case EaseType.easeInOutQuint: return t < 0.5f ? 16f * Mathf.Pow(t, 5f) : 1f - Mathf.Pow(2f - 2f * t, 5f) / 2f;
			case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2f);
			case EaseType.easeOutExpo: return 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeOutBounce: return Bounce(t);
			case EaseType.easeInBounce: return 1f - Bounce(1f - t);
			case EaseType.easeOutElastic: return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t * 10f - 0.75f) * 2f * Mathf.PI / 3f) + 1f;
			case EaseType.spring: return 1f - Mathf.Cos(t * 4.5f * Mathf.PI) * (1f - t) * (1f - t);
			default: return t;
		}
	}

	static float Bounce(float t)
	{
		const float n = 7.5625f, d = 2.75f;
		if (t < 1f / d) return n * t * t;
		if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
		if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
		t -= 2.625f / d;
		return n * t * t + 0.984375f;
	}

	// ---------- paths ----------
	/// <summary>The path's points (Vector3[] or Transform[]), starting from `start` when that is not the first point.</summary>
	static Vector3[] PathPoints(IList path, Vector3 start, bool local)
	{
		var list = new System.Collections.Generic.List<Vector3>();
		foreach (object p in path) list.Add(p is Transform t ? (local ? t.localPosition : t.position) : (Vector3)p);
		if (list.Count == 0 || list[0] != start) list.Insert(0, start);
		return list.ToArray();
	}

	static float PathLength(Vector3[] points)
	{
		float length = 0f;
		for (int i = 1; i < points.Length; i++) length += Vector3.Distance(points[i - 1], points[i]);
		return length;
	}

	/// <summary>The point at fraction t of the path, each stretch between two points taking an equal share.</summary>
	static Vector3 PathPoint(Vector3[] points, float t)
	{
		if (points.Length == 1) return points[0];
		float f = Mathf.Clamp01(t) * (points.Length - 1);
		int i = Mathf.Min(Mathf.FloorToInt(f), points.Length - 2);
		return points[i] + (points[i + 1] - points[i]) * (f - i);
	}

	public static void PutOnPath(GameObject target, Vector3[] path, float percent)
	{
		// The object is placed on straight stretches between the points here, where iTween's
		// PutOnPath places it on a curve through them.
		target.transform.position = PathPoint(path, percent);
	}

	/// <summary>Draws the path as editor gizmos: nothing is drawn here.</summary>
	public static void DrawPath(Vector3[] path) { }

	// ---------- callbacks ----------
	void TweenCallback(string callback)
	{
		if (!(args[callback] is string message)) return;
		GameObject target = args.Contains(callback + "target") ? args[callback + "target"] as GameObject : gameObject;
		if (target != null) target.SendMessage(message, args[callback + "params"], SendMessageOptions.DontRequireReceiver);
	}

	void TweenDispose()
	{
		stopped = true;
		isRunning = false;
		enabled = false;
		Destroy(this);
	}

	// ---------- starting tweens ----------
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", "to", args); }
	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, "move", "by", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", "to", args); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleBy(GameObject target, Hashtable args) { Launch(target, "scale", "by", args); }
	public static void ScaleBy(GameObject target, Vector3 amount, float time) { ScaleBy(target, Hash("amount", amount, "time", time)); }

	/// <summary>Jumps to the given scale at once and tweens back to the present one.</summary>
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Vector3 original = target.transform.localScale;
		Vector3 start = args["scale"] is Vector3 v ? v : args["scale"] is Transform t ? t.localScale : original;
		if (args.Contains("x")) start.x = ToFloat(args["x"]);
		if (args.Contains("y")) start.y = ToFloat(args["y"]);
		if (args.Contains("z")) start.z = ToFloat(args["z"]);
		var copy = new Hashtable(args);
		copy.Remove("x"); copy.Remove("y"); copy.Remove("z");
		copy["scale"] = original;
		target.transform.localScale = start;
		Launch(target, "scale", "from", copy);
	}

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", "to", args); }
	public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("rotation", rotation, "time", time)); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, "rotate", "by", args); }
	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, "punch", "position", args); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punch", "scale", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shake", "position", args); }
	public static void ShakeScale(GameObject target, Hashtable args) { Launch(target, "shake", "scale", args); }

	// Fading has nothing to draw here: the tween keeps its delay, time and callbacks.
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", "to", args); }
	public static void FadeTo(GameObject target, float alpha, float time) { FadeTo(target, Hash("alpha", alpha, "time", time)); }
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, "fade", "from", args); }

	/// <summary>Turns the object toward a point, over `time` seconds (at once when 0); called every frame.</summary>
	public static void LookUpdate(GameObject target, Vector3 looktarget, float time)
	{
		Transform t = target.transform;
		Quaternion look = Quaternion.LookRotation(looktarget - t.position);
		t.rotation = time > 0f ? Quaternion.Slerp(t.rotation, look, Time.deltaTime / time) : look;
	}

	// ---------- stopping, pausing ----------
	static System.Collections.Generic.IEnumerable<iTween> TweensOf(GameObject target, bool includechildren)
	{
		iTween[] found = includechildren ? target.GetComponentsInChildren<iTween>(true) : target.GetComponents<iTween>();
		foreach (iTween tween in found) if (!tween.stopped) yield return tween;
	}

	/// <summary>True when type + method starts with the given text, as "MoveTo", "punch" or "rot".</summary>
	bool TweenOfType(string kind)
	{
		return (type + method).StartsWith(kind, StringComparison.OrdinalIgnoreCase);
	}

	public static void Stop(GameObject target) { Stop(target, false); }
	public static void Stop(GameObject target, bool includechildren)
	{
		foreach (iTween tween in TweensOf(target, includechildren)) tween.TweenDispose();
	}
	public static void Stop(GameObject target, string type)
	{
		foreach (iTween tween in TweensOf(target, false)) if (tween.TweenOfType(type)) tween.TweenDispose();
	}

	public static void StopByName(string name)
	{
		foreach (iTween tween in FindObjectsOfType<iTween>()) if (!tween.stopped && tween._name == name) tween.TweenDispose();
	}
	public static void StopByName(GameObject target, string name)
	{
		foreach (iTween tween in TweensOf(target, false)) if (tween._name == name) tween.TweenDispose();
	}

	void TweenPause(bool paused)
	{
		isPaused = paused;
		enabled = !paused;
	}

	public static void Pause(GameObject target) { Pause(target, false); }
	public static void Pause(GameObject target, bool includechildren)
	{
		foreach (iTween tween in TweensOf(target, includechildren)) tween.TweenPause(true);
	}
	public static void Pause(GameObject target, string type)
	{
		foreach (iTween tween in TweensOf(target, false)) if (tween.TweenOfType(type)) tween.TweenPause(true);
	}

	public static void Resume(GameObject target, bool includechildren)
	{
		foreach (iTween tween in TweensOf(target, includechildren)) tween.TweenPause(false);
	}
	public static void Resume(GameObject target, string type)
	{
		foreach (iTween tween in TweensOf(target, false)) if (tween.TweenOfType(type)) tween.TweenPause(false);
	}
}
