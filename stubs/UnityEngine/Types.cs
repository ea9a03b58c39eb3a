// Plain stand-in of the game engine (UnityEngine): its value types, components, assets and static services,
// as far as the scripts call them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>A rotation of angle degrees around a unit axis.</summary>
		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			double h = angle * Math.PI / 360;
			float s = (float)Math.Sin(h);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}

		/// <summary>Around z, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);
		}

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		/// <summary>
		/// Unity writes a Rect as "(x:0.00, y:0.00, width:1.00, height:1.00)", but this stub prints
		/// only the four numbers.
		/// </summary>
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", x, y, width, height); }
	}

	/// <summary>A sphere of the radius that the host sets; every collider acts as a trigger.</summary>
	public class Collider : Component { public float radius = 0.5f; }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	/// <summary>Keeps its textures by property name.</summary>
	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; textures.TryGetValue(propertyName, out t); return t; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
	}

	public class AnimationState { public float speed = 1; }

	/// <summary>Remembers the clip last played and each state's speed.</summary>
	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		public AnimationState this[string name]
		{
			get { if (!states.ContainsKey(name)) states[name] = new AnimationState(); return states[name]; }
		}
		public bool Play(string animation) { playing = animation; return true; }
	}

	public class Camera : Component
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;
		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }

		/// <summary>Orthographic projection through the camera's position onto the whole screen, in pixels.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			float aspect = (float)Screen.width / Screen.height;
			// Unlike Unity, this ignores the camera's rotation and rect and projects
			// orthographically whatever the camera's mode.
			return new Vector3((d.x / (orthographicSize * aspect) + 1) / 2 * Screen.width, (d.y / orthographicSize + 1) / 2 * Screen.height, d.z);
		}
	}

	/// <summary>
	/// Fixed at 1/60 s here, while Unity's value is the measured time of the last frame.
	/// </summary>
	public static class Time { public static float deltaTime { get { return 1 / 60f; } } }

	public static class Screen
	{
		/// <summary>
		/// Settable here and fixed at 800 by 480, while in Unity these are read-only and come from
		/// the device.
		/// </summary>
		public static int width = 800, height = 480, sleepTimeout;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Random
	{
		static System.Random random = new System.Random();
		public static void InitState(int seed) { random = new System.Random(seed); }
		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public enum KeyCode { None, Escape }

	/// <summary>The host presses the mouse or a key for one frame, and sets the accelerometer.</summary>
	public static class Input
	{
		public static Vector3 acceleration;
		public static bool mouseDown;
		public static KeyCode key;
		/// <summary>
		/// Only button 0 can be down here, while Unity reports the other buttons too.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return mouseDown && button == 0; }
		public static bool GetKeyDown(KeyCode k) { return key == k; }
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		/// <summary>
		/// Always Android here, whatever the machine.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		/// <summary>Rebuilds the level at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.nextLevel = index; }
		/// <summary>Ends the host's loop after the frame.</summary>
		public static void Quit() { Engine.quit = true; }
	}

	/// <summary>Kept for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static void SetInt(string key, int value) { values[key] = value; }
		public static int GetInt(string key) { int v; values.TryGetValue(key, out v); return v; }
	}

	public static class Debug
	{
		public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
	}

	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class ExecuteInEditMode : Attribute { }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
