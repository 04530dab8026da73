using System;
using System.Linq;
using Xunit;
using UnityEngine;

/// <summary>Reads the running game the way the tests need it; every scene comes from Scenes.Begin.</summary>
static class Play
{
	public static string Scene => Application.loadedLevelName;
	public static GameObject Find(string name) => GameObject.Find(name);
	public static T Find<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();
	public static GameObject Any(string name) => Engine.objects.Find(o => o.name == name);
	public static int Count(string name) => Engine.objects.Count(o => o.name == name);

	/// <summary>Starts the run on a scene, with a fixed random seed and the day count the previous scenes left.</summary>
	public static void Begin(string scene, int days = 6, int seed = 1)
	{
		Scenes.Begin(scene);
		UnityEngine.Random.InitState(seed);
		PlayerPrefs.SetInt("VacationDays", days);
		PlayerPrefs.SetFloat("healthcounter", 100);
	}

	/// <summary>Runs frames until done, at most the given seconds; says whether it got there.</summary>
	public static bool Until(Func<bool> done, float seconds, bool mouse = false)
	{
		for (int i = 0; !done(); i++)
		{
			if (i > seconds / Engine.step)
				return false;
			Game.Frames(1, mouse);
		}
		return true;
	}
}

static class Breath
{
	public static GameObject[] Stuck => GameObject.FindGameObjectsWithTag("pollute");

	/// <summary>Plays breathe on the last day, breathing in and out until more than the given pollution sticks.</summary>
	public static void StickPollution(int more)
	{
		Play.Begin("breathe", 0);
		Assert.True(Play.Until(() => { Game.Do("hold 1.2"); Game.Do("wait 0.4"); return Stuck.Length > more; }, 60));
	}
}
