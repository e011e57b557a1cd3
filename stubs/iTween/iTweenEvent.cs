// Replacement for the iTweenEvent component: a named tween stored on an object (kind, delay and the
// iTween arguments), found with GetEvent and started with Play.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTweenEvent : MonoBehaviour
{
	public enum TweenType
	{
		MoveTo, MoveBy, ScaleTo, ScaleBy, ScaleFrom, RotateTo, RotateBy,
		PunchPosition, PunchScale, ShakePosition, ShakeScale, FadeTo, FadeFrom,
		/// <summary>A sound cue: nothing is heard here; delay, time and callbacks still run.</summary>
		Stab
	}

	public string tweenName = "";
	public TweenType type = TweenType.MoveTo;
	/// <summary>Seconds between Play and the start of the tween.</summary>
	public float delay;
	/// <summary>Plays the event when the object starts.</summary>
	public bool playAutomatically;
	/// <summary>The iTween arguments ("position", "time", "easetype", "oncomplete", ...).</summary>
	public Dictionary<string, object> values = new Dictionary<string, object>();

	void Start()
	{
		if (playAutomatically) Play();
	}

	/// <summary>The event component named `name` on the object, or null.</summary>
	public static iTweenEvent GetEvent(GameObject obj, string name)
	{
		foreach (iTweenEvent e in obj.GetComponents<iTweenEvent>())
			if (e.tweenName == name) return e;
		return null;
	}

	/// <summary>The tween runs under the event's name, so that Stop (and the game's StopByName) find it.</summary>
	string TweenName { get { return values.ContainsKey("name") ? (string)values["name"] : tweenName; } }

	public void Play()
	{
		var args = new Hashtable();
		foreach (KeyValuePair<string, object> pair in values) args[pair.Key] = pair.Value;
		args["name"] = TweenName;
		float extra = args.Contains("delay") ? System.Convert.ToSingle(args["delay"]) : 0f;
		args["delay"] = delay + extra;
		switch (type)
		{
			case TweenType.MoveTo: iTween.MoveTo(gameObject, args); break;
			case TweenType.MoveBy: iTween.MoveBy(gameObject, args); break;
			case TweenType.ScaleTo: iTween.ScaleTo(gameObject, args); break;
			case TweenType.ScaleBy: iTween.ScaleBy(gameObject, args); break;
			case TweenType.ScaleFrom: iTween.ScaleFrom(gameObject, args); break;
			case TweenType.RotateTo: iTween.RotateTo(gameObject, args); break;
			case TweenType.RotateBy: iTween.RotateBy(gameObject, args); break;
			case TweenType.PunchPosition: iTween.PunchPosition(gameObject, args); break;
			case TweenType.PunchScale: iTween.PunchScale(gameObject, args); break;
			case TweenType.ShakePosition: iTween.ShakePosition(gameObject, args); break;
			case TweenType.ShakeScale: iTween.ShakeScale(gameObject, args); break;
			case TweenType.FadeTo: iTween.FadeTo(gameObject, args); break;
			case TweenType.FadeFrom: iTween.FadeFrom(gameObject, args); break;
			case TweenType.Stab: iTween.Launch(gameObject, "stab", "", args); break;
		}
	}

	public void Stop()
	{
		iTween.StopByName(gameObject, TweenName);
	}
}
