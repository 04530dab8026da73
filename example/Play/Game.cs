using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's start: runs it from the scene named by the argument (Menu when none is given),
/// takes one command a line on standard input and shows what a player would see after each.
/// </summary>
public static class Game
{
	public static void Main(string[] args)
	{
		Scenes.Begin(args.Length > 0 ? args[0] : "Menu");
		Console.Write(Report());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Console.Write(Do(line));
		}
	}

	/// <summary>Carries out one command: click, hold S, wait S, key NAME, button NAME, load SCENE, inspect NAME.</summary>
	public static string Do(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "click": Frames(1, true); Frames(1); break;
			case "hold": Frames(Seconds(arg), true); Frames(1); break;
			case "wait": Frames(Seconds(arg)); break;
			case "key":
				Engine.keys.Add(arg);
				Frames(1);
				Engine.keys.Clear();
				Frames(1);
				break;
			case "button":
				Button(arg);
				Frames(1);
				break;
			case "load": Scenes.Begin(arg); break;
			case "inspect": return Inspect(arg);
			default: return "commands: click, hold S, wait S, key NAME, button NAME, load SCENE, inspect NAME\n";
		}
		return Report();
	}

	static int Seconds(string s) => (int)Math.Round(float.Parse(s, CultureInfo.InvariantCulture) / Engine.step);

	/// <summary>Runs n frames with mouse button 0 held or not.</summary>
	public static void Frames(int n, bool mouse = false)
	{
		Engine.mouse = mouse;
		for (int i = 0; i < n && !Engine.quit; i++)
			Engine.Step();
		Engine.mouse = false;
	}

	/// <summary>Calls the public handler of that name on the first component in the scene that has one, as a UI button does within a frame.</summary>
	static void Button(string name)
	{
		foreach (GameObject o in Engine.objects.ToArray())
			foreach (Component c in o.GetComponents<Component>())
			{
				MethodInfo m = c.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
				if (o.activeInHierarchy && m != null)
				{
					m.Invoke(c, null);
					return;
				}
			}
		Engine.output.Add("no button " + name);
	}

	/// <summary>What the player sees: scene, time, texts, bars, overlays, prefs and what the game printed, opened or quit.</summary>
	public static string Report()
	{
		StringBuilder s = new StringBuilder();
		s.AppendLine($"scene {Application.loadedLevelName}, time {Time.time:0.00}, timeScale {Time.timeScale}");
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
		{
			foreach (Text t in o.GetComponents<Text>())
				s.AppendLine($"  {o.name}: {t.text.Replace("\n", "\\n")}");
			foreach (Scrollbar b in o.GetComponents<Scrollbar>())
				s.AppendLine($"  {o.name} size: {b.size:0.00}");
		}
		if (Engine.drawn.Count > 0)
			s.AppendLine("  overlays: " + string.Join(", ", Engine.drawn.Select(d => d.color.a.ToString("0.00"))));
		s.AppendLine("  prefs: " + string.Join(", ", Engine.prefs.Select(p => $"{p.Key}={p.Value}")));
		foreach (string said in Engine.output)
			s.AppendLine("  game: " + said);
		Engine.output.Clear();
		return s.ToString();
	}

	/// <summary>Whether the object is active, its position and scale, and the public fields and properties of its components.</summary>
	public static string Inspect(string name)
	{
		GameObject o = Engine.objects.FirstOrDefault(x => x.name == name && x.activeInHierarchy) ?? Engine.objects.FirstOrDefault(x => x.name == name);
		if (o == null)
			return $"no object {name}\n";
		StringBuilder s = new StringBuilder($"{name}: active {o.activeInHierarchy}, position {o.transform.position}, scale {o.transform.localScale}\n");
		foreach (Component c in o.GetComponents<Component>().Skip(1))
		{
			s.Append("  " + c.GetType().Name + ":");
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					s.Append($" {f.Name}={Show(f.GetValue(c))}");
				foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					s.Append($" {p.Name}={Show(p.GetValue(c))}");
			}
			s.AppendLine();
		}
		return s.ToString();
	}

	static string Show(object value) => value switch
	{
		null => "null",
		string text => '"' + text.Replace("\n", "\\n") + '"',
		UnityEngine.Object o => o ? o.name : "null",
		IDictionary d => "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => $"{k}: {d[k]}")) + "}",
		IEnumerable list => "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]",
		float f => f.ToString("0.###", CultureInfo.InvariantCulture),
		_ => value.ToString()
	};
}
