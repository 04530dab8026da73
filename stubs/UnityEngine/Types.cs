// Stand-in for the Unity engine: time, input, application, prefs, maths, drawing and the components
// that only hold state for the host to show.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Returns the raw deltaTime, where Unity returns a smoothed value.
		/// </summary>
		public static float smoothDeltaTime => deltaTime;
		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static bool mouse, mouseBefore;
		internal static HashSet<string> keys = new HashSet<string>(), keysBefore = new HashSet<string>();
		/// <summary>
		/// Only button 0 is tracked, so buttons 1 and 2 always read false here, unlike in Unity.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && mouse;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouse && !mouseBefore;
		public static bool GetMouseButtonUp(int button) => button == 0 && !mouse && mouseBefore;
		public static bool GetKey(string name) => keys.Contains(name);
		public static bool GetKeyDown(string name) => keys.Contains(name) && !keysBefore.Contains(name);
		public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLower());
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) => Engine.pendingLoad = name;
		/// <summary>
		/// Adds a line to Engine.output and opens nothing, unlike Unity, which opens the URL.
		/// </summary>
		public static void OpenURL(string url) => Engine.output.Add("OpenURL " + url);

		/// <summary>
		/// Records the call and sets Engine.quit instead of closing the player.
		/// </summary>
		public static void Quit()
		{
			Engine.output.Add("Quit");
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		public static int GetInt(string key) => Engine.prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static float GetFloat(string key) => Engine.prefs.TryGetValue(key, out object v) && v is float f ? f : 0;
		public static void SetInt(string key, int value) => Engine.prefs[key] = value;
		public static void SetFloat(string key, float value) => Engine.prefs[key] = value;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		internal static Vector3 Unscale(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
		}

		/// <summary>Turns the vector about z by degrees.</summary>
		internal static Vector3 Turn(Vector3 v, float degrees)
		{
			float r = degrees * Mathf.Deg2Rad;
			return new Vector3(v.x * MathF.Cos(r) - v.y * MathF.Sin(r), v.x * MathF.Sin(r) + v.y * MathF.Cos(r), v.z);
		}
	}

	public struct Quaternion
	{
		internal Vector3 euler;
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0);
		public static Color cyan => new Color(0, 1, 1);
		public static Color green => new Color(0, 1, 0);
		public static Color yellow => new Color(1, 0.92f, 0.016f);
		public static Color blue => new Color(0, 0, 1);
		public static Color magenta => new Color(1, 0, 1);
		public static Color black => new Color(0, 0, 0);
		public static Color white => new Color(1, 1, 1);
		public static Color Lerp(Color a, Color b, float t) => new Color(Mathf.Lerp(a.r, b.r, t), Mathf.Lerp(a.g, b.g, t), Mathf.Lerp(a.b, b.b, t), Mathf.Lerp(a.a, b.a, t));
		public override string ToString() => $"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180;
		public static float Clamp01(float value) => value < 0 ? 0 : value > 1 ? 1 : value;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float Sin(float f) => MathF.Sin(f);
		public static float Cos(float f) => MathF.Cos(f);
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		/// <summary>
		/// Uses System.Random, so a given seed yields a different sequence from Unity's generator.
		/// </summary>
		public static void InitState(int seed) => random = new System.Random(seed);
		/// <summary>
		/// NextDouble never returns 1, while Unity's value can, so the float Range here never
		/// reaches max.
		/// </summary>
		public static float value => (float)random.NextDouble();
		public static int Range(int min, int max) => max > min ? min + random.Next(max - min) : min;
		public static float Range(float min, float max) => min + value * (max - min);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720, where Unity reports the real window size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;
		/// <summary>
		/// Records the rect and the current GUI.color in Engine.drawn, ignores the texture and
		/// draws nothing.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image) => Engine.drawn.Add((position, color));
	}

	/// <summary>Art is a blank placeholder.</summary>
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class Material
	{
		public Color color = Color.white;
		public override string ToString() => color.ToString();
	}
	public class Renderer : Component { public Material material = new Material(); }
	public class Camera : Behaviour { public float orthographicSize = 5; }

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public int oneShots;
		/// <summary>
		/// Only counts the call, and no sound plays.
		/// </summary>
		public void PlayOneShot(AudioClip clip) => oneShots++;
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public string state;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public void SetTrigger(string name) => parameters[name] = true;
		public void Play(string stateName) => state = stateName;
	}

	public class Animation : Behaviour
	{
		public string clip;
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Play(string animation) { clip = animation; isPlaying = true; }
	}

	public class Rigidbody2D : Component
	{
		public Vector3 velocity;
		public float drag, mass = 1;
		internal Vector3 force;
		public void AddForce(Vector3 force) => this.force += force;
	}

	/// <summary>A circle: radius times the object's world x scale.</summary>
	public class Collider2D : Behaviour
	{
		public float radius = 0.5f;
		public bool isTrigger;
		internal float WorldRadius => radius * Math.Abs(transform.lossyScale.x);
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}
}
