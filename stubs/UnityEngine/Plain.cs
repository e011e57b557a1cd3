// Stand-ins, with no simulation, for the engine's audio, rendering, cameras, particles, trails,
// animation, quality settings and physics. They hold the state the game sets and reads back;
// nothing is drawn or heard, and Physics.Raycast hits nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>
		/// The length is always 1 second in this stub, whatever the clip, unlike Unity, which gives
		/// the clip's real duration.
		/// </summary>
		public float length { get { return 1f; } }
	}
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, mute;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop or Pause, because nothing ends playback here, unlike
		/// Unity, where it turns false when a non-looping clip finishes.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { Play(); }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		/// <summary>
		/// PlayOneShot does nothing in this stub, unlike Unity, which plays the clip over the
		/// source.
		/// </summary>
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
	}

	public class Texture : Object { public int width, height; }
	public class Sprite : Object { }
	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Texture mainTexture;
		public int renderQueue;
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string property, Color c) { colors[property] = c; }
		public Color GetColor(string property) { return colors.TryGetValue(property, out Color c) ? c : Color.white; }
	}
	public struct Bounds
	{
		public Vector3 center, size;
		public Vector3 min { get { return center - size * 0.5f; } }
		public Vector3 max { get { return center + size * 0.5f; } }
	}
	public class Renderer : Component
	{
		Material shared;
		public bool enabled = true;
		public Material material { get { return shared ?? (shared = new Material()); } set { shared = value; } }
		public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) material = value[0]; } }
		/// <summary>
		/// Bounds come from the transform's position and lossy scale, unlike Unity, which uses the
		/// mesh's world-space bounds.
		/// </summary>
		public Bounds bounds { get { return new Bounds { center = transform.position, size = transform.lossyScale }; } }
	}
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { public float time; }
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public float startSize;
		public void Play() { isPlaying = true; }
		public void Play(bool withChildren) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Stop(bool withChildren) { isPlaying = false; }
		public void Clear() { }
		public void Clear(bool withChildren) { }
	}
	public class Light : Behaviour { }
	public class GUIText : Behaviour { public string text = ""; public Color color = Color.white; }

	public class Camera : Behaviour
	{
		public int cullingMask = -1;
		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }
		/// <summary>
		/// The screen point is ignored and the ray always runs along the camera's forward
		/// direction, unlike Unity, which casts through that point.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(transform.position, transform.forward); }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public class AnimationClip : Object { public float length = 1f; }
	public class AnimationState
	{
		public string name;
		public bool enabled;
		public float normalizedTime, speed = 1f, weight, time, length = 1f;
		public int layer;
		public WrapMode wrapMode;
		public AnimationClip clip;
	}
	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		// The scene's default clip (no assets here: every Animation is taken to have one).
		public AnimationClip clip = new AnimationClip { name = "default" };
		public WrapMode wrapMode;
		public string playing { get; private set; }
		public AnimationState this[string n]
		{
			get
			{
				// There are no assets here: a clip the game names is taken to be on the component.
				if (!states.TryGetValue(n, out AnimationState s)) states[n] = s = new AnimationState { name = n, clip = new AnimationClip { name = n } };
				return s;
			}
		}
		public bool isPlaying { get { return playing != null; } }
		public bool IsPlaying(string n) { return playing == n; }
		public bool Play() { return Play(clip != null ? clip.name : "default"); }
		public bool Play(string n) { playing = n; this[n].enabled = true; this[n].time = 0; return true; }
		public void CrossFade(string n) { Play(n); }
		public void CrossFade(string n, float fadeLength) { Play(n); }
		public void Stop() { playing = null; }
		public void Stop(string n) { if (playing == n) playing = null; }
		public void Rewind() { foreach (AnimationState s in states.Values) s.time = 0; }
		public void Rewind(string n) { this[n].time = 0; }
		/// <summary>
		/// The clip starts at once instead of waiting in a queue behind the current one as in
		/// Unity.
		/// </summary>
		public AnimationState CrossFadeQueued(string n) { Play(n); return this[n]; }
		public AnimationState CrossFadeQueued(string n, float fadeLength, QueueMode mode) { Play(n); return this[n]; }
		public void Sample() { }
		public IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }
	}
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public static class QualitySettings
	{
		public static int vSyncCount, antiAliasing;
	}
	public static class RenderSettings { public static bool fog; }
	public static class SystemInfo
	{
		public static int graphicsMemorySize { get { return 512; } }
	}

	// Physics: bodies and colliders keep what the game sets; trigger and collision messages reach
	// scripts when the host sends them.
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Bounds bounds { get { return new Bounds { center = transform.position, size = transform.lossyScale }; } }
	}
	public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }
	public class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; }
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic, useGravity = true, freezeRotation;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		/// <summary>
		/// Only Impulse has an effect, added straight to velocity as if mass were 1; Unity applies
		/// every mode and divides by mass.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) { if (mode == ForceMode.Impulse) velocity += force; }
	}
	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public static bool Raycast(Ray ray, out RaycastHit hit) { hit = default(RaycastHit); return false; }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { hit = default(RaycastHit); return false; }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) { hit = default(RaycastHit); return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { hit = default(RaycastHit); return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask) { hit = default(RaycastHit); return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { return false; }
		public static void IgnoreCollision(Collider a, Collider b) { }
		public static void IgnoreCollision(Collider a, Collider b, bool ignore) { }
	}

	public enum DeviceOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, FaceUp = 5, FaceDown = 6 }
}
