// Stand-in for the Unity engine: objects, components and the transform hierarchy the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal virtual bool Alive => true;
		public virtual string name { get => objectName; set => objectName = value; }

		public static bool operator ==(Object a, Object b) => ReferenceEquals(a is { Alive: true } ? a : null, b is { Alive: true } ? b : null);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o is { Alive: true };
		public override bool Equals(object o) => o is Object other && this == other;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only GameObjects can be copied here. Unity also accepts a component, cloning its
			// object and returning the copy's component.
			GameObject copy = Engine.Clone(original as GameObject);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy as T;
		}

		/// <summary>
		/// Destroying a component destroys its whole GameObject here, whereas Unity removes only
		/// that component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj as GameObject ?? (obj as Component)?.gameObject, Time.time + t));
		public static void DontDestroyOnLoad(Object target) => (target as GameObject ?? (target as Component).gameObject).kept = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		internal bool kept, destroyed;
		internal readonly List<Component> components = new List<Component>();
		internal override bool Alive => !destroyed;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		internal bool Kept => transform.parent is null ? kept : transform.root.gameObject.kept;

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (!value)
				foreach (Transform t in transform.Subtree())
					Engine.routines.RemoveAll(r => r.owner.gameObject == t.gameObject);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			// Awake runs at once even on an inactive object, while Unity defers it until the
			// object first becomes active.
			if (c is MonoBehaviour b)
				Engine.Awake(b);
			return c;
		}

		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		[NonSerialized] public GameObject gameObject;
		internal override bool Alive => gameObject is { destroyed: false };
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool started;

		public static void print(object message) => Engine.output.Add(message.ToString());

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			c.Step();
			return c;
		}

		public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);
		public void Invoke(string method, float time) => InvokeRepeating(method, time, -1);
		public void InvokeRepeating(string method, float time, float repeatRate) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = method, due = Time.time + time, rate = repeatRate });
		public void CancelInvoke(string method) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == method);

		internal void Send(string message, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wake;
		internal int frame;

		internal void Step()
		{
			Engine.routines.Remove(this);
			if (!routine.MoveNext())
				return;
			// Only WaitForSeconds delays here. Any other yielded value, including a nested
			// IEnumerator, just resumes next frame, whereas Unity runs a nested routine to its end
			// first.
			wake = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
			frame = Engine.frame;
			Engine.routines.Add(this);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform root => parentTransform is null ? this : parentTransform.root;
		internal Vector3 lossyScale => parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);
		float Angle => localEulerAngles.z + (parentTransform is null ? 0 : parentTransform.Angle);

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				if (value is null && parentTransform is not null)
					gameObject.kept = root.gameObject.kept;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			get => parentTransform is null ? localPosition : parentTransform.position + Vector3.Turn(Vector3.Scale(localPosition, parentTransform.lossyScale), parentTransform.Angle);
			set => localPosition = parentTransform is null ? value : Vector3.Unscale(Vector3.Turn(value - parentTransform.position, -parentTransform.Angle), parentTransform.lossyScale);
		}

		public Vector3 eulerAngles
		{
			get => new Vector3(localEulerAngles.x, localEulerAngles.y, ((Angle % 360) + 360) % 360);
			set => localEulerAngles = new Vector3(value.x, value.y, value.z - (parentTransform is null ? 0 : parentTransform.Angle));
		}

		public Quaternion rotation
		{
			get => new Quaternion { euler = eulerAngles };
			set => eulerAngles = value.euler;
		}

		public void Rotate(Vector3 eulers) => localEulerAngles += eulers;
		public void Translate(Vector3 translation) => position += Vector3.Turn(translation, Angle);

		internal IEnumerable<Transform> Subtree()
		{
			yield return this;
			foreach (Transform child in children.ToArray())
				foreach (Transform t in child.Subtree())
					yield return t;
		}
	}
}
