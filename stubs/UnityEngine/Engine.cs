// Stand-in for the Unity engine: the frame loop, scene loading, 2D physics and the host-facing surface
// (step a frame, set the input, make a prefab, read what the game printed, opened, quit and drew).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float step = 1f / 60;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> output = new List<string>();
		public static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static readonly List<(Rect rect, Color color)> drawn = new List<(Rect, Color)>();
		public static readonly HashSet<string> keys = new HashSet<string>();
		public static bool mouse, quit;
		internal static int frame;
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<(GameObject obj, float due)> destroys = new List<(GameObject, float)>();
		internal static string pendingLoad;
		static HashSet<(Collider2D, Collider2D)> overlaps = new HashSet<(Collider2D, Collider2D)>();

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due, rate;
		}

		public static void Reset()
		{
			foreach (GameObject o in objects.ToArray())
				o.destroyed = true;
			objects.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear();
			output.Clear(); prefs.Clear(); drawn.Clear(); keys.Clear(); overlaps.Clear();
			mouse = quit = false;
			frame = 0;
			pendingLoad = null;
			Time.time = 0;
			Time.timeScale = 1;
			Input.mouse = Input.mouseBefore = false;
			Input.keys.Clear(); Input.keysBefore.Clear();
			GUI.color = Color.white;
		}

		/// <summary>How many coroutines the behaviour has running.</summary>
		public static int Running(MonoBehaviour owner) => routines.Count(r => r.owner == owner);

		/// <summary>Takes the object and its children out of the scene: it never updates and Find never sees it.</summary>
		public static GameObject MakePrefab(GameObject obj)
		{
			foreach (Transform t in obj.transform.Subtree())
				objects.Remove(t.gameObject);
			return obj;
		}

		public static void Step()
		{
			frame++;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.mouseBefore = Input.mouse;
			Input.mouse = mouse;
			Input.keysBefore = Input.keys;
			Input.keys = new HashSet<string>(keys);

			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy && b)
				{
					b.started = true;
					b.Send("Start");
				}
			Physics();
			Call("Update");
			foreach (Coroutine r in routines.ToArray())
				if (routines.Contains(r) && r.frame < frame && Time.time >= r.wake)
					r.Step();
			foreach (Invocation i in invokes.ToArray())
				if (invokes.Contains(i) && Time.time >= i.due)
				{
					if (i.rate < 0)
						invokes.Remove(i);
					i.due = Time.time + i.rate;
					i.owner.Send(i.method);
				}
			Call("LateUpdate");
			drawn.Clear();
			Call("OnGUI");
			foreach (var d in destroys.ToArray())
				if (Time.time >= d.due)
				{
					destroys.Remove(d);
					if (d.obj)
						Kill(d.obj);
				}
			if (pendingLoad != null)
				Load(pendingLoad);
		}

		public static void Load(string scene)
		{
			pendingLoad = null;
			foreach (GameObject o in objects.ToArray())
				if (!o.Kept)
					Kill(o);
			Application.loadedLevelName = scene;
			SceneManagement.SceneManager.loader(scene);
			// The level index sent is always 0 here, whereas Unity passes the loaded scene's build
			// index.
			foreach (MonoBehaviour b in Behaviours())
				if (b.gameObject.activeInHierarchy && b)
					b.Send("OnLevelWasLoaded", 0);
		}

		/// <summary>The behaviours in the order their objects and components were created.</summary>
		static MonoBehaviour[] Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

		static void Call(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy && b)
					b.Send(message);
		}

		internal static void Awake(MonoBehaviour b) => b.Send("Awake");

		static void Kill(GameObject obj)
		{
			obj.transform.parent?.children.Remove(obj.transform);
			foreach (Transform t in obj.transform.Subtree())
			{
				GameObject o = t.gameObject;
				o.destroyed = true;
				objects.Remove(o);
				routines.RemoveAll(r => r.owner.gameObject == o);
				invokes.RemoveAll(i => i.owner.gameObject == o);
			}
		}

		internal static GameObject Clone(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			List<(Component from, Component to)> made = new List<(Component, Component)>();
			GameObject copy = CopyTree(original, null, map, made);
			foreach (var (from, to) in made)
				for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly)
							f.SetValue(to, Remap(f.GetValue(from), map));
			// Awake is sent to every copied behaviour, even on inactive objects, whereas Unity
			// waits until the object becomes active.
			foreach (var (_, to) in made)
				if (to is MonoBehaviour b)
					Awake(b);
			return copy;
		}

		static GameObject CopyTree(GameObject o, Transform parent, Dictionary<object, object> map, List<(Component, Component)> made)
		{
			GameObject g = new GameObject(o.name) { tag = o.tag, activeSelf = o.activeSelf };
			g.transform.parent = parent;
			g.transform.localPosition = o.transform.localPosition;
			g.transform.localEulerAngles = o.transform.localEulerAngles;
			g.transform.localScale = o.transform.localScale;
			map[o] = g;
			map[o.transform] = g.transform;
			foreach (Component c in o.components.Skip(1))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = g;
				g.components.Add(n);
				map[c] = n;
				made.Add((c, n));
			}
			foreach (Transform child in o.transform.children)
				CopyTree(child.gameObject, g.transform, map, made);
			return g;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value is Object o && map.TryGetValue(o, out object copy))
				return copy;
			if (value is GameObject[] list)
				return list.Select(x => (GameObject)Remap(x, map)).ToArray();
			if (value is Material m)
				return new Material { color = m.color };
			return value;
		}

		static void Physics()
		{
			float dt = Time.deltaTime;
			List<Collider2D> colliders = new List<Collider2D>();
			foreach (GameObject o in objects.ToArray())
			{
				if (!o.activeInHierarchy)
					continue;
				Rigidbody2D body = o.GetComponent<Rigidbody2D>();
				if (body != null && (body.force.magnitude > 0 || body.velocity.magnitude > 0))
				{
					// Only force and drag move a body here, with no gravity. A Unity Rigidbody2D
					// falls under gravity by default.
					body.velocity = (body.velocity + body.force * (dt / body.mass)) * (1 / (1 + body.drag * dt));
					body.force = new Vector3();
					o.transform.position += body.velocity * dt;
				}
				Collider2D c = o.GetComponent<Collider2D>();
				if (c != null && c.enabled)
					colliders.Add(c);
			}
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null)
						continue;
					if ((a.transform.position - b.transform.position).magnitude > a.WorldRadius + b.WorldRadius)
						continue;
					now.Add((a, b));
					if (overlaps.Contains((a, b)))
						continue;
					// Only enter messages are sent, for circle shapes. Unlike Unity, no Stay or
					// Exit messages ever follow.
					if (a.isTrigger || b.isTrigger)
					{
						Tell(a, "OnTriggerEnter2D", b);
						Tell(b, "OnTriggerEnter2D", a);
					}
					else
					{
						Tell(a, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
						Tell(b, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
					}
				}
			overlaps = now;
		}

		static void Tell(Collider2D c, string message, object other)
		{
			foreach (Component b in c.gameObject.components.ToArray())
				if (b is MonoBehaviour m && c.gameObject.activeInHierarchy)
					m.Send(message, other);
		}
	}
}
