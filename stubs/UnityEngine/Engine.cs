// Plain stand-in of the game engine (UnityEngine): the members that the scripts call, and the engine's
// part of running them (scene, messages, frames, timers, triggers, levels, input). Not a renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side of the stand-in: levels that LoadLevel builds, and the frame step.
	/// </summary>
	public static class Engine
	{
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyed = new List<Object>();
		internal static int? nextLevel;
		static List<Timer> timers = new List<Timer>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static long frame;

		class Timer { public MonoBehaviour behaviour; public string method; public long due, rate; }

		/// <summary>Replaces every object and timer with the objects that the level's builder makes.</summary>
		public static void Load(int level)
		{
			objects.Clear(); destroyed.Clear(); timers.Clear(); touching.Clear();
			levels[level]();
		}

		/// <summary>Marks a host-built object as a prefab: it is not part of the running scene.</summary>
		public static GameObject Prefab(GameObject g) { g.prefab = true; return g; }

		public static void Run(float seconds)
		{
			for (long n = Frames(seconds); n > 0 && !quit; n--) Step();
		}

		/// <summary>
		/// One frame: Awake, Start, the host's input (such as a button's message), Update, timers, LateUpdate,
		/// triggers, then destroys and level loads.
		/// </summary>
		public static void Step(Action input = null)
		{
			frame++;
			foreach (MonoBehaviour b in Behaviours()) b.Wake();
			foreach (MonoBehaviour b in Behaviours()) if (!b.started) { b.started = true; b.Call("Start"); }
			if (input != null) input();
			Each("Update");
			foreach (Timer t in timers.Where(t => t.due <= frame).OrderBy(t => t.due).ToList())
			{
				if (t.rate > 0) t.due += t.rate; else timers.Remove(t);
				t.behaviour.Call(t.method);
			}
			Each("LateUpdate");
			Triggers();
			foreach (Object o in destroyed)
			{
				if (o is GameObject g) { g.transform.Attach(null); Remove(g); }
				else if (o is Component c) c.gameObject.components.Remove(c);
			}
			destroyed.Clear();
			timers.RemoveAll(t => t.behaviour.gameObject.gone || !t.behaviour.gameObject.components.Contains(t.behaviour));
			Input.mouseDown = false;
			Input.key = KeyCode.None;
			int? level = nextLevel;
			nextLevel = null;
			if (level != null) Load(level.Value);
		}

		internal static void Schedule(MonoBehaviour b, string method, float delay, float rate)
		{
			timers.Add(new Timer { behaviour = b, method = method, due = frame + Frames(delay), rate = Frames(rate) });
		}

		internal static List<GameObject> Live() { return objects.Where(g => g.activeInHierarchy).ToList(); }

		static long Frames(float seconds) { return (long)Math.Round(seconds / Time.deltaTime); }

		static List<MonoBehaviour> Behaviours() { return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Behaviours()) if (b.started && b.gameObject.activeInHierarchy) b.Call(message);
		}

		static void Remove(GameObject g)
		{
			g.gone = true;
			objects.Remove(g);
			foreach (Transform c in g.transform.children) Remove(c.gameObject);
		}

		// Colliders are spheres; OnTriggerEnter goes to both objects when two of them start to overlap.
		static void Triggers()
		{
			// Unlike Unity, an overlap here needs no Rigidbody and no isTrigger flag. Only
			// OnTriggerEnter is sent; OnTriggerStay and OnTriggerExit never arrive.
			Collider[] all = Object.FindObjectsOfType<Collider>();
			Vector3[] at = all.Select(c => c.transform.position).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if ((at[i] - at[j]).magnitude < all[i].radius + all[j].radius)
					{
						now.Add((all[i], all[j]));
						if (touching.Contains((all[i], all[j]))) continue;
						all[i].gameObject.SendMessage("OnTriggerEnter", all[j]);
						all[j].gameObject.SendMessage("OnTriggerEnter", all[i]);
					}
			touching = now;
		}
	}

	public class Object
	{
		public string name;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.destroyed.Add(obj); }

		/// <summary>Copies a GameObject with its children and components into the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The original must be a GameObject here. Unity can also clone a component, but for
			// one this cast throws InvalidCastException.
			GameObject copy = ((GameObject)original).Clone();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Awake();
			return copy;
		}

		/// <summary>The components of this type on active objects of the scene.</summary>
		public static T[] FindObjectsOfType<T>() where T : class
		{
			return Engine.Live().SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal bool prefab, gone;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !gone && (transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy); }
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>() where T : class
		{
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SetActiveRecursively(bool state)
		{
			activeSelf = state;
			foreach (Transform c in transform.children) c.gameObject.SetActiveRecursively(state);
			if (state) Awake();
		}

		/// <summary>Calls the method of that name, whatever its access, on every script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// Nothing happens here when no script has the method, whereas Unity's SendMessage logs
			// an error by default.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName, value);
		}

		/// <summary>An active object by name, or by a path of names; a path that starts with "/" begins at a root.</summary>
		public static GameObject Find(string name)
		{
			string[] path = name.TrimStart('/').Split('/');
			foreach (GameObject g in Engine.Live())
			{
				if (g.name != path[0] || (name.StartsWith("/") && g.transform.parent != null)) continue;
				GameObject at = g;
				for (int i = 1; at != null && i < path.Length; i++)
					at = at.transform.children.Select(c => c.gameObject).FirstOrDefault(c => c.name == path[i] && c.activeInHierarchy);
				if (at != null) return at;
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Engine.Live().FirstOrDefault(g => g.tag == tag); }

		internal void Awake()
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Wake();
			foreach (Transform c in transform.children.ToList()) c.gameObject.Awake();
		}

		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				Component k = c.Copy();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			foreach (Transform c in transform.children) c.gameObject.Clone().transform.Attach(copy.transform);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public new string name { get { return gameObject.name; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public void Invoke(string methodName, float time) { Engine.Schedule(this, methodName, time, 0); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Schedule(this, methodName, time, repeatRate); }

		/// <summary>Awake, once, when the behaviour is first active.</summary>
		internal void Wake()
		{
			if (!awoken && gameObject.activeInHierarchy) { awoken = true; Call("Awake"); }
		}

		internal void Call(string method, object value = null)
		{
			MethodInfo m;
			if (!methods.TryGetValue((GetType(), method), out m))
				methods[(GetType(), method)] = m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		internal override Component Copy()
		{
			MonoBehaviour b = (MonoBehaviour)base.Copy();
			b.awoken = b.started = false;
			return b;
		}
	}

	/// <summary>Local values relative to the parent; world position and rotation follow the parent's.</summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		Transform mParent;

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return mParent; }
			set { Vector3 p = position; Quaternion r = rotation; Attach(value); position = p; rotation = r; }
		}

		public Vector3 position
		{
			// The parent's scale is left out here, while Unity scales the local position by it.
			get { return mParent == null ? localPosition : mParent.position + mParent.rotation * localPosition; }
			set { localPosition = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * (value - mParent.position); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		internal void Attach(Transform p)
		{
			if (mParent != null) mParent.children.Remove(this);
			mParent = p;
			if (p != null) p.children.Add(this);
		}
	}
}
